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
    [GeneratedCode("System.ServiceModel", "4.0.0.0"), DebuggerStepThrough, EditorBrowsable(EditorBrowsableState.Advanced), MessageContract(WrapperName = "updateLogbookDriver", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class updateLogbookDriver
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        public GeneralParameters gParm;

        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public LogBookUpdateDriverParameter logBookDriverUpdateParam;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public updateLogbookDriver()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public updateLogbookDriver(AuthenticationParameters aParm, GeneralParameters gParm, LogBookUpdateDriverParameter logBookDriverUpdateParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.logBookDriverUpdateParam = logBookDriverUpdateParam;
        }
    }
}
