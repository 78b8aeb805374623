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
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "showSpeedingEvents", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showSpeedingEvents
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public SpeedingEventsParameter speedingEventParam;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showSpeedingEvents()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showSpeedingEvents(AuthenticationParameters aParm, GeneralParameters gParm, SpeedingEventsParameter speedingEventParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.speedingEventParam = speedingEventParam;
        }
    }
}
