using System.Xml.Serialization;

namespace BraraRio.TomTomService.TomTomTripService
{
    /// <summary>
    /// Arbeitsstatus eines Fahrers (Reihenfolge wie TOTomTomService.Workstate).
    /// </summary>
    [XmlType(Namespace = "http://connect.webfleet.tomtomwork.com/transfer")]
    public enum WorkState
    {
        Unknown,
        LeisureTime,
        Break,
        WaitingTime,
        Work,
        Ride,
        OtherWork,
    }

    /// <summary>
    /// Himmelsrichtung der Fahrt.
    /// </summary>
    public enum IntercardinalDirections { N, NE, E, SE, S, SW, W, NW }

    // Aufzählungen, die nur als Feldtypen der Transferobjekte stehen und die kein Aufrufer liest:
    // nur der Wert "unknown", den der XmlSerializer mindestens braucht.
    public enum VehicleType { unknown }
    public enum VehicleColour { unknown }
    public enum FuelType { unknown }
    public enum EpType { unknown }
    public enum AddressColour { unknown }
}
