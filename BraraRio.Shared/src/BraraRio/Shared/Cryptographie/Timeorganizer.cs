using BraraRio;
using BraraRio.Shared.Cryptographie;
using System;
using System.DirectoryServices.AccountManagement;
using static System.Runtime.CompilerServices.RuntimeHelpers;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Data;
using System.Net.Mail;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// Time-organizer entry points. The constructors ignore their arguments, so _dbo and _kdNr stay
    /// at their defaults.
    /// </summary>
    public class Timeorganizer
    {
        private BraraRio.DataCrownCap.Main _dbo;
        private int _kdNr;
        /// <summary>
        /// homeChecked and home are reset by the static constructor and not read by IsAtHome.
        /// </summary>
        private static bool homeChecked;
        private static bool home;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Timeorganizer(object x)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Timeorganizer(object x, object x2)
        {
        }
        /// <summary>
        /// Leaves both ref arguments unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ComputeBounds(long x1, long x2, ref long x3, ref long x4, bool x5, int x6)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetCustomerValue(int wert1, int wert2, int KundenNr, int art)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DBEngine(int zahl)
        {
        }
        /// <summary>
        /// Returns DateTime.MinValue, the default, for both true and false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime DBEngine(bool x)
        {
            return default(DateTime);
        }
        /// <summary>
        /// Leaves x3 and x4 unchanged.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ReportProgress(long x1, long x2, ref long x3, ref long x4)
        {
        }
        /// <summary>
        /// Leaves the ref bounds unchanged for any date passed in.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void AdjustDateRange(long x1, DateTime x2, ref long x3, ref long x4)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private long gm602(long x1, string x2)
        {
            return 0;
        }
        /// <summary>
        /// Returns 0 for every code and number.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int FindTypeCode(string x1, int x2)
        {
            return 0;
        }
        /// <summary>
        /// Returns null, so callers must handle a missing record text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateRecord(object x1, object x2, object x3)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string CreateRecordWithExtra(object x1, object x2, object x3, object x4)
        {
            return null;
        }
        /// <summary>
        /// Accepts every entry, including null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsValidEntry(object x)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string gl60(object x1, object x2)
        {
            return null;
        }
        /// <summary>
        /// Gets the summary for the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public string GetSummary(object x)
        {
            return null;
        }
        /// <summary>
        /// Loads the reference table for the specified x.
        /// </summary>
        /// <param name="x">The x.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DataTable LoadReferenceTable(object x)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool gl60Rf(object x, object x2)
        {
            return true;
        }
        /// <summary>multi-statt ReadSpecificFromDatabase - is actualdate registered- Class</summary>
        /// <param name="x">
        /// - Struct (Bereich and Datum)
        /// Returns
        /// - Class/Struckt with Datum and Bereich
        /// </param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public gl60UpRes BuildUpdateResult(object x)
        {
            return null;
        }
        /// <summary>
        /// Formats the code for the specified x1.
        /// </summary>
        /// <param name="x1">The x1.</param>
        /// <param name="x2">The x2.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string FormatCode(int x1, int x2)
        {
            return null;
        }
        /// <summary>Gets whether this instance is at home.</summary>
        /// <returns></returns>
        public static bool IsAtHome
        {
            // Always true; the cached static fields are not consulted.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            { return true; }
        }
        /// <summary>
        /// Returns 0 in both directions, so an encrypted and decrypted amount cannot be told apart.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static double EncryptAmount(double val, int MitID, bool Verschluesseln)
        {
            return 0;
        }
        /// <summary>
        /// Returns 0 for every kind.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public int GetRecordCount(int art)
        {
            return 0;
        }
        /// <summary>
        /// Accepts every input, including null or empty text.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ValidateInput(int kennzahl, string eingabe)
        {
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetPeriodStart(int x1, bool x2)
        {
            return default(DateTime);
        }

        /// <summary>
        /// Returns 0 for every argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int CheckPasswordTimeout(object x1, object x2, object x3, object x4)
        {
            return 0;
        }
        /// <summary>
        /// Reports empty for every input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ChkPW_TO_IsEmpty(object x1, object x2)
        {
            return true;
        }

        /// <summary>
        /// Returns 0 for every argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int ChkPW_Domäne(object x1, object x2, object x3)
        {
            return 0;
        }
        /// <summary>
        /// Reports success for every input.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool ChPass(object x1, object x2, object x3)
        {
            return true;
        }

        /// <summary>
        /// Verschlüsselung mit Kundennummer. Das ist ein Dummy..
        /// </summary>
        /// <param name="pw">Kennwort als Klartext. Kundennummer</param>
        /// <param name="mnr"></param>
        /// <returns>Eincodiertes Schreckenswort.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string EncodePasswordLegacy(string pw, int mnr)
        {
            return null;
        }
        /// <summary>
        /// Entschlüsselung mit Kundennummer. Das ist ein Dummy..
        /// </summary>
        /// <param name="tw">CodierteKennwort als Klartext. Kundennummer</param>
        /// <param name="mnr"></param>
        /// <returns>Dekodiertes Kenn-Wort.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string VerifyPasswordLegacy(string tw, int mnr)
        {
            return null;
        }

        /// <summary>
        /// Verschlüsseln des KennWorts.
        /// </summary>
        /// <param name="Kennwort">Das ist der Text den man verschlüsseln will.</param>
        /// <param name="MitarbeiterNummer">Der Schlüssel zur ver- bzw. entschlüsselung (ist gleiche zahl wie an externer Schnittstelle)</param>
        /// <param name="Verschluesseln">Ist diese Variable TRUE wird ver-, FALSE enschlüsselt</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string KennwortVerschluesselnAlt(string Kennwort, int MitarbeiterNummer, bool Verschluesseln)
        {
            return null;
        }

        #region Exchanged-Functions
        /// <summary>
        /// Verschluesselt den Zugangsnamen zum Mailserver mit der Kundennummer
        /// Verschluesselt das Kennwort zum Mailserver mit der Kundennummer
        /// Prepares message for sending (crypting)
        /// </summary>
        /// <param name="val">Kundennr/Schulnummer ; der Wert wird entnommen aus der Datenquelle (BDE oder Firma-Kundennummer) per Tabelle und derlei Dinger im CounterTable</param>
        /// <returns>SmtpClient, dass per Funktion neuSenden die Mail rausjagt...</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static SmtpClient tobisen(int val)
        {
            return null;
        }
        #endregion

        /// <summary>ist Bargeschalt</summary>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool IsCashEnabled()
        {
            return true;
        }
        /// <summary>
        /// Encrypts the message.
        /// </summary>
        /// <param name="plainMessage">The plain message.</param>
        /// <param name="password">The password.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string EncryptMessage(string plainMessage, string password)
        {
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private string DecryptMessage(string encryptedBase64, string password)
        {
            return null;
        }

        /// <summary>
        /// Returns the read-in-Result (type/date) for Bereich() 
        /// (Data filled with -9999/"" if table empty)
        /// </summary>
        public class gl60UpRes
        {
            private int _bereich;
            private DateTime _gueltigBis;
            /// <summary>returnBereich</summary>
            public int Bereich { [MethodImpl(MethodImplOptions.NoInlining)] get { return _bereich; } [MethodImpl(MethodImplOptions.NoInlining)] set { _bereich = value; } }
            /// <summary>returnDatum</summary>
            public DateTime GültigBis { [MethodImpl(MethodImplOptions.NoInlining)] get { return _gueltigBis; } [MethodImpl(MethodImplOptions.NoInlining)] set { _gueltigBis = value; } }
            [MethodImpl(MethodImplOptions.NoInlining)]
            public gl60UpRes()
            {
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Timeorganizer()
        {
            homeChecked = false;
            home = false;
        }
    }
}
