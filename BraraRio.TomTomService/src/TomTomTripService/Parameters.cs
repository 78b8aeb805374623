/*
 * Request parameter classes for the trip and time reporting service, written by XmlSerializer as
 * elements without a namespace prefix. DateRange carries the period, and the report parameter
 * classes add an optional driver number, vehicle number or both. GeneralParameters sets the output
 * verbosity. XmlSerializer writes base-class members first, so a derived element such as driverNo
 * comes after fromDateTime and untilDateTime even though its Order is 0.
 */
using System;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <summary>
    /// Allgemeine Parameter jeder Anfrage (Umfang der Ausgabe).
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class GeneralParameters : ParameterBase
    {
        /// <summary>
        /// The enum is a value type with a single member, so this property always holds
        /// completeExtraInfo; whether it is sent depends only on outputVerbositySpecified.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public GeneralParametersOutputVerbosity outputVerbosity { get; set; }

        /// <summary>
        /// This follows the XmlSerializer Specified pattern: while the flag is false, the
        /// outputVerbosity element is left out of the request.
        /// </summary>
        [XmlIgnore]
        public bool outputVerbositySpecified { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public enum GeneralParametersOutputVerbosity
    {
        completeExtraInfo,
    }

    /// <summary>
    /// Zeitraum einer Abfrage.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class DateRange : ParameterBase
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public DateTime fromDateTime { get; set; }

        /// <summary>
        /// Both dates need their flags set. If fromDateTimeSpecified and untilDateTimeSpecified
        /// stay false, no dates are sent, even when fromDateTime and untilDateTime were assigned.
        /// </summary>
        [XmlIgnore]
        public bool fromDateTimeSpecified { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public DateTime untilDateTime { get; set; }

        [XmlIgnore]
        public bool untilDateTimeSpecified { get; set; }
    }

    /// <summary>
    /// Zeitraum und optional ein Fahrer für den IO-Bericht.
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class IOParameter : DateRange
    {
        /// <summary>
        /// A null driverNo is left out of the XML, which is what makes the driver optional. The
        /// same holds for every objectNo and driverNo string in the classes below.
        /// </summary>
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string driverNo { get; set; }
    }

    /// <summary>
    /// Zeitraum und optional ein Fahrzeug (Fahrtenzusammenfassung).
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class DateRangeAndOptionalObjectParameter : DateRange
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string objectNo { get; set; }
    }

    /// <summary>
    /// Zeitraum und optional Fahrer und Fahrzeug (Arbeitszeiten).
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class WorkingTimesParameter : DateRange
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string driverNo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string objectNo { get; set; }
    }

    /// <summary>
    /// Zeitraum und optional Fahrer und Fahrzeug (Fahrtenbericht).
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/parameters")]
    public class TripReportParameters : DateRange
    {
        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 0)]
        public string driverNo { get; set; }

        [XmlElement(Form = XmlSchemaForm.Unqualified, Order = 1)]
        public string objectNo { get; set; }
    }
}
