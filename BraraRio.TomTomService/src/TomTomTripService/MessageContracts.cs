/*
 * Declares the request and response message contracts for the operations of a remote reporting web
 * service. Each request is wrapped in an element named after its operation. It carries, in this
 * order, authentication parameters, general parameters and an operation-specific parameter. Each
 * response wraps one element named return that holds either a query result or a write result. All
 * wrappers and body members use the namespace in Nachricht.Ns, which the static using lets the
 * attributes write as plain Ns.
 */
using System.ServiceModel;
using System.Xml.Schema;
using System.Xml.Serialization;
using static BraraRio.TomTomService.TomTomTripService.Nachricht;

namespace BraraRio.TomTomService.TomTomTripService
{
    // Anfrage- und Antwortnachrichten der Operationen von tripAndTimeReporting, soweit sie nicht in eigenen Dateien stehen.
    internal static class Nachricht
    {
        /// <summary>
        /// The one namespace shared by every wrapper and body member below; messages in any other
        /// namespace would not match these contracts.
        /// </summary>
        internal const string Ns = "http://connect.webfleet.tomtomwork.com/services";
    }

    /// <summary>
    /// Order fixes the element sequence aParm, gParm, ioParam. Unqualified writes these child
    /// elements without namespace qualification, even though the wrapper is in Ns.
    /// </summary>
    [MessageContract(WrapperName = "showIOReport", WrapperNamespace = Ns, IsWrapped = true)]
    public class showIOReport
    {
        /// <summary>
        /// No Name is set on either attribute, so the field name itself becomes the element name in
        /// the message.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public IOParameter ioParam;
    }

    /// <summary>
    /// IsWrapped places the single return element inside a showIOReportResponse element instead of
    /// making it the body root.
    /// </summary>
    [MessageContract(WrapperName = "showIOReportResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showIOReportResponse
    {
        /// <summary>
        /// The @ only escapes the C# keyword, so the element is named return.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// This request follows the common three-part layout; its kpiParam is a DriverKpiParameter,
    /// whereas getKPIs uses the same element name with a KpiParameter.
    /// </summary>
    [MessageContract(WrapperName = "getDriverKPIs", WrapperNamespace = Ns, IsWrapped = true)]
    public class getDriverKPIs
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public DriverKpiParameter kpiParam;
    }

    /// <summary>
    /// The element on the wire is named optiDriveIndicatorParam, after the field and not after its
    /// type DriverScoreParameter.
    /// </summary>
    [MessageContract(WrapperName = "showOptiDriveIndicator", WrapperNamespace = Ns, IsWrapped = true)]
    public class showOptiDriveIndicator
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public DriverScoreParameter optiDriveIndicatorParam;
    }

    /// <summary>
    /// The acceleration events request carries its filter as the third member, after the two common
    /// parameter blocks.
    /// </summary>
    [MessageContract(WrapperName = "showObjectAccelerationEvents", WrapperNamespace = Ns, IsWrapped = true)]
    public class showObjectAccelerationEvents
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public AccelerationEventsParameter accelerationEventsParam;
    }

