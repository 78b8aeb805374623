/*
 * Wraps the trip and time reporting web service: the constructor builds authentication and output
 * settings once, and every query opens a new tripAndTimeReportingClient, sends one request with
 * those shared settings and a date range, closes the client and passes the result through Daten.
 * Daten turns a non-zero status into a TomTomServiceException and missing data into an empty
 * array, so callers get a list, possibly empty, or an exception. Day overloads narrow the range to
 * one calendar day and parameterless ones to the last 8760 hours, before records are mapped onto
 * Fahrerinfo, Fahrzeuginfo, Fahrtinfo or Arbeitszeit.
 */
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
        /// <summary>
        /// Built once in the constructor and sent unchanged with every request; the password inside
        /// is already encrypted, so no query method handles credentials.
        /// </summary>
        private AuthenticationParameters auth = null;
        /// <summary>
        /// Asks for the most detailed output on every call; outputVerbositySpecified must be true,
        /// or the serializer leaves the verbosity field out of the request.
        /// </summary>
        private GeneralParameters param = null;

        /// <summary>
        /// The password is not sent as given: EncryptMessage encrypts it with a key derived from
        /// the account name, so both values must be final before construction.
        /// </summary>
        public TOTomTomService(string account, string user, string pass)
        {
            auth = new AuthenticationParameters()
                    {
                        userName = user,
                        accountName = account,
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
            // 8760 hours equals 365 days, so this covers the past year up to now, with no cut to
            // midnight as in the date overloads.
            return this.GetFahrerinfo(DateTime.Now.AddHours(-8760), DateTime.Now);
        }

        /// <summary>
        /// Fahrerstatistik eines Zeitraumes aus dem IO-Bericht, je Fahrer summiert
        /// </summary>
        private List<Fahrerinfo> GetFahrerinfo(DateTime datumVon, DateTime datumBis, string fahrerNr = null)
        {
            // The parameterless constructor takes its endpoint from configuration; nothing is
            // shared between calls except auth and param.
            var client = new tripAndTimeReportingClient();
            var report = client.showIOReport(this.auth,
                                             this.param,
                                             new IOParameter()
                                                 {
                                                     fromDateTime = datumVon,
                                                     untilDateTime = datumBis,
                                                     fromDateTimeSpecified = true,
                                                     untilDateTimeSpecified = true,
                                                     driverNo = fahrerNr
                                                 });
            // The report is fully received at this point, so the client is closed before Daten and
            // the LINQ below, which work only on that object.
            client.Close();
            
            // Keeps only UsageTime records and sums them per driver number; ID and name come from
            // the first record of each group. Example: two records for driver 7 with durations 600
            // and 1200 and distances 10 and 5 give Fahrzeit 30 minutes and Entfernung 15. Records
            // without a driver number form a single group whose key is null.
            return Daten(report).OfType<UsageTime>()
                                .GroupBy(u => u.driverNo)
                                .Select(g => new Fahrerinfo
                                                 {
                                                     FahrerID = g.First().driverCode,
                                                     FahrerNr = g.Key,
                                                     FahrerName = g.First().driverName,
                                                     Fahrzeit = TimeSpan.FromSeconds(g.Sum(u => u.duration)),
                                                     Entfernung = g.Sum(u => u.distance)
                                                 })
                                .ToList();
        }

        /// <summary>
        /// A call with only a date binds here rather than to the next overload, because C# prefers
        /// the candidate that needs no default argument; both give the same one-day range.
        /// </summary>
        public List<Fahrerinfo> GetFahrerinfo(DateTime datum)
        {
            // Date strips the time, so 14:30 on any day becomes that day's midnight up to the next
            // midnight; the service sees a 24-hour window whatever time datum holds.
            return this.GetFahrerinfo(datum.Date, datum.Date.AddDays(1));
        }

        /// <summary>
        /// fahrerNr is sent as driverNo to limit the report to one driver; null produces the same
        /// request as the one-argument overload.
        /// </summary>
        public List<Fahrerinfo> GetFahrerinfo(DateTime datum, string fahrerNr = null)
        {
            return this.GetFahrerinfo(datum.Date, datum.Date.AddDays(1), fahrerNr);
        }

        /// <summary>
        /// Liste aller Fahrzeugestatistiken
        /// </summary>
        /// <returns>Fahrzeugeinfoklasse</returns>
        public List<Fahrzeuginfo> GetFahrzeugeinfo()
        {
            return this.GetFahrzeugeinfo(DateTime.Now.AddHours(-8760), DateTime.Now);
        }

        public List<Fahrzeuginfo> GetFahrzeugeinfo(DateTime datum)
        {
            // Uses the same midnight-to-midnight cut as the driver overloads; calls with only a
            // date bind here.
            return this.GetFahrzeugeinfo(datum.Date, datum.Date.AddDays(1));
        }

        public List<Fahrzeuginfo> GetFahrzeugeinfo(DateTime datum, string fahrzeugNr = null)
        {
            // fahrzeugNr goes into objectNo of the trip summary request; null produces the same
            // request as the one-argument overload.
            return this.GetFahrzeugeinfo(datum.Date, datum.Date.AddDays(1), fahrzeugNr);
        }

        /// <summary>
        /// Fahrzeugstatistik eines Zeitraumes aus der Fahrtenzusammenfassung
        /// </summary>
        private List<Fahrzeuginfo> GetFahrzeugeinfo(DateTime datumVon, DateTime datumBis, string fahrzeugNr = null)
        {
            var client = new tripAndTimeReportingClient();
            var report = client.showTripSummaryReport(this.auth,
                                                      this.param,
                                                      new DateRangeAndOptionalObjectParameter()
                                                          {
                                                              fromDateTime = datumVon,
                                                              untilDateTime = datumBis,
                                                              fromDateTimeSpecified = true,
                                                              untilDateTimeSpecified = true,
                                                              objectNo = fahrzeugNr
                                                          });
            client.Close();

            // Builds one Fahrzeuginfo per TripSummary record without grouping, so a vehicle with
            // several summaries in the range yields several entries; OfType drops any other record
            // types in the data.
            return Daten(report).OfType<TripSummary>()
                                .Select(t => new Fahrzeuginfo
                                                 {
                                                     FahrzeugID = t.@object?.objectUid,
                                                     FahrzeugNr = t.@object?.objectNo,
                                                     FahrzeugBez = t.@object?.objectName,
                                                     Startzeit = t.startAndEndPositions.startTime,
                                                     Endzeit = t.startAndEndPositions.endTime,
                                                     Startort = t.startAndEndPositions.startPosText,
                                                     Endort = t.startAndEndPositions.endPosText,
                                                     Verbrauch = t.fuelUsage
                                                 })
                                .ToList();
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
            var client = new tripAndTimeReportingClient();
            var report = client.showTripReport(this.auth,
                                               this.param,
                                               new TripReportParameters()
                                                   {
                                                       fromDateTime = datumVon,
                                                       untilDateTime = datumBis,
                                                       fromDateTimeSpecified = true,
                                                       untilDateTimeSpecified = true,
                                                       driverNo = fahrerNr,
                                                       objectNo = fahrzeugNr
                                                   });
            client.Close();

            // Maps each ReportedTrip to one Fahrtinfo, in the order the service returns them;
            // Fahrttyp casts tripMode onto the nested TripMode enum, so 2 becomes BusinessTrip and
            // a value outside 0 to 4 yields its digits as text.
            return Daten(report).OfType<ReportedTrip>()
                                .Select(t => new Fahrtinfo
                                                 {
                                                     FahrtID = t.tripId,
                                                     FahrzeugID = t.@object?.objectUid,
                                                     FahrzeugNr = t.@object?.objectNo,
                                                     FahrzeugBez = t.@object?.objectName,
                                                     FahrerID = t.driverCode,
                                                     FahrerNr = t.driverNo,
                                                     FahrerBez = t.driverName,
                                                     Fahrttyp = ((TripMode)t.tripMode).ToString(),
                                                     Startzeit = t.startAndEndPositions.startTime,
                                                     Endzeit = t.startAndEndPositions.endTime,
                                                     Startort = t.startAndEndPositions.startPosText,
                                                     Endort = t.startAndEndPositions.endPosText,
                                                     Verbrauch = t.fuelUsage,
                                                     Entfernung = t.distance
                                                 })
                                .ToList();
        }

        /// <summary>
        /// Collects WorkingTime records for the range, optionally for one driver and/or one
        /// vehicle, and returns them sorted by start time rather than in service order.
        /// </summary>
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
                                                         untilDateTimeSpecified = true,
                                                         driverNo = fahrerNr,
                                                         objectNo = fahrzeugNr
                                                     });
            client.Close();

            // Daten never returns null, so an empty result skips the loop and yields an empty
            // list.
            var reportList = Daten(report);

            if (reportList != null && reportList.Length > 0)
            {
                // The foreach casts each element to WorkingTime, so any other record type in the
                // data throws InvalidCastException; it is not skipped as OfType does in the other
                // methods.
                foreach (WorkingTime rep in reportList)
                {
                    var arbeitszeit = new Arbeitszeit
                                          {
                                              ID = rep.workingTimeId,
                                              FahrzeugID = rep.@object?.objectUid,
                                              FahrzeugNr = rep.@object?.objectNo,
                                              FahrzeugBez = rep.@object?.objectName,
                                              FahrerID = rep.driverCode,
                                              FahrerNr = rep.driverNo,
                                              FahrerBez = rep.driverName,
                                              Status = ((Workstate)(int)rep.workState).ToString(),
                                              Startzeit = rep.startAndEndPositions.startTime,
                                              Endzeit = rep.startAndEndPositions.endTime,
                                              Startort = rep.startAndEndPositions.startPosText,
                                              Endort = rep.startAndEndPositions.endPosText
                                          };

                    list.Add(arbeitszeit);
                }
            }

            // OrderBy is a stable sort, so entries with equal Startzeit keep the order the service
            // delivered them in.
            list = list.OrderBy(l => l.Startzeit).ToList();

            return list;
        }

        /// <summary>
        /// Daten der Antwort; meldet der Dienst einen Fehler, wird er als TomTomServiceException geworfen
        /// </summary>
        private static object[] Daten(GenericServiceQueryOpResult report)
        {
            // Any non-zero statusCode counts as failure; the status code, message and error list
            // are carried by the exception.
            if (report.statusCode != 0)
            {
                // errors may be null in the response; an empty array takes its place, so the
                // exception always receives a non-null list.
                throw new TomTomServiceException(report.statusCode, report.statusMessage, report.errors ?? new ErrorInfo[0]);
            }

            // A successful reply without data becomes an empty array, so the LINQ callers return
            // empty lists instead of failing on null.
            return report.data ?? new object[0];
        }

        /// <summary>
        /// It is called with the account name as password, so the key is the MD5 hash of the
        /// account name: 16 bytes, which TripleDES uses as a two-part key. ECB with PKCS7 pads to
        /// 8-byte blocks, so a 5-byte password becomes 8 bytes and 12 Base64 characters, and an
        /// 8-byte one becomes 16 bytes and 24 characters. The same input always gives the same
        /// output.
        /// </summary>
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

        /// <summary>
        /// Decodes the numeric tripMode of ReportedTrip by position, from 0 for Unknown to 4 for
        /// CorrectionTrip; reordering the members changes every Fahrttyp text.
        /// </summary>
        public enum TripMode
        {
            Unknown,
            PrivateTrip,
            BusinessTrip,
            CommuteTrip,
            CorrectionTrip,
        }
        
        /// <summary>
        /// Decodes workState by position, 0 to 6, for Arbeitszeit.Status; the member names
        /// themselves become the Status text, so renaming them changes the output.
        /// </summary>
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
