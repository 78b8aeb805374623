/*
 * Plain mutable data holder with no behavior: every member is an auto-property, the identifiers
 * are strings, and nothing checks that Startzeit comes before Endzeit.
 */
using System;

namespace BraraRio.TomTomService
{
    public class Arbeitszeit
    { 
        public string ID { get; set; }
        public string FahrzeugID { get; set; }
        public string FahrzeugNr { get; set; }
        public string FahrzeugBez { get; set; }
        public string FahrerID { get; set; }
        public string FahrerNr { get; set; }
        public string FahrerBez { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Both times read DateTime.MinValue until assigned.
        /// </summary>
        public DateTime Startzeit { get; set; }
        public DateTime Endzeit { get; set; }
        public string Startort { get; set; }
        public string Endort { get; set; }
    }
}