    /// <summary>
    /// The wrapper name is the request's wrapper name plus Response, and read operations like this
    /// one answer with the query result type.
    /// </summary>
    [MessageContract(WrapperName = "showObjectAccelerationEventsResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showObjectAccelerationEventsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The wrapper name is matched exactly, letter case included, so it must stay as written.
    /// </summary>
    [MessageContract(WrapperName = "showWorkingTimesResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showWorkingTimesResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The third member is named logbookMode without a Param suffix, and that name is what appears
    /// in the message.
    /// </summary>
    [MessageContract(WrapperName = "updateLogbookMode", WrapperNamespace = Ns, IsWrapped = true)]
    public class updateLogbookMode
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public LogbookModeParameter logbookMode;
    }

    /// <summary>
    /// Write operations answer with GenericServiceWriteOpResult instead of the query result, as
    /// updateWorkStateResponse does too.
    /// </summary>
    [MessageContract(WrapperName = "updateLogbookModeResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class updateLogbookModeResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceWriteOpResult @return;
    }

    /// <summary>
    /// The parameter type here ends in Param rather than Parameter; the element name comes from the
    /// field standStillReportParam.
    /// </summary>
    [MessageContract(WrapperName = "showStandStillReport", WrapperNamespace = Ns, IsWrapped = true)]
    public class showStandStillReport
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public StandStillReportParam standStillReportParam;
    }

    /// <summary>
    /// The response carries the query result type, like the other read operations.
    /// </summary>
    [MessageContract(WrapperName = "showStandStillReportResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showStandStillReportResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The only request here with four body members: the driver identity at Order 2 and the
    /// work-state change at Order 3 follow the two common blocks.
    /// </summary>
    [MessageContract(WrapperName = "updateWorkState", WrapperNamespace = Ns, IsWrapped = true)]
    public class updateWorkState
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public DriverIdentityParameter driverParam;
        /// <summary>
        /// Adding a member between existing ones means renumbering the later Order values, since
        /// Order alone decides the sequence.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 3)]
        public WorkStateChangeParameter workStateChangeParam;
    }

    /// <summary>
    /// As a write operation, this answers with the write result type.
    /// </summary>
    [MessageContract(WrapperName = "updateWorkStateResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class updateWorkStateResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceWriteOpResult @return;
    }

    /// <summary>
    /// This reuses the element name ioParam but types it as IOStatusParameter, unlike
    /// showIOReport's IOParameter; the same name carries different content here.
    /// </summary>
    [MessageContract(WrapperName = "showDigitalInputStateMileage", WrapperNamespace = Ns, IsWrapped = true)]
    public class showDigitalInputStateMileage
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public IOStatusParameter ioParam;
    }

    /// <summary>
    /// The response carries the query result type, like the other read operations.
    /// </summary>
    [MessageContract(WrapperName = "showDigitalInputStateMileageResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showDigitalInputStateMileageResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The general KPI request uses the same element name kpiParam as getDriverKPIs, typed here as
    /// KpiParameter.
    /// </summary>
    [MessageContract(WrapperName = "getKPIs", WrapperNamespace = Ns, IsWrapped = true)]
    public class getKPIs
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public KpiParameter kpiParam;
    }

    /// <summary>
    /// The return element holds the query result, unwrapped inside the getKPIsResponse element.
    /// </summary>
    [MessageContract(WrapperName = "getKPIsResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class getKPIsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The filter for idle exceptions travels as the third member, idleExceptionsParam.
    /// </summary>
    [MessageContract(WrapperName = "showIdleExceptions", WrapperNamespace = Ns, IsWrapped = true)]
    public class showIdleExceptions
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public IdleExceptionsParameter idleExceptionsParam;
    }

    /// <summary>
    /// The response carries the query result type, like the other read operations.
    /// </summary>
    [MessageContract(WrapperName = "showIdleExceptionsResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showIdleExceptionsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// Shares its parameter type DateRangeAndMandatoryObjectIdentityParameter with
    /// showLogbookReport, but under a different element name.
    /// </summary>
    [MessageContract(WrapperName = "showObjectSpeedingEvents", WrapperNamespace = Ns, IsWrapped = true)]
    public class showObjectSpeedingEvents
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public DateRangeAndMandatoryObjectIdentityParameter speedingEventParam;
    }

    /// <summary>
    /// The response carries the query result type, like the other read operations.
    /// </summary>
    [MessageContract(WrapperName = "showObjectSpeedingEventsResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showObjectSpeedingEventsResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The third member getCrashLogParam follows the common authentication and general blocks at
    /// Order 2.
    /// </summary>
    [MessageContract(WrapperName = "getCrashLog", WrapperNamespace = Ns, IsWrapped = true)]
    public class getCrashLog
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public GetCrashLogParameter getCrashLogParam;
    }

    /// <summary>
    /// Even though the operation name starts with get, the response uses the query result type,
    /// like the show operations.
    /// </summary>
    [MessageContract(WrapperName = "getCrashLogResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class getCrashLogResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The element name logBookReportParam has a capital B; names are case-sensitive, so it has to
    /// stay exactly as written.
    /// </summary>
    [MessageContract(WrapperName = "showLogbookReport", WrapperNamespace = Ns, IsWrapped = true)]
    public class showLogbookReport
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public DateRangeAndMandatoryObjectIdentityParameter logBookReportParam;
    }

    /// <summary>
    /// The response carries the query result type, like the other read operations.
    /// </summary>
    [MessageContract(WrapperName = "showLogbookReportResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showLogbookReportResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The logbook history response also wraps a single query result under return.
    /// </summary>
    [MessageContract(WrapperName = "showLogbookHistoryResponse", WrapperNamespace = Ns, IsWrapped = true)]
    public class showLogbookHistoryResponse
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public GenericServiceQueryOpResult @return;
    }

    /// <summary>
    /// The trip report request uses a parameter type with a plural name, TripReportParameters, but
    /// the element name is still the field name, tripReportParam.
    /// </summary>
    [MessageContract(WrapperName = "showTripReport", WrapperNamespace = Ns, IsWrapped = true)]
    public class showTripReport
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 0)]
        public AuthenticationParameters aParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 1)]
        public GeneralParameters gParm;
        [XmlElement(Form = XmlSchemaForm.Unqualified), MessageBodyMember(Namespace = Ns, Order = 2)]
        public TripReportParameters tripReportParam;
    }
}
