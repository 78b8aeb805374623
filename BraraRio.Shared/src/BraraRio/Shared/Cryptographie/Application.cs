using BraraRio;
using System;
using System.DirectoryServices.AccountManagement;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Text;

namespace BraraRio.Shared.Cryptographie
{
    /// <summary>
    /// This class holds some application specialized encryption methods.
    /// </summary>
    public class Application
    {
        // zu verschlüsselnde Daten in einen Hash-Wert verwandeln
        /// <summary>Count hash and save to System table</summary>
        /// <param name="appId">(type dependend) machine-, user-, or Customer-/SchoolNo.</param>
        /// <param name="DBObject">to Datacrown if aspectsFlag = 1 or C1 otherwise</param>
        /// <returns>Hash or Negativ-Value if in error</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string CheckApplicationSystemHash(int appId, BraraRio.DataCrownCap.Main DBObject)
        {
            // Any failure, such as a missing domain or a user not found, returns the marker text
            // in _val7 instead of a hash, so callers must compare against that marker.
            try
            {
                // Fixed to "1" and fed into the hash, so changing it changes every stored hash.
                string systemSA = "1";                                                                      // jetzt wird aber, weil es mit Datacrown final ist, immer 1 angenommen.

                string kz1 = KeyWord.ReadFirstEntry("System", "KZ1");
                string kz2 = KeyWord.ReadFirstEntry("System", "KZ2");

                // der letzte muss verschlüsselt werden, da er ein Passwort oder MD5-Hash in der DB sein kann.
                string aktPw = KeyWord.ReadFirstEntry("System", "", "PBE");
                // A value starting with "<" is treated as a read error and replaced by an empty
                // string; the result is not used later in the hash.
                aktPw = aktPw.StartsWith("<") ? "" : aktPw; // wenn Error, dann auf leeren String setzen.

                // Kunden- oder Schulnummer, je nach System-Variante
                long pureCustomerOrSchoolNo = (long)appId;
                // The decimal text of the id enters the hash input, while the long form keys the
                // byte mixing; both must come from the same appId.
                string strCustomerOrSchoolNo = appId.ToString();

                string systemDev = KeyWord.ReadFirstEntry("System", "");

                // und der User in der DB (wer hat was angelegt oder verändert...
                string systemUs = "";
                PrincipalContext currentPrincipalContext;
                // Needs a reachable domain; on a machine outside a domain this throws and the
                // catch returns the error marker.
                currentPrincipalContext = new PrincipalContext(ContextType.Domain);
                // FindByIdentity returns null when the user is unknown; the following DisplayName
                // access then throws into the catch.
                UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(currentPrincipalContext, System.Environment.UserName);
                systemUs = userPrincipal.DisplayName;

                // Hash muss auch in die Datenbank geschrieben werden, damit es erkannt wird.
                string systemHash = GetCryptedHash(_val1 + strCustomerOrSchoolNo + _val2 + kz1 + systemSA + systemDev + systemUs +
                    _val3 + kz2 + _val4 + "", pureCustomerOrSchoolNo, false);

                // und der Countarray in der Datenbank...
                string tmp0 = KeyWord.ReadFirstEntry("System", "", "");
                // Only the quoted form 'count=0' is replaced, and the replacement is unquoted, so
                // a second run finds nothing to replace and saves the text unchanged.
                tmp0 = tmp0.Replace("'count=0'", "count=" + GetCryptedHash(_val4, pureCustomerOrSchoolNo, true));
                // Writes back even when no replacement happened.
                KeyWord.SaveString(DBObject, "System", "", tmp0);

                // und wenn alles flutscht, den Hash retour.
                return systemHash;
            }
            catch (Exception Err)
            {
                // _val7 is text, not a negative number, although the method documentation promises
                // a negative value on error.
                return _val7;
            }
        }

