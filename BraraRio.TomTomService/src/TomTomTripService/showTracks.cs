using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.ServiceModel;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <remarks/>
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [EditorBrowsable(EditorBrowsableState.Advanced)]
    [MessageContract(WrapperName = "showTracks", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    [DebuggerStepThrough]
    public class showTracks
    {
        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 0)]
        public AuthenticationParameters aParm;

        /// <remarks/>
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 1)]
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public GeneralParameters gParm;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 2)]
        public ShowTracksParameter showTracksParam;

        /// <remarks/>
        public showTracks()
        {
        }

        /// <remarks/>
        public showTracks(AuthenticationParameters aParm, GeneralParameters gParm, ShowTracksParameter showTracksParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.showTracksParam = showTracksParam;
        }
    }
}
