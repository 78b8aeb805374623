/*
 * Response classes of the trip and time reporting service, as XmlSerializer reads them. Every
 * reply is a ServiceOpResult carrying a status code, a message and errors. A query reply also
 * carries a data array of report records. WorkingTime, TripSummary and ReportedTrip each combine a
 * BasicObject with a StartAndEndPosition and their own figures. None of these classes has
 * Specified flags, so an element missing from the reply leaves its property at the type's default.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <summary>
    /// Ergebnis einer Dienstoperation: Statuscode, Meldung und Fehler.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class ServiceOpResult : TransferObjectBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public int statusCode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string statusMessage { get; set; }

        /// <summary>
        /// The errors are repeated errors elements placed directly in the result, with no wrapping
        /// element. Each one becomes one array entry, in document order.
        /// </summary>
        [XmlElement("errors", Form = XmlSchemaForm.Unqualified, Order = 2)]
        public ErrorInfo[] errors { get; set; }
    }

    /// <summary>
    /// This class adds no members. It only puts GenericServiceQueryOpResult below ServiceOpResult,
    /// so a query result also carries statusCode, statusMessage and errors.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class ServiceQueryOpResult : ServiceOpResult
    {
    }

    /// <summary>
    /// Ergebnis einer Abfrage: die gelieferten Transferobjekte.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class GenericServiceQueryOpResult : ServiceQueryOpResult
    {
        /// <summary>
        /// The items are typed object, so XmlSerializer picks each item's class from the xsi:type
        /// of its data element. A reader must test or cast each item to the record class it
        /// expects.
        /// </summary>
        [XmlElement("data", Form = XmlSchemaForm.Unqualified, Order = 0)]
        public object[] data { get; set; }
    }

    /// <summary>
    /// Ein Fehler der Dienstoperation; {0}, {1} ... in der Meldung stehen für die IDs.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class ErrorInfo : TransferObjectBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public int code { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string message { get; set; }

        /// <summary>
        /// A flat list of repeated ids elements. Following the summary above, with ids "A" and "B"
        /// the placeholder {0} stands for "A" and {1} for "B".
        /// </summary>
        [XmlElement("ids", Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string[] ids { get; set; }
    }

    /// <summary>
    /// Beginn und Ende mit Zeit und Ort.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class StartAndEndPosition : TransferObjectBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public DateTime startTime { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string startPosText { get; set; }

        /// <summary>
        /// A reply that leaves out endTime or startTime gives DateTime.MinValue rather than null.
        /// Check for that value before computing a duration.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public DateTime endTime { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string endPosText { get; set; }
    }

    /// <summary>
    /// Eine Arbeitszeit eines Fahrers auf einem Fahrzeug.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class WorkingTime : TransferObjectBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string workingTimeId { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public BasicObject @object { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string driverCode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string driverNo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string driverName { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public WorkState workState { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public StartAndEndPosition startAndEndPositions { get; set; }
    }

    /// <summary>
    /// Zusammenfassung der Fahrten eines Fahrzeugs im Zeitraum.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class TripSummary : TransferObjectBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public BasicObject @object { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public StartAndEndPosition startAndEndPositions { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public double fuelUsage { get; set; }
    }

    /// <summary>
    /// Eine Fahrt mit Fahrzeug, Fahrer, Fahrtmodus, Strecke und Verbrauch.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public class ReportedTrip : TransferObjectBase
    {
        /// <summary>
        /// tripId is a long, unlike the string workingTimeId of WorkingTime.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public long tripId { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public BasicObject @object { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 2)]
        public string driverCode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 3)]
        public string driverNo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 4)]
        public string driverName { get; set; }

        /// <summary>
        /// tripMode arrives as a plain int with no enum behind it, so its value is not checked when
        /// the reply is read.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 5)]
        public int tripMode { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 6)]
        public StartAndEndPosition startAndEndPositions { get; set; }

        /// <summary>
        /// The code gives no unit for distance or fuelUsage; a missing element reads as 0.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 7)]
        public int distance { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 8)]
        public double fuelUsage { get; set; }
    }
}
