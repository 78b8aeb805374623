/*
 * Exercises the shared helper library: the TimeSpanHH duration type, holiday lookup per
 * Bundesland, conversion and date extensions, an XML-backed ProfileManager, GZip file compression,
 * HelpProvider lookup, Helpers utilities and the symmetric encryption Manager. Several expected
 * strings depend on German number formatting, which the constructor fixes. Files go into a fresh
 * GUID-named temp folder per call, so tests never share or collide on files.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BraraRio.Shared;
using BraraRio.Shared.Cryptographie;
using BraraRio.Shared.Profile;
using Xunit;

namespace BraraRio.Shared.Tests
{
    public class SharedTests
    {
        public SharedTests()
        {
            // xUnit creates a new instance for every test, so this runs before each one. Expected
            // strings such as "-1,5" and "1.234:05" rely on the de-DE decimal comma and thousands
            // dot.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
        }

        /// <summary>
        /// The returned path's folders do not exist yet. ToFile is shown to create them, while the
        /// GZip test calls Hl.EnsureFullPath first.
        /// </summary>
        private static string TempDatei(string name) => Path.Combine(Path.GetTempPath(), "brararioshared-" + Guid.NewGuid().ToString("N"), name);

        // Parse, arithmetic, compare and sort, format.
        [Fact]
        public void TimeSpanHH_RechnenSortierenFormatieren()
        {
            TimeSpanHH a = TimeSpanHH.Parse("6:45");
            TimeSpanHH b = a + TimeSpanHH.FromDays(1);
            var liste = new List<TimeSpanHH> { b, TimeSpanHH.Zero, a };
            // Sorting needs TimeSpanHH to order by duration: Zero, then 6:45, then 30:45.
            liste.Sort();
            Assert.Equal(new[] { TimeSpanHH.Zero, a, b }, liste);
            Assert.Equal("6:45", a.ToString());
            // b is 6:45 plus 24 hours, and HH_mm prints 30:45, so hours are not folded into days.
            Assert.Equal("30:45", b.ToString(TimeSpanHH.StringFormat.HH_mm));
            // 30:45 minus 24 hours is 6:45, which is 6×60+45 = 405 minutes.
            Assert.Equal(TimeSpanHH.FromMinutes(405), b - TimeSpanHH.FromHours(24));
            // == must accept null on either side without throwing.
            TimeSpanHH leer = null;
            Assert.True(leer == null);
            Assert.False(a == null);
        }

        /// <summary>
        /// The arguments are days, hours, minutes, seconds and milliseconds. In one case, 51 days
        /// and 10:05 gives 51×24+10 = 1234 hours, shown with a thousands dot. Minutes2 shows
        /// 1:30:30 as 90, without the seconds. Industrie_1_Nachkomma turns -1:30 into -1,5 hours.
        /// </summary>
        [Theory]
        [InlineData(0, 6, 45, 0, 0, TimeSpanHH.StringFormat.HH_mm, "06:45")]
        [InlineData(0, 6, 45, 0, 0, TimeSpanHH.StringFormat.H_mm, "6:45")]
        [InlineData(1, 6, 45, 30, 500, TimeSpanHH.StringFormat.HH_mm_ss_bbb, "30:45:30.500")]
        [InlineData(51, 10, 5, 0, 0, TimeSpanHH.StringFormat.H_mm_Gruppiert, "1.234:05")]
        [InlineData(0, 1, 30, 30, 0, TimeSpanHH.StringFormat.HH_mm_ss_Gruppiert, "01:30:30")]
        [InlineData(0, 1, 30, 30, 0, TimeSpanHH.StringFormat.Minutes2, "90")]
        [InlineData(0, 0, 0, 0, 0, TimeSpanHH.StringFormat.Minutes2, "0")]
        [InlineData(0, -1, -30, 0, 0, TimeSpanHH.StringFormat.Industrie_1_Nachkomma, "-1,5")]
        [InlineData(0, -1, -30, 0, 0, TimeSpanHH.StringFormat.H_mm, "-1:30")]
        public void TimeSpanHH_Formate(int tage, int std, int min, int sek, int ms, TimeSpanHH.StringFormat format, string erwartet)
        {
            Assert.Equal(erwartet, new TimeSpanHH(tage, std, min, sek, ms).ToString(format));
        }

        // Holiday or not in a Bundesland, and which.
        [Fact]
        public void Feiertage_ErkennenUndBenennen()
        {
            // The afternoon time does not stop the Fronleichnam match in Bayern. The same day in
            // Berlin is not a holiday.
            Feiertag f = Feiertage.GetFeiertag(new DateTime(2024, 5, 30, 14, 0, 0), (int)Feiertage.Bundesländer.Bayern);
            Assert.Equal(Feiertage.Namen.Fronleichnam, f.Value);
            Assert.Equal(Feiertage.Bundesländer.Bayern, f.BuLand);
            Assert.False(Feiertage.IsFeiertag(new DateTime(2024, 5, 30), (int)Feiertage.Bundesländer.Berlin));
            // With a list containing Gründonnerstag, the lookup for that day in Hessen reports
            // that name.
            Assert.Equal(Feiertage.Namen.Gründonnerstag, Feiertage.GetFeiertag(new DateTime(2025, 4, 17), (int)Feiertage.Bundesländer.Hessen,
                new List<Feiertage.Namen> { Feiertage.Namen.Gründonnerstag }).Value);
        }

        [Theory]
        [InlineData(2024, 12, 25, Feiertage.Bundesländer.Bayern, Feiertage.Namen.Christtag)]
        [InlineData(2024, 8, 15, Feiertage.Bundesländer.Saarland, Feiertage.Namen.MariäHimmelfahrt)]
        [InlineData(2024, 8, 15, Feiertage.Bundesländer.Niedersachsen, Feiertage.Namen._None)]
        [InlineData(2024, 11, 20, Feiertage.Bundesländer.Sachsen, Feiertage.Namen.BußUndBettag)]
        [InlineData(2024, 11, 20, Feiertage.Bundesländer.Bayern, Feiertage.Namen._None)]
        [InlineData(2024, 10, 3, Feiertage.Bundesländer.Hessen, Feiertage.Namen.TagDtEinheit)]
        [InlineData(2024, 10, 31, Feiertage.Bundesländer.Sachsen, Feiertage.Namen.Reformationstag)]
        [InlineData(2025, 6, 9, Feiertage.Bundesländer.Berlin, Feiertage.Namen.Pfingstmontag)]
        public void Feiertage_Kalender(int jahr, int monat, int tag, Feiertage.Bundesländer land, Feiertage.Namen erwartet)
        {
            Feiertag f = Feiertage.GetFeiertag(new DateTime(jahr, monat, tag), (int)land);
            // The ?. and ?? let a null result count as _None. The cases show state-dependent days,
            // for example MariäHimmelfahrt in Saarland but not in Niedersachsen, and BußUndBettag
            // in Sachsen but not in Bayern.
            Assert.Equal(erwartet, f?.Value ?? Feiertage.Namen._None);
        }

        // Conversions and extensions.
        [Fact]
        public void KonvertierungenUndErweiterungen()
        {
            Assert.Equal("4711", new ComboBoxItem("4711", 'x').ToString());
            Assert.Equal(2.5, ConvertHH.ToDouble(ConvertHH.ToString(2.5)));
            Assert.True(ConvertHH.ToBool(ConvertHH.ToString(true)));
            // This Sunday still lies in the last ISO week of the previous year, so the week number
            // is 53 and ToKWJahr gives 2020.
            Assert.Equal(53, new DateTime(2021, 1, 3).ToKW());
            Assert.Equal(2020, new DateTime(2021, 1, 3).ToKWJahr());
            Assert.Equal(new DateTime(2024, 6, 30), new DateTime(2024, 5, 10).GetQuartalEnde());
            // January to March counts as 2 even though fewer than two full months pass, so only
            // calendar months are compared.
            Assert.Equal(2, new DateTime(2024, 1, 15).GetAnzMonate(new DateTime(2024, 3, 10)));
            // The double 1.005 is stored slightly below 1.005, so Math.Round(1.005, 2) gives 1.0.
            // RoundK must still reach 1.01.
            Assert.Equal(1.01, 1.005.RoundK(2));
            Assert.Equal("HH:mm", TimeSpanHH.StringFormat.HH_mm.ToDisplayName());
            Assert.True(5.Between(1, 5));
            // 6:45:40 is rounded to the nearest minute, 6:46, and placed on the fixed day shown.
            Assert.Equal(new DateTime(2000, 1, 1, 6, 46, 0), new TimeSpanHH(6, 45, 40).NormalizeTime());
            string datei = TempDatei("sub/liste.txt");
            new List<string> { "a", "b" }.ToFile(datei);
            // The true argument appends, so the file ends as a, b, c.
            new List<string> { "c" }.ToFile(datei, true);
            Assert.Equal(new[] { "a", "b", "c" }, File.ReadAllLines(datei));
            using (var bmp = new Bitmap(20, 10))
            {
                bmp.SetResolution(96, 96);
                // Resize(0.5) halves 20×10 to 10×5.
                Assert.Equal(new Size(10, 5), bmp.Resize(0.5).Size);
                Assert.Equal(16, bmp.ToIcon().Get16x16().Width);
            }
        }

        // Settings kept in an XML profile file.
        [Fact]
        public void ProfileManager_XmlDatei()
        {
            string datei = TempDatei("profil.xml");
            // A second manager on the same path reads the values back, so SetValue writes to the
            // file right away.
            var pm = new ProfileManager(ProfileTypes.XMLFile, datei);
            var geaendert = new List<string>();
            pm.Changed += (s, e) => geaendert.Add(e.Entry);
            pm.SetValue("Fenster", "Breite", 800);
            // The Changing handler is attached after the first write and cancels only Gesperrt.
            // That entry is never stored and never raises Changed, so geaendert holds just Breite.
            pm.Changing += (s, e) => e.Cancel = e.Entry == "Gesperrt";
            pm.SetValue("Fenster", "Gesperrt", true);
            var neu = new ProfileManager(ProfileTypes.XMLFile, datei);
            Assert.Equal(800, neu.GetValue("Fenster", "Breite", 0));
            Assert.False(neu.HasEntry("Fenster", "Gesperrt"));
            // A missing entry yields the supplied default.
            Assert.Equal("x", neu.GetValue("Fenster", "Fehlt", "x"));
            Assert.Equal(new[] { "Breite" }, geaendert);
        }

        // Compress a file into a .gz.
        [Fact]
        public void GZip_DateiKomprimieren()
        {
            string datei = TempDatei("daten.txt");
            // File.WriteAllText does not create directories, so the GUID folder must exist first.
            Hl.EnsureFullPath(datei, true);
            File.WriteAllText(datei, "Hallo Welt");
            string fehler = "";
            // On failure the method returns false and puts a message into fehler through ref. On
            // success the output is a plain gzip stream that GZipStream can read.
            Assert.True(GZip.DateiKomprimieren(datei, datei + ".gz", ref fehler));
            using (var gz = new GZipStream(File.OpenRead(datei + ".gz"), CompressionMode.Decompress))
                Assert.Equal("Hallo Welt", new StreamReader(gz).ReadToEnd());
            Assert.False(GZip.DateiKomprimieren(datei + ".fehlt", datei + ".2.gz", ref fehler));
            Assert.NotEqual("", fehler);
        }

        // Context help for a control or form; Helpers.
        [Fact]
        public void HelpProvider_UndHelpers()
        {
            using (var form = new Form())
            {
                var box = new TextBox();
                form.Controls.Add(box);
                var hilfe = new HelpProvider { HelpNamespace = "hilfe.chm" };
                hilfe.SetHelpContextId(form, 42);
                // The id set on the form is found for its child text box, so lookup walks up the
                // parents. A button on no form has no id, and ShowHelpWindow returns false.
                Assert.Equal(42, hilfe.FindHelpContextId(box));
                Assert.True(hilfe.ShowHelpWindow(box));
                Assert.False(hilfe.ShowHelpWindow(new Button()));
            }
            // ISO week 1 holds the year's first Thursday, so in 2021, which starts on a Friday,
            // week 1 begins on Monday, 4 January.
            Assert.Equal(new DateTime(2021, 1, 4), Helpers.FirstDateOfWeekISO8601(2021, 1));
            // A path that does not exist returns false instead of throwing.
            Assert.False(Helpers.ShellExecute(IntPtr.Zero, "/gibt/es/nicht.txt", false));
        }

        [Theory]
        [InlineData(5, 1, Helpers.OSType.Win_XP)]
        [InlineData(5, 2, Helpers.OSType.Win_2003)]
        [InlineData(6, 1, Helpers.OSType.Win_7)]
        public void Helpers_OperatingSystem(int major, int minor, Helpers.OSType erwartet)
        {
            // The version is passed in, so the result never depends on the host: 5.1 maps to XP,
            // 5.2 to 2003 and 6.1 to 7.
            Assert.Equal(erwartet, Helpers.OperatingSystem(new OperatingSystem(PlatformID.Win32NT, new Version(major, minor))));
        }

        [Theory]
        [InlineData("max@beispiel.de", true)]
        [InlineData("kein@@adresse", false)]
        [InlineData("x@x.x", false)]
        public void Helpers_IsEmailValid(string mail, bool erwartet)
        {
            // A doubled @ fails, and so does a one-letter top-level domain such as x.x.
            Assert.Equal(erwartet, Helpers.IsEmailValid(mail));
        }

        // The symmetric wrapper round-trips within its instance; the licence hash stays refused.
        [Theory]
        [InlineData(SymmetricTypes.DES)]
        [InlineData(SymmetricTypes.TripleDES)]
        [InlineData(SymmetricTypes.Rijndael)]
        public void Cryptographie_VerschluesseltUndEntschluesselt(SymmetricTypes art)
        {
            var manager = new Manager { Algorithm = art };
            string geheim = manager.Encrypt("Grüße 123");
            Assert.NotEqual("Grüße 123", geheim);
            Assert.Equal("Grüße 123", manager.Decrypt(geheim));
            string fremd = null;
            // A fresh Manager with the same algorithm must throw or give other text, so ciphertext
            // only decrypts in the instance that made it. The umlauts also check that non-ASCII
            // text survives.
            var ex = Record.Exception(() => fremd = new Manager { Algorithm = art }.Decrypt(geheim));
            Assert.True(ex != null || fremd != "Grüße 123");
        }

        [Fact]
        public void Lizenz_BleibtVerweigert()
        {
            // Without a domain (and under Mono without AccountManagement) no system hash is made.
            string hash = null;
            var ex = Record.Exception(() => hash = Cryptographie.Application.CheckApplicationSystemHash(4711, null));
            Assert.True(ex != null || hash == "stimmt nicht");
        }
    }
}
