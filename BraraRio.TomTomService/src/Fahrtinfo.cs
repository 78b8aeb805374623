/*
 * Plain data holder in the shape of Arbeitszeit, but keyed by a long FahrtID and adding two double
 * measures.
 */
using System;

namespace BraraRio.TomTomService
{
    public class Fahrtinfo
    { 
        public long FahrtID { get; set; }
        public string FahrzeugID { get; set; }
        public string FahrzeugNr { get; set; }
        public string FahrzeugBez { get; set; }
        public string FahrerID { get; set; }
        public string FahrerNr { get; set; }
        public string FahrerBez { get; set; }
        public string Fahrttyp { get; set; }
        public DateTime Startzeit { get; set; }
        public DateTime Endzeit { get; set; }
        public string Startort { get; set; }
        public string Endort { get; set; }
        /// <summary>
        /// No unit or range is enforced for either measure; both read 0 until assigned.
        /// </summary>
        public double Verbrauch { get; set; }
        public double Entfernung { get; set; }
    }
}
