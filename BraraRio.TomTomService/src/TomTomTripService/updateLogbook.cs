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
    [MessageContract(WrapperName = "updateLogbook", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class updateLogbook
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
        public LogBookUpdateParameter logBookUpdateParam;

        /// <remarks/>
        public updateLogbook()
        {
        }

        /// <remarks/>
        public updateLogbook(AuthenticationParameters aParm, GeneralParameters gParm, LogBookUpdateParameter logBookUpdateParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.logBookUpdateParam = logBookUpdateParam;
        }
    }
}
