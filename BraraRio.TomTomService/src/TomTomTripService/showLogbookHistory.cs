using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [DebuggerStepThrough]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "showLogbookHistory", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showLogbookHistory
    {
        /// <remarks/>
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public AuthenticationParameters aParm;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public DateRangeAndMandatoryObjectIdentityParameter logBookReportParam;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 3)]
        public TripIdReportParameter logBookReportTripIdParam;

        /// <remarks/>
        public showLogbookHistory()
        {
        }

        /// <remarks/>
        public showLogbookHistory(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter logBookReportParam, TripIdReportParameter logBookReportTripIdParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.logBookReportParam = logBookReportParam;
            this.logBookReportTripIdParam = logBookReportTripIdParam;
        }
    }
}
