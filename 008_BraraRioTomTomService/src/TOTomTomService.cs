namespace BraraRio.TomTomService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Net.Security;
    using System.Security.Cryptography;
    using System.ServiceModel;
    using System.ServiceModel.Channels;
    using System.Text;
    using BraraRio.TomTomService.TomTomTripService;

    public class TOTomTomService
    {
        private AuthenticationParameters auth = null;
        private GeneralParameters param = null;

        public TOTomTomService(string account, string user, string pass)
        {
            auth = new AuthenticationParameters()
                    {
                        objectAlias = user,
                        alias = account,
                        password = this.EncryptMessage(pass, account)
                    };

            param = new GeneralParameters()
                    {
                        outputVerbosity = GeneralParametersOutputVerbosity.completeExtraInfo,
                        outputVerbositySpecified = true
                    };
        }

        /// <summary>
        /// Liste aller Fahrerstatistiken
        /// </summary>
        /// <returns>Fahrerinfoklasse </returns>
        public List<Fahrerinfo> GetFahrerinfo()
        {
            var client = new tripAndTimeReportingClient();
            var report = client.showIOReport(this.auth,
                                             this.param,
                                             new IOParameter()
                                                 {
                                                     fromDateTime = DateTime.Now.AddHours(-8760),
                                                     untilDateTime = DateTime.Now,
                                                     fromDateTimeSpecified = true,
                                                     untilDateTimeSpecified = true
                                                 });
            
            return new List<Fahrerinfo>();
        }

        public List<Fahrerinfo> GetFahrerinfo(DateTime datum)
        {
            return new List<Fahrerinfo>();
        }

        public List<Fahrerinfo> GetFahrerinfo(DateTime datum, string fahrerNr = null)
        {
            return new List<Fahrerinfo>();
        }

        /// <summary>
        /// Liste aller Fahrzeugestatistiken
        /// </summary>
        /// <returns>Fahrzeugeinfoklasse</returns>
        public List<Fahrzeuginfo> GetFahrzeugeinfo()
        {
            return new List<Fahrzeuginfo>();
        }

        public List<Fahrzeuginfo> GetFahrzeugeinfo(DateTime datum)
        {
            return new List<Fahrzeuginfo>();
        }

        public List<Fahrzeuginfo> GetFahrzeugeinfo(DateTime datum, string fahrzeugNr = null)
        {
            return new List<Fahrzeuginfo>();
        }

        /// <summary>
        /// Fahrtdaten eines Zeitraumes
        /// </summary>
        /// <param name="datumVon">Startdatum</param>
        /// <param name="datumBis">Enddatum</param>
        /// <param name="fahrerNr">Fahrernummer</param>
        /// <param name="fahrzeugNr">Fahrzeugnummer</param>
        /// <returns>Liste der Fahrten</returns>
        public List<Fahrtinfo> GetFahrteninfo(DateTime datumVon, DateTime datumBis, string fahrerNr = null, string fahrzeugNr = null)
        {
            return new List<Fahrtinfo>();
        }

        public List<Arbeitszeit> GetArbeitszeiten(DateTime datumVon, DateTime datumBis, string fahrerNr = null, string fahrzeugNr = null)
        {
            var list = new List<Arbeitszeit>();

            var client = new tripAndTimeReportingClient();
            var report = client.showWorkingTimes(this.auth,
                                                 this.param,
                                                 new WorkingTimesParameter()
                                                     {
                                                         fromDateTime = datumVon,
                                                         untilDateTime = datumBis,
                                                         fromDateTimeSpecified = true,
                                                         untilDateTimeSpecified = true
                                                     });

            var reportList = report.data as object[];

            if (reportList != null && reportList.Length > 0)
            {
                foreach (var rep in reportList)
                {
                    var arbeitszeit = new Arbeitszeit
                                          {
                                              WorkingDate = DateTime.Now,
                                              StartTime = DateTime.Now,
                                              StopTime = DateTime.Now,
                                              DriverNr = string.Empty
                                          };

                    list.Add(arbeitszeit);
                }
            }

            list = list.OrderBy(l => l.WorkingDate).ToList();

            return list;
        }

        private String EncryptMessage(String plainMessage, String password)
        {
            Byte[] toEncryptedArray = UTF8Encoding.UTF8.GetBytes(plainMessage);
            var byteCryptoProvider = new MD5CryptoServiceProvider();
            Byte[] securityKeyArray = byteCryptoProvider.ComputeHash(UTF8Encoding.UTF8.GetBytes(password));

            var tdes = new TripleDESCryptoServiceProvider
            {
                Key = securityKeyArray,
                Mode = CipherMode.ECB,
                Padding = PaddingMode.PKCS7
            };

            ICryptoTransform cTransform = tdes.CreateEncryptor();
            Byte[] resultArray = cTransform.TransformFinalBlock(toEncryptedArray, 0, toEncryptedArray.Length);

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        public enum TripMode
        {
            Unknown,
            PrivateTrip,
            BusinessTrip,
            CommuteTrip,
            CorrectionTrip,
        }
        
        public enum Workstate
        {
            unbekannt,      // Unknown work state
            Freizeit,       // Leisure time
            Pause,          // Break
            Bereitschaft,   // Waiting time
            Arbeit,         // Work
            Fahrt,          // Ride
            Sonstiges,       // Other work
        }
    }
}
