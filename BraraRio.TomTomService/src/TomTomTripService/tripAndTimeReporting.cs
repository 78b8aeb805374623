/*
 * WCF client contract for the trip and time reporting SOAP service, with one synchronous method
 * per operation. Each method takes a request wrapper and returns that operation's response
 * wrapper. Every operation has the same settings: an empty SOAPAction, any reply action and
 * XmlSerializer formatting, so on the wire only the request body tells one call from another. WCF
 * finds the contract in the client configuration by its ConfigurationName. The two known base
 * types let the serializer resolve parameter and transfer classes that travel polymorphically.
 */
using System.ServiceModel;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <summary>
    /// Dienstvertrag des Fahrten- und Zeitenberichts (SOAP, XmlSerializer-Format).
    /// </summary>
    [ServiceContract(Namespace = "http://connect.webfleet.tomtomwork.com/services", ConfigurationName = "TomTomTripService.tripAndTimeReporting")]
    [ServiceKnownType(typeof(ParameterBase))]
    [ServiceKnownType(typeof(TransferObjectBase))]
    public interface tripAndTimeReporting
    {
        /// <summary>
        /// An empty Action sends an empty SOAPAction header. ReplyAction "*" lets the client accept
        /// a reply whatever action it carries.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showIOReportResponse showIOReport(showIOReport request);

        /// <summary>
        /// SupportFaults makes WCF read SOAP faults with XmlSerializer too, so fault details are
        /// deserialized the same way as responses.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getDriverKPIsResponse getDriverKPIs(getDriverKPIs request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showAccelerationEventsResponse showAccelerationEvents(showAccelerationEvents request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showOptiDriveIndicatorResponse showOptiDriveIndicator(showOptiDriveIndicator request);

        /// <summary>
        /// The contract declares no asynchronous variants, so each call blocks the calling thread
        /// until the reply arrives or the binding's timeout expires.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showLogbookResponse showLogbook(showLogbook request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getObjectKPIsResponse getObjectKPIs(getObjectKPIs request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showSpeedingEventsResponse showSpeedingEvents(showSpeedingEvents request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showObjectAccelerationEventsResponse showObjectAccelerationEvents(showObjectAccelerationEvents request);

        /// <summary>
        /// A fault returned by the service surfaces in the caller as a FaultException thrown from
        /// the call, not as a response object.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        updateLogbookDriverResponse updateLogbookDriver(updateLogbookDriver request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showTripSummaryReportResponse showTripSummaryReport(showTripSummaryReport request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showWorkingTimesResponse showWorkingTimes(showWorkingTimes request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        updateLogbookModeResponse updateLogbookMode(updateLogbookMode request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showStandStillReportResponse showStandStillReport(showStandStillReport request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        updateWorkStateResponse updateWorkState(updateWorkState request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showDigitalInputStateMileageResponse showDigitalInputStateMileage(showDigitalInputStateMileage request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getKPIsResponse getKPIs(getKPIs request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showIdleExceptionsResponse showIdleExceptions(showIdleExceptions request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showObjectSpeedingEventsResponse showObjectSpeedingEvents(showObjectSpeedingEvents request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getCrashLogResponse getCrashLog(getCrashLog request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showLogbookReportResponse showLogbookReport(showLogbookReport request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showLogbookHistoryResponse showLogbookHistory(showLogbookHistory request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showTracksResponse showTracks(showTracks request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        getRemainingDrivingTimesEUResponse getRemainingDrivingTimesEU(getRemainingDrivingTimesEU request);

        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        updateLogbookResponse updateLogbook(updateLogbook request);

        /// <summary>
        /// A new operation needs the same three attribute settings. Without them WCF falls back to
        /// its defaults: an action built from the namespace, contract and operation name, and the
        /// DataContractSerializer.
        /// </summary>
        [OperationContract(Action = "", ReplyAction = "*")]
        [XmlSerializerFormat(SupportFaults = true)]
        showTripReportResponse showTripReport(showTripReport request);
    }
}
