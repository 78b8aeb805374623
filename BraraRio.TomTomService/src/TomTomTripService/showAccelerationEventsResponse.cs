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
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "showAccelerationEventsResponse", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class showAccelerationEventsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public GenericServiceQueryOpResult @return;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showAccelerationEventsResponse()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public showAccelerationEventsResponse(GenericServiceQueryOpResult @return)
        {
            this.@return = @return;
        }
    }
}
