using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceModel.Description;
using System.ServiceModel.Dispatcher;
using System.ServiceModel.Security;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "showLogbook", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showLogbook
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public DateRangeAndMandatoryObjectIdentityParameter logBookReportParam;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 3)]
        public TripIdReportParameter logBookReportTripIdParam;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 4)]
        public AdvancedDateRangeParameter advancedDateRangeParameter;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showLogbook()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showLogbook(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndMandatoryObjectIdentityParameter logBookReportParam, TripIdReportParameter logBookReportTripIdParam, AdvancedDateRangeParameter advancedDateRangeParameter)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.logBookReportParam = logBookReportParam;
            this.logBookReportTripIdParam = logBookReportTripIdParam;
            this.advancedDateRangeParameter = advancedDateRangeParameter;
        }
    }
}
