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
    [MessageContract(WrapperName = "getRemainingDrivingTimesEU", WrapperNamespace = "http://connect.webfleet.tomtomwork.com/services", IsWrapped = true)]
    public class getRemainingDrivingTimesEU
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
        public DriverIdentityParameter driverParam;

        /// <remarks/>
        [XmlElement(Form = System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [MessageBodyMember(Namespace = "http://connect.webfleet.tomtomwork.com/services", Order = 3)]
        public DriverGroupFilterParameter driverGroupParam;

        /// <remarks/>
        public getRemainingDrivingTimesEU()
        {
        }

        /// <remarks/>
        public getRemainingDrivingTimesEU(AuthenticationParameters aParm, GeneralParameters gParm, DriverIdentityParameter driverParam, DriverGroupFilterParameter driverGroupParam)
        {
            this.aParm = aParm;
            this.gParm = gParm;
            this.driverParam = driverParam;
            this.driverGroupParam = driverGroupParam;
        }
    }
}
