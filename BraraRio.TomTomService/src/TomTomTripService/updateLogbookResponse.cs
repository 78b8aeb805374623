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
    [MessageContract(WrapperName = "updateLogbookResponse", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class updateLogbookResponse
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public GenericServiceWriteOpResult @return;

        /// <remarks/>
        public updateLogbookResponse()
        {
        }

        /// <remarks/>
        public updateLogbookResponse(GenericServiceWriteOpResult @return)
        {
            this.@return = @return;
        }
    }
}
