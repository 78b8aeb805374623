/*
 * Carries one trip summary entry for a vehicle as a plain mutable object; TOTomTomService builds
 * one instance per TripSummary record without grouping, so one vehicle can appear several times in
 * a result list.
 */
namespace BraraRio.TomTomService
{
    using System;

    public class Fahrzeuginfo
    {
        /// <summary>
        /// Identifier, number and name come from the record's object through null-conditional
        /// access, so all three stay null when the service sends no object.
        /// </summary>
        private string fahrzeugID;

        private string fahrzeugNr;

        private string fahrzeugBez;

        /// <summary>
        /// Start and end times and places are copied from startAndEndPositions of the same record.
        /// </summary>
        private DateTime startzeit;

        private DateTime endzeit;

        private string startort;

        private string endort;

        private double verbrauch;

        public string FahrzeugID 
        {
            get { return fahrzeugID; }
            set { fahrzeugID = value; }
        }

        public string FahrzeugNr 
        {
            get { return fahrzeugNr; }
            set { fahrzeugNr = value; }
        }

        public string FahrzeugBez 
        {
            get { return fahrzeugBez; }
            set { fahrzeugBez = value; }
        }

        public DateTime Startzeit 
        {
            get { return startzeit; }
            set { startzeit = value; }
        }

        public DateTime Endzeit 
        {
            get { return endzeit; }
            set { endzeit = value; }
        }

        public string Startort 
        {
            get { return startort; }
            set { startort = value; }
        }

        public string Endort 
        {
            get { return endort; }
            set { endort = value; }
        }

        public double Verbrauch 
        {
            get { return verbrauch; }
            set { verbrauch = value; }
        }
        
    }
}