        /// <summary>done it</summary>
        /// <param name="appId">The app identifier.</param>
        /// <param name="DBObject">The database object.</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string DoIt(int appId, BraraRio.DataCrownCap.Main DBObject)
        {
            // Same sequence as CheckApplicationSystemHash; any change to one must be mirrored
            // here, or the two produce different hashes.
            try
            {
                string systemSA = "1";                                                                      // jetzt wird aber, weil es mit Datacrown final ist, immer 1 angenommen.

                string kz1 = KeyWord.ReadFirstEntry("System", "KZ1");
                string kz2 = KeyWord.ReadFirstEntry("System", "KZ2");

                // der letzte muss verschlüsselt werden, da er ein Passwort oder MD5-Hash in der DB sein kann.
                string aktPw = KeyWord.ReadFirstEntry("System", "", "PBE");
                aktPw = aktPw.StartsWith("<") ? "" : aktPw; // wenn Error, dann auf leeren String setzen.

                // Kunden- oder Schulnummer, je nach System-Variante
                long pureCustomerOrSchoolNo = (long)appId;
                string strCustomerOrSchoolNo = appId.ToString();

                string systemDev = KeyWord.ReadFirstEntry("System", "");

                // und der User in der DB (wer hat was angelegt oder verändert...
                string systemUs = "";
                PrincipalContext currentPrincipalContext;
                currentPrincipalContext = new PrincipalContext(ContextType.Domain);
                UserPrincipal userPrincipal = UserPrincipal.FindByIdentity(currentPrincipalContext, System.Environment.UserName);
                systemUs = userPrincipal.DisplayName;

                // Hash muss auch in die Datenbank geschrieben werden, damit es erkannt wird.
                string systemHash = GetCryptedHash(_val1 + strCustomerOrSchoolNo + _val2 + kz1 + systemSA + systemDev + systemUs +
                    _val3 + kz2 + _val4 + "", pureCustomerOrSchoolNo, false);

                // und der Countarray in der Datenbank...
                string tmp0 = KeyWord.ReadFirstEntry("System", "", "");
                // Same one-time replacement of the quoted count marker as in the public method.
                tmp0 = tmp0.Replace("'count=0'", "count=" + GetCryptedHash(_val4, pureCustomerOrSchoolNo, true));
                KeyWord.SaveString(DBObject, "System", "", tmp0);

                // und wenn alles flutscht, den Hash retour.
                return systemHash;
            }
            catch (Exception Err)
            {
                // Returns the same error marker text as the public method.
                return _val7;
            }
        }

        /// <summary>
        /// Counts the hash value from certain parameters. 
        /// </summary>
        /// <param name="toCrypt">The parameters.</param>
        /// <param name="custNr">Customer Nummer (zum kodifizieren)</param>
        /// <param name="crypt">Mode crypt(true)/decrypt(false)</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static string GetCryptedHash(string toCrypt, long custNr, bool crypt)
        {
            // Rückgabe ist der modifizierte MD5-Hash
            byte[] key1 = new byte[4] { (byte)(custNr % 10), (byte)((custNr / 10) % 10), (byte)((custNr / 100) % 10), 0 };
            // Uses the decimal digits of custNr, so key1 bytes lie in 0..9. For example, custNr
            // 1234 gives {4,3,2,0}. For negative numbers, % yields negative digits that wrap when
            // cast to byte.
            byte[] key2 = new byte[4] { (byte)(custNr % 13), (byte)((custNr / 11) % 13), (byte)((custNr / 99) % 13), 0 };

            // Get the byte array from the string.
            byte[] plainBytes = Encoding.UTF8.GetBytes(toCrypt);

            // the MD5-hash in the string is the (again) not readable type; so Use MD5 to encrypt.
            byte[] cryptedBytes = (new MD5CryptoServiceProvider()).ComputeHash(plainBytes);

            // In three steps to a new string, that can be saved in database
            // first XOR it...
            for (int i = 0; i < 16; i++)
                cryptedBytes[i] = (byte)(cryptedBytes[i] ^ key1[i % 4]);

            // ... then reduce the array length from 16 to 8...
            byte[] newBytes = new byte[8];

            // Both branches combine byte i with byte 15-i. The masks 0xAA and 0x55 cancel to the
            // same net XOR of 0xFF, so crypt and decrypt give identical output.
            if (crypt)
            {
                for (int i = 0; i < 8; i++)
                    newBytes[i] = (byte)((cryptedBytes[i] ^ 0XAA) ^ (cryptedBytes[15 - i] ^ 0X55));
            }
            else
            {
                for (int i = 0; i < 8; i++)
                    newBytes[i] = (byte)((cryptedBytes[i] ^ 0X55) ^ (cryptedBytes[15 - i] ^ 0XAA));
            }

            // ... again XOR it before convert to string
            for (int i = 0; i < 8; i++)
                newBytes[i] = (byte)(newBytes[i] ^ key2[i % 4]);

            // und gib das Ergebnis an den rufenden Automaten zurück.
            return ConvertHH.ToString(ConvertHH.ToInt(newBytes[0].ToString() + newBytes[1] + newBytes[2] + newBytes[3] + newBytes[4] + newBytes[5] + newBytes[6] + newBytes[7]));
        }
        /// <summary>
        /// _val1 to _val4 are joined into the hash input; changing any of them invalidates hashes
        /// already stored in the database.
        /// </summary>
        private static string _val1;
        private static string _val2;
        private static string _val3;
        private static string _val4;
        private static string _val5;
        private static string _val6;
        /// <summary>
        /// Returned on any failure by the hash methods.
        /// </summary>
        private static string _val7;
        private static int _vali1;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Application()
        {
        }
        /// <summary>
        /// Static constructor: all fields are set once before the first use of the class.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static Application()
        {
            _val1 = "fir_KundenNr";
            _val2 = "fir_kz1";
            _val3 = "fir_kz2";
            // Same text as the unquoted form written back into the count entry.
            _val4 = "count=0";
            _val5 = "Max Mustermann";
            _val6 = "nix";
            _val7 = "stimmt nicht";
            _vali1 = -999;
        }
    }
}
