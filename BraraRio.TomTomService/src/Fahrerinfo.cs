/*
 * Holds one driver's totals for a reporting period as a plain mutable object; TOTomTomService
 * fills it by grouping usage records from the IO report per driver number and summing their
 * values.
 */
namespace BraraRio.TomTomService
{
    using System;

    public class Fahrerinfo 
    {
        private string fahrerID;

        private string fahrerNr;

        private string fahrerName;

        /// <summary>
        /// Sum of the grouped records' duration values, read as seconds through
        /// TimeSpan.FromSeconds.
        /// </summary>
        private TimeSpan fahrzeit;

        /// <summary>
        /// Sum of the grouped records' distance values, in the unit the service reports.
        /// </summary>
        private double entfernung;

        private double verbrauch;

        public string FahrerID 
        {
            get { return fahrerID; }
            set { fahrerID = value; }
        }

        public string FahrerNr 
        {
            get { return fahrerNr; }
            set { fahrerNr = value; }
        }

        public string FahrerName 
        {
            get { return fahrerName; }
            set { fahrerName = value; }
        }


        public TimeSpan Fahrzeit 
        {
            get { return fahrzeit; }
            set { fahrzeit = value; }
        }

        public double Entfernung 
        {
            get { return entfernung; }
            set { entfernung = value; }
        }

        public double Verbrauch 
        {
            get { return verbrauch; }
            set { verbrauch = value; }
        }
    }
}
