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
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "showTripSummaryReport", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showTripSummaryReport
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public DateRangeAndOptionalObjectParameter tripSummaryReportParam;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showTripSummaryReport()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showTripSummaryReport(AuthenticationParameters aParm, GeneralParameters gParm, DateRangeAndOptionalObjectParameter tripSummaryReportParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.tripSummaryReportParam = tripSummaryReportParam;
        }
    }
}
