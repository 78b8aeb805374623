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
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "showWorkingTimes", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showWorkingTimes
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public WorkingTimesParameter workingTimesParam;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showWorkingTimes()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showWorkingTimes(AuthenticationParameters aParm, GeneralParameters gParm, WorkingTimesParameter workingTimesParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.workingTimesParam = workingTimesParam;
        }
    }
}
