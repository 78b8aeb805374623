/*
 * Decides whether a date is a public holiday for a numeric region code and, if so, which one.
 * GetFeiertag computes that year's Easter Sunday with OstersonntagErmitteln and maps the code to a
 * country with GetLand. It then fills a local list with Feiertag entries in a fixed order:
 * holidays added for every code, country cases, Whitsun and Ascension, state-specific ones, and
 * finally those the caller forces by Namen value. Moving feasts are Easter offsets and the rest
 * are fixed calendar days. The first entry matching the date is returned; IsFeiertag only tests
 * that result for null, and the list is rebuilt on every call with no static state kept.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace BraraRio.Shared
{
    /// <summary>
    /// One holiday entry: enum value, display name, date and region; the constructors leave
    /// UserDefForced and EndJahr at their defaults.
    /// </summary>
    public class Feiertag
    {
        /// <summary>
        /// Country of the entry; GetFeiertag fills it with the GetLand result for the caller's
        /// region code.
        /// </summary>
        private Feiertage.Länder _land;
        /// <summary>
        /// For entries from GetFeiertag this holds the raw region code, so a non-German code such
        /// as 17 is stored here as a number with no Bundesländer name.
        /// </summary>
        private Feiertage.Bundesländer _buLand;
        private string _name;
        private Feiertage.Namen _value;
        /// <summary>
        /// Entries built by GetFeiertag carry a midnight date, which the final equality test in
        /// that method relies on.
        /// </summary>
        private DateTime _datum;
        /// <summary>
        /// Stays false unless set through UserDefForced; GetFeiertag does not set it, even for
        /// holidays the caller forces.
        /// </summary>
        private bool _userDefForced;
        private int _endJahr;

        /// <summary>
        /// Leaves Datum at DateTime.MinValue, Land at DE (0) and BuLand at 0, which is no named
        /// Bundesländer member.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Feiertag(Feiertage.Namen feiertag, string name)
        {
            _value = feiertag;
            _name = name;
        }

        /// <summary>
        /// Overload used by GetFeiertag's helpers, which pass the caller's region code as a plain
        /// int.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Feiertag(Feiertage.Namen feiertag, string name, DateTime datum, Feiertage.Länder land, int buland)
        {
            _value = feiertag;
            _name = name;
            _datum = datum;
            _land = land;
            // The int is cast without a range check, so values outside 1 to 16 are kept as
            // undefined enum members.
            _buLand = (Feiertage.Bundesländer)buland;
        }

        /// <summary>
        /// Typed overload; buland is stored as given, with no check that it fits land.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Feiertag(Feiertage.Namen feiertag, string name, DateTime datum, Feiertage.Länder land, Feiertage.Bundesländer buland)
        {
            _value = feiertag;
            _name = name;
            _datum = datum;
            _land = land;
            _buLand = buland;
        }
        
        public Feiertage.Länder Land
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _land; [MethodImpl(MethodImplOptions.NoInlining)] set => _land = value;
        }

        public Feiertage.Bundesländer BuLand
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _buLand; [MethodImpl(MethodImplOptions.NoInlining)] set => _buLand = value;
        }

        public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _name; [MethodImpl(MethodImplOptions.NoInlining)] set => _name = value;
        }

        public Feiertage.Namen Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _value; [MethodImpl(MethodImplOptions.NoInlining)] set => _value = value;
        }

        public DateTime Datum
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _datum; [MethodImpl(MethodImplOptions.NoInlining)] set => _datum = value;
        }

        public bool UserDefForced
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _userDefForced; [MethodImpl(MethodImplOptions.NoInlining)] set => _userDefForced = value;
        }

        public int EndJahr
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get => _endJahr; [MethodImpl(MethodImplOptions.NoInlining)] set => _endJahr = value;
        }

        /// <summary>
        /// With the two-argument constructor Datum is DateTime.MinValue, so the text ends in
        /// "01.01.01".
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Two-digit year, e.g. "Neujahr: 01.01.24".
            return $"{_name}: {_datum:dd.MM.yy}";
        }
    }

    /// <summary>
    /// Only the static methods and nested enums carry behaviour; the public constructor creates an
    /// object with no fields.
    /// </summary>
    public class Feiertage
    {
        /// <summary>
        /// Values 1 to 16 are the ones GetLand maps to DE; callers pass these numbers as int.
        /// </summary>
        public enum Bundesländer
        {
            /// <summary>
            /// Numbering starts at 1, leaving 0 free so that region code 0 reaches GetLand's
            /// fall-through and means DE.
            /// </summary>
            BadenWürttemberg = 1,
            Bayern = 2,
            Berlin = 3,
            Brandenburg = 4,
            Bremen = 5,
            Hamburg = 6,
            Hessen = 7,
            MecklenburgVorpommern = 8,
            Niedersachsen = 9,
            NordrheinWestfalen = 10,
            RheinlandPfalz = 11,
            Saarland = 12,
            Sachsen = 13,
            SachsenAnhalt = 14,
            SchleswigHolstein = 15,
            /// <summary>
            /// Highest state number; GetLand's case list 1 to 16 must be widened along with any new
            /// state.
            /// </summary>
            Thüringen = 16
            ,

        }

        /// <summary>
        /// Used as bundesland codes too: GetLand casts any int outside 1 to 16 directly to this
        /// enum, so DE (0) and the numbers above 16 overlap these values.
        /// </summary>
        public enum Länder
        {
            /// <summary>
            /// Zero is the enum default, so a Feiertag made with the two-argument constructor
            /// reports DE.
            /// </summary>
            DE = 0,
            CH = 1,
            AT = 2,
            GB = 3,
            BE = 4,
            EU = 5,
            ES = 6,
            FR = 7,
            DK = 8,
            SE = 9,
            NO = 10,
            FI = 11,
            UN = 12,
            PL = 13,
            TU = 14,
            NL = 15,
            LU = 16,
            EE = 17,
            CZ = 18,
            LI = 19,
            RO = 20,
            IT = 21,
            IN = 22,
            AE = 23,
            RU = 24,
            USA = 25,
            /// <summary>
            /// Highest country number; codes 17 to 26 passed through GetLand land on EE to SO here,
            /// and larger codes become unnamed values.
            /// </summary>
            SO = 26,
        }

        /// <summary>
        /// Entries from Allerheiligen upward have fixed numbers, so stored values stay stable when
        /// names are added; the three leading entries are skipped when forced holidays are
        /// processed.
        /// </summary>
        public enum Namen
        {
            /// <summary>
            /// Value 0, the default of any unset Namen field.
            /// </summary>
            _None,
            _UserDefFeiertag,
            _UserDefDauerFeiertag,
            /// <summary>
            /// Jumping to 10 leaves 3 to 9 without names.
            /// </summary>
            Allerheiligen = 10,
            Auffahrt = 11,
            Berchtoldstag = 12,
            Bundesfeier = 13,
            BußUndBettag = 14,
            ChristiHimmelfahrt = 15,
            Christtag = 16,
            Fronleichnam = 17,
            Gedenktag1918 = 18,
            GedenktagFürMagisterJanHus_1415 = 19,
            Gründonnerstag = 20,
            Heiligabend = 21,
            HeiligeDreiKönige = 22,
            Johannistag_Sommersonnenwende = 23,
            Josefstag = 24,
            Karfreitag = 25,
            Maifeiertag = 26,
            MariäEmpfängnis = 27,
            MariäGeburt = 28,
            MariäHimmelfahrt = 29,
            MariäLichtmess = 30,
            Nationalfeiertag = 31,
            NationalfeiertagLuxemburg = 32,
            Neujahr = 33,
            Ostermontag = 34,
            Pfingstmontag = 35,
            Reformationstag = 36,
            Siegestag_JahrestagDerSchlachtVonVõnnu = 37,
            Staatsfeiertag = 38,
            Stephanitag = 39,
            Stephanstag = 40,
            TagDerArbeit_1_Mai = 41,
            TagDerSlawenapostelKyrillUndMethod = 42,
            TagDerTschechischenStaatlichkeit = 43,
            TagDerVerfassung = 44,
            TagDerWiederherstellungDerUnabhängigkeit = 45,
            TagDesKampfesFürFreiheitUndDemokratie = 46,
            TagDesSieges = 47,
            TagDtEinheit = 48,
            Unabhängigkeitstag = 49,
            Weihnachtstag_1 = 50,
            Weihnachtstag_2 = 51,
            Weihnachten = 52,
            Königstag = 53,
            Befreiungstag = 54,
            Ostersonntag = 55,
            Pfingstsonntag = 56,
            FrauentagInternationaler = 57,
            Weltkindertag = 58,
            Mittsommer = 59,
            TagDerBefreiung = 60,
            TagNachNeujahr = 61,
            TagNachChristiHimmelfahrt = 62,
            BelgischerNationalfeiertag = 63,
            TagDerRepublik = 64,
            Waffenstillstand = 65,
            /// <summary>
            /// Implicitly 66; no case in GetFeiertag's forced-holiday switch handles it, so passing
            /// it adds nothing.
            /// </summary>
            zLetzter
        }

        /// <summary>
        /// True when GetFeiertag finds any entry whose date equals the day of datum.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool IsFeiertag(DateTime datum, int bundesland, List<Namen> userDefForced = null)
        {
            // Pays the full cost of building the candidate list on each call, the same as
            // GetFeiertag.
            return GetFeiertag(datum, bundesland, userDefForced) != null;
        }

        /// <summary>
        /// Builds the full candidate list for the year of datum and returns the first whose date
        /// matches exactly, so the order of the _Add calls decides which name wins on a shared day.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Feiertag GetFeiertag(DateTime datum, int bundesland, List<Namen> userDefForced = null)
        {
            // Time part is dropped; every candidate must sit at midnight to be found by the
            // equality at the end.
            DateTime d = new DateTime(datum.Date.Ticks);
            // Offsets apply to the Easter of datum's own year, so for any date the list holds only
            // that calendar year's holidays.
            DateTime ostern = OstersonntagErmitteln(d.Year);

            // Code 0 casts to DE and gets the DE entries but none of the state ones; codes 17 to
            // 26 match no country or state case below.
            var land = (Länder)GetLand(bundesland);

            // One tuple per display name, so a holiday with three names gets three entries on the
            // same date; only Item2 is read at the end, and the first name of each list is the one
            // returned.
            List<Tuple<string, Feiertag>> al = new List<Tuple<string, Feiertag>>();
            // Local function capturing al, ostern, land and bundesland, so every entry gets the
            // caller's region code and the mapped country.
            void _Add(Namen value, List<string> dname, int delta)
            {
                foreach (var xname in dname)
                {
                    // _Add dates are Easter Sunday plus delta days: -2 Good Friday, 1 Easter
                    // Monday, 39 Ascension, 49 and 50 Whitsun, 60 Corpus Christi.
                    al.Add(Tuple.Create(xname, new Feiertag(value, xname, ostern.AddDays(delta), (Länder)land, bundesland)));
                }
            }

            // Same as _Add but for a fixed calendar date built from d.Year.
            void _Add2(Namen value, List<string> dname, DateTime dat)
            {
                foreach (var xname in dname)
                {
                    al.Add(Tuple.Create(xname, new Feiertag(value, xname, dat, (Länder)land, bundesland)));
                }
            }

            // Added first, so on 1 January the name is "Neujahr" even when
            // TagDerWiederherstellungDerUnabhängigkeit is forced for the same day.
            _Add2(Namen.Neujahr, new List<string>() { "Neujahr" }, new DateTime(d.Year, 1, 1));
            // For Easter on 31 March 2024, delta -2 gives 29 March 2024.
            _Add(Namen.Karfreitag, new List<string>() { "Karfreitag" }, -2);
            _Add(Namen.Ostermontag, new List<string>() { "Ostermontag" }, 1);
            // Delta 0 is Easter Sunday itself; the returned name is the short "Ostersonn.".
            _Add(Namen.Ostersonntag, new List<string>() { "Ostersonn." }, 0);
            // The first name wins, so 1 May returns "Tag der Arbeit", also when Staatsfeiertag or
            // TagDerArbeit_1_Mai is forced.
            _Add2(Namen.Maifeiertag, new List<string>() { "Tag der Arbeit","Erster Mai" , "Maifeiertag" }, new DateTime(d.Year, 5, 1));

            // Added for every code, so forced Weihnachtstag_1 or Weihnachten on 25 December never
            // supply the name; likewise 26 December stays "2. Weihnachtstag" over forced
            // Stephanitag, Stephanstag or Weihnachtstag_2.
            _Add2(Namen.Christtag, new List<string>() { "1. Weihnachtstag" }, new DateTime(d.Year, 12, 25));
            _Add2(Namen.Stephanstag, new List<string>() { "2. Weihnachtstag" }, new DateTime(d.Year, 12, 26));

            // Only AT, CH and DE add entries here; any other country falls through with nothing
            // added.
            switch (land)
            {
                case Länder.AT:
                    // Two names for 24 June; "Johannistag" is the one returned.
                    _Add2(Namen.Johannistag_Sommersonnenwende, new List<string> { "Johannistag", "Sommersonnenwende" }, new DateTime(d.Year, 6, 24));
                    // 26 October; a forced Nationalfeiertag later adds a second entry on the same
                    // day that is never returned.
                    _Add2(Namen.Nationalfeiertag, new List<string>() { "Nationalfeiertag" }, new DateTime(d.Year, 10, 26));
                    break;

                case Länder.CH:
                    _Add2(Namen.Nationalfeiertag, new List<string>() { "Nationalfeiertag" }, new DateTime(d.Year, 8, 1));
                    break;

                case Länder.DE:
                    // Added for every code that maps to DE, before any state-specific entry.
                    _Add2(Namen.Heiligabend, new List<string>() { "Heiligabend" }, new DateTime(d.Year, 12, 24));
                    // 3 October; a forced TagDtEinheit for a DE code then only adds an entry that
                    // is never returned.
                    _Add2(Namen.TagDtEinheit, new List<string>() { "Tag d. Dt. Einheit" }, new DateTime(d.Year, 10, 3));
                    break;
            }

            // Whit Monday is Easter plus 50 days; for Easter on 31 March 2024 this gives 20 May
            // 2024.
            _Add(Namen.Pfingstmontag, new List<string>() { "Pfingstmontag" }, 50);
            // Delta 49 gives 19 May 2024; three names, with "Pfingsonn." returned.
            _Add(Namen.Pfingstsonntag, new List<string>() { "Pfingsonn.", "Pfingstsonntag", "Sonntag" }, 49);
            // Delta 39 gives 9 May 2024 for Easter on 31 March; added for every code, so a forced
            // ChristiHimmelfahrt on the same day still returns "Auffahrt".
            _Add(Namen.Auffahrt, new List<string>() { "Auffahrt", "Christi Himmelfahrt" }, 39);

            // Buß- und Bettag: the Wednesday before 23 November, a public holiday in Sachsen only.
            DateTime bußtag = new DateTime(d.Year, 11, 22).AddDays(-(((int)new DateTime(d.Year, 11, 22).DayOfWeek - (int)DayOfWeek.Wednesday + 7) % 7));
            // bußtag is computed before this test because the forced BußUndBettag case reuses it;
            // for 2024, 22 November is a Friday, (5 - 3 + 7) % 7 = 2, giving 20 November, and when
            // 22 November is itself a Wednesday the offset is 0.
            if (bundesland == (int)Bundesländer.Sachsen)
            {
                _Add2(Namen.BußUndBettag, new List<string>() { "Buß- und Bettag", "Bußtag und Bettag" }, bußtag);
            }

            // Entries for the same date added by several switches do not conflict, since only the
            // first match is returned.
            switch (bundesland)
            {
                // Berlin and MecklenburgVorpommern share this case by falling through the empty
                // label.
                case (int)Bundesländer.Berlin:
                case (int)Bundesländer.MecklenburgVorpommern:
                    _Add2(Namen.FrauentagInternationaler, new List<string>() { "Frauentag" }, new DateTime(d.Year, 03, 08));
                    break;

                // 20 September, added for Thüringen only.
                case (int)Bundesländer.Thüringen:
                    _Add2(Namen.Weltkindertag, new List<string>() { "Weltkindertag" }, new DateTime(d.Year, 9, 20));
                    break;

                // Bayern and BadenWürttemberg get "Dreikönig" here and "Heiligen drei Königen"
                // again in the next switch; the earlier entry wins, so those two states return
                // "Dreikönig" while SachsenAnhalt returns "Heiligen drei Königen".
                case (int)Bundesländer.Bayern:
                case (int)Bundesländer.BadenWürttemberg:
                    _Add2(Namen.HeiligeDreiKönige, new List<string>() { "Dreikönig" }, new DateTime(d.Year, 01, 06));
                    break;
            }

            switch (bundesland)
            {
                //Heilige 3 Könige
                case (int)Bundesländer.BadenWürttemberg:
                case (int)Bundesländer.Bayern:
                case (int)Bundesländer.SachsenAnhalt:
                    _Add2(Namen.HeiligeDreiKönige, new List<string>() { "Heiligen drei Königen" }, new DateTime(d.Year, 1, 6));
                    break;
            }
            switch (bundesland)
            {
                //Fronleichnam
                case (int)Bundesländer.BadenWürttemberg:
                case (int)Bundesländer.Bayern:
                case (int)Bundesländer.Hessen:
                case (int)Bundesländer.NordrheinWestfalen:
                case (int)Bundesländer.RheinlandPfalz:
                case (int)Bundesländer.Saarland:
                    // Delta 60 falls on a Thursday, since 60 % 7 = 4 days after a Sunday; for 2024
                    // this gives 30 May.
                    _Add(Namen.Fronleichnam, new List<string>() { "Fronleichnam", "Prozessionsfest" }, 60);
                    break;
            }
            switch (bundesland)
            {
                //Mariä Himmelfahrt
                case (int)Bundesländer.Bayern:
                case (int)Bundesländer.Saarland:
                    // Fixed 15 August for Bayern and Saarland.
                    _Add2(Namen.MariäHimmelfahrt, new List<string>() { "Mariä Himmelfahrt" }, new DateTime(d.Year, 8, 15));
                    break;
            }
            switch (bundesland)
            {
                //Reformationstag
                case (int)Bundesländer.Brandenburg:
                case (int)Bundesländer.Bremen:
                case (int)Bundesländer.Hamburg:
                case (int)Bundesländer.MecklenburgVorpommern:
                case (int)Bundesländer.Niedersachsen:
                case (int)Bundesländer.Sachsen:
                case (int)Bundesländer.SachsenAnhalt:
                case (int)Bundesländer.SchleswigHolstein:
                case (int)Bundesländer.Thüringen:
                    // Fixed 31 October for the nine listed states.
                    _Add2(Namen.Reformationstag, new List<string>() { "Reformationstag" }, new DateTime(d.Year, 10, 31));
                    break;
            }
            switch (bundesland)
            {
                //Allerheiligen
                case (int)Bundesländer.BadenWürttemberg:
                case (int)Bundesländer.Bayern:
                case (int)Bundesländer.NordrheinWestfalen:
                case (int)Bundesländer.RheinlandPfalz:
                case (int)Bundesländer.Saarland:
                    // Fixed 1 November for five states; forcing Allerheiligen below adds it for
                    // any other code.
                    _Add2(Namen.Allerheiligen, new List<string>() { "Allerheiligen" }, new DateTime(d.Year, 11, 1));
                    break;
            }

            // Extra holidays requested by the caller are added after the regional ones, so they
            // only supply the name when no earlier entry shares the day.
            foreach (var xxn in userDefForced ?? new List<Namen>())
            {
                // Values without a case, such as zLetzter or an undefined number, add nothing;
                // repeated values add repeated entries, which do no harm since only the first
                // match is returned.
                switch (xxn)
                {
                    case Namen._None:
                    case Namen._UserDefFeiertag:
                    case Namen._UserDefDauerFeiertag:
                        continue;

                    case Namen.Allerheiligen:
                        _Add2(Namen.Allerheiligen, new List<string>() { "Allerheiligen" }, new DateTime(d.Year, 11, 1));
                        break;

                    case Namen.Auffahrt:
                        _Add(Namen.Auffahrt, new List<string>() { "Auffahrt", "Christi Himmelfahrt" }, 39);
                        break;

                    // 2 January, the same date as TagNachNeujahr, so when both are forced the one
                    // listed first by the caller wins.
                    case Namen.Berchtoldstag:
                        _Add2(Namen.Berchtoldstag, new List<string>() { "Berchtoldstag" }, new DateTime(d.Year, 1, 2));
                        break;

                    case Namen.Bundesfeier:
                        // 1 August; for CH the country entry on the same day is added earlier and
                        // wins.
                        _Add2(Namen.Bundesfeier, new List<string>() { "Bundesfeier" }, new DateTime(d.Year, 08, 01));
                        break;

                    case Namen.BußUndBettag:
                        // Limited to codes that map to DE; for Sachsen an entry on that day
                        // already exists, so this second one is never returned.
                        if (land == Länder.DE)
                        {
                            _Add2(Namen.BußUndBettag, new List<string>() { "Buß- und Bettag" }, bußtag);
                        }
                        break;

                    case Namen.ChristiHimmelfahrt:
                        _Add(Namen.ChristiHimmelfahrt, new List<string>() { "ChristiHimmelfahrt" }, 39);
                        break;

                    case Namen.Christtag:
                        _Add2(Namen.Christtag, new List<string>() { "1. Weihnachtstag" }, new DateTime(d.Year, 12, 25));
                        break;

                    case Namen.Fronleichnam:
                        _Add(Namen.Fronleichnam, new List<string>() { "Fronleichnam" }, 60);
                        break;

                    // Fixed 15 April, independent of Easter.
                    case Namen.Gedenktag1918:
                        _Add2(Namen.Gedenktag1918, new List<string>() { "Gedenktag" }, new DateTime(d.Year, 4, 15));
                        break;

                    case Namen.Gründonnerstag:
                        // Delta -3 gives 28 March 2024.
                        _Add(Namen.Gründonnerstag, new List<string>() { "Gründonnerstag" }, -3);
                        break;

                    case Namen.Heiligabend:
                        _Add2(Namen.Heiligabend, new List<string>() { "Heiligabend" }, new DateTime(d.Year, 12, 24));
                        break;

                    case Namen.HeiligeDreiKönige:
                        _Add2(Namen.HeiligeDreiKönige, new List<string>() { "Heiligen drei Königen" }, new DateTime(d.Year, 1, 6));
                        break;

                    case Namen.Johannistag_Sommersonnenwende:
                        _Add2(Namen.Johannistag_Sommersonnenwende, new List<string>() { "Johannistag", "Sommersonnenwende" }, new DateTime(d.Year, 6, 24));
                        break;

                    case Namen.Josefstag:
                        _Add2(Namen.Josefstag, new List<string>() { "Josefstag" }, new DateTime(d.Year, 3, 19));
                        break;

                    case Namen.Karfreitag:
                        _Add(Namen.Karfreitag, new List<string>() { "Karfreitag" }, -2);
                        break;

                    case Namen.Maifeiertag:
                        _Add2(Namen.Maifeiertag, new List<string>() { "Tag der Arbeit","Erster Mai" , "Maifeiertag" }, new DateTime(d.Year, 5, 1));
                        break;

                    case Namen.MariäEmpfängnis:
                        _Add2(Namen.MariäEmpfängnis, new List<string>() { "Mariä Empfängnis" }, new DateTime(d.Year, 12, 8));
                        break;

                    case Namen.MariäGeburt:
                        _Add2(Namen.MariäGeburt, new List<string>() { "Mariä Geburt" }, new DateTime(d.Year, 9, 8));
                        break;

                    case Namen.MariäHimmelfahrt:
                        _Add2(Namen.MariäHimmelfahrt, new List<string>() { "Mariä Himmelfahrt" }, new DateTime(d.Year, 8, 15));
                        break;

                    case Namen.MariäLichtmess:
                        _Add2(Namen.MariäLichtmess, new List<string>() { "Mariä Lichtmess" }, new DateTime(d.Year, 2, 2));
                        break;

                    case Namen.Nationalfeiertag:
                        // Uses 26 October whatever the country, unlike the CH country entry on 1
                        // August.
                        _Add2(Namen.Nationalfeiertag, new List<string>() { "Nationalfeiertag" }, new DateTime(d.Year, 10, 26));
                        break;

                    case Namen.NationalfeiertagLuxemburg:
                        // Shares 23 June with Siegestag_JahrestagDerSchlachtVonVõnnu; with both
                        // forced, the caller's list order decides the name.
                        _Add2(Namen.NationalfeiertagLuxemburg, new List<string>() { "Nationalfeiertag" }, new DateTime(d.Year, 6, 23));
                        break;

                    case Namen.Neujahr:
                        _Add2(Namen.Neujahr, new List<string>() { "Neujahr" }, new DateTime(d.Year, 1, 1));
                        break;

                    case Namen.Ostermontag:
                        _Add(Namen.Ostermontag, new List<string>() { "Ostermontag" }, 1);
                        break;

                    case Namen.Pfingstmontag:
                        _Add(Namen.Pfingstmontag, new List<string>() { "Pfingstmontag" }, 50);
                        break;

                    case Namen.Reformationstag:
                        _Add2(Namen.Reformationstag, new List<string>() { "Reformationstag" }, new DateTime(d.Year, 10, 31));
                        break;

                    case Namen.Siegestag_JahrestagDerSchlachtVonVõnnu:
                        _Add2(Namen.Siegestag_JahrestagDerSchlachtVonVõnnu, new List<string>() { "Siegestag", "Jahrestag" }, new DateTime(d.Year, 6, 23));
                        break;

                    case Namen.Staatsfeiertag:
                        _Add2(Namen.Staatsfeiertag, new List<string>() { "Staatsfeiertag" }, new DateTime(d.Year, 5, 1));
                        break;

                    case Namen.Stephanitag:
                        _Add2(Namen.Stephanitag, new List<string>() { "Stephanitag" }, new DateTime(d.Year, 12, 26));
                        break;

                    case Namen.Stephanstag:
                        _Add2(Namen.Stephanstag, new List<string>() { "Stephanstag" }, new DateTime(d.Year, 12, 26));
                        break;

                    case Namen.TagDerArbeit_1_Mai:
                        _Add2(Namen.TagDerArbeit_1_Mai, new List<string>() { "Tag der Arbeit" }, new DateTime(d.Year, 5, 1));
                        break;

                    case Namen.TagDerSlawenapostelKyrillUndMethod:
                        _Add2(Namen.TagDerSlawenapostelKyrillUndMethod, new List<string>() { "Tag der Slawenapostel Kyrill und Method" }, new DateTime(d.Year, 7, 5));
                        break;

                    case Namen.TagDerTschechischenStaatlichkeit:
                        _Add2(Namen.TagDerTschechischenStaatlichkeit, new List<string>() { "Tag der tschechischen Staatlichkeit" }, new DateTime(d.Year, 9, 28));
                        break;

                    case Namen.TagDerVerfassung:
                        // Fixed 15 September.
                        _Add2(Namen.TagDerVerfassung, new List<string>() { "Tag der Verfassung" }, new DateTime(d.Year, 9, 15));
                        break;

                    case Namen.TagDerWiederherstellungDerUnabhängigkeit:
                        _Add2(Namen.TagDerWiederherstellungDerUnabhängigkeit, new List<string>() { "Tag der Wiederherstellung der Unabhängi" }, new DateTime(d.Year, 1, 1));
                        break;

                    case Namen.TagDesKampfesFürFreiheitUndDemokratie:
                        _Add2(Namen.TagDesKampfesFürFreiheitUndDemokratie, new List<string>() { "Tag des Kampfes für Freiheit und Demokratie" }, new DateTime(d.Year, 11, 17));
                        break;

                    case Namen.TagDesSieges:
                        _Add2(Namen.TagDesSieges, new List<string>() { "Tag des Sieges" }, new DateTime(d.Year, 5, 9));
                        break;

                    case Namen.TagDtEinheit:
                        _Add2(Namen.TagDtEinheit, new List<string>() { "Tag d. Dt. Einheit" }, new DateTime(d.Year, 10, 3));
                        break;

                    case Namen.Unabhängigkeitstag:
                        _Add2(Namen.Unabhängigkeitstag, new List<string>() { "Unabhängigkeitstag" }, new DateTime(d.Year, 5, 6));
                        break;

                    case Namen.Weihnachtstag_1:
                        _Add2(Namen.Weihnachtstag_1, new List<string>() { "1. Weihnachtstag" }, new DateTime(d.Year, 12, 25));
                        break;

                    case Namen.Weihnachtstag_2:
                        _Add2(Namen.Weihnachtstag_2, new List<string>() { "2. Weihnachtstag" }, new DateTime(d.Year, 12, 26));
                        break;

                    case Namen.Weihnachten:
                        _Add2(Namen.Weihnachten, new List<string>() { "Weihnachten", "Erster Weihnachtsfeiertag" }, new DateTime(d.Year, 12, 25));
                        break;

                    case Namen.Königstag:
                        _Add2(Namen.Königstag, new List<string>() { "Königstag" }, new DateTime(d.Year, 4, 27));
                        break;

                    case Namen.Befreiungstag:
                        _Add2(Namen.Befreiungstag, new List<string>() { "Befreiungstag" }, new DateTime(d.Year, 5, 5));
                        break;

                    case Namen.Ostersonntag:
                        _Add(Namen.Ostersonntag, new List<string>() { "Ostersonn." }, 0);
                        break;

                    case Namen.Pfingstsonntag:
                        _Add(Namen.Pfingstsonntag, new List<string>() { "Pfingsonn.", "Pfingstsonntag", "Sonntag" }, 49);
                        break;

                    case Namen.FrauentagInternationaler:
                        _Add2(Namen.FrauentagInternationaler, new List<string>() { "Frauentag" }, new DateTime(d.Year, 3, 8));
                        break;

                    case Namen.Weltkindertag:
                        _Add2(Namen.Weltkindertag, new List<string>() { "Weltkindertag" }, new DateTime(d.Year, 9, 20));
                        break;

                    // For 2024, 20 June is a Thursday: (6 - 4 + 7) % 7 = 2, so the date is 22 June
                    // 2024; when 20 June is a Saturday the offset is 0.
                    case Namen.Mittsommer:
                        // Midsummer Day: the Saturday between 20 and 26 June.
                        _Add2(Namen.Mittsommer, new List<string>() { "Mittsommer" }, new DateTime(d.Year, 6, 20).AddDays((DayOfWeek.Saturday - new DateTime(d.Year, 6, 20).DayOfWeek + 7) % 7));
                        break;

                    case Namen.TagDerBefreiung:
                        _Add2(Namen.TagDerBefreiung, new List<string>() { "Tag der Befreiung" }, new DateTime(d.Year, 05, 08));
                        break;

                    case Namen.TagNachNeujahr:
                        _Add2(Namen.TagNachNeujahr, new List<string>() { "Tag nach Neujahr" }, new DateTime(d.Year, 01, 02));
                        break;

                    case Namen.TagNachChristiHimmelfahrt:
                        // Delta 40 is the Friday after Ascension, 10 May 2024.
                        _Add(Namen.TagNachChristiHimmelfahrt, new List<string>() { "Tag nach Christi Himmelfahrt" }, 40);
                        break;

                    case Namen.BelgischerNationalfeiertag:
                        _Add2(Namen.BelgischerNationalfeiertag, new List<string>() { "Belgischer Nationalfeiertag" }, new DateTime(d.Year, 07, 21));
                        break;

                    case Namen.TagDerRepublik:
                        _Add2(Namen.TagDerRepublik, new List<string>() { "Tag der Republik" }, new DateTime(d.Year, 07, 10));
                        break;

                    case Namen.Waffenstillstand:
                        // Fixed 11 November.
                        _Add2(Namen.Waffenstillstand, new List<string>() { "Waffenstillstand" }, new DateTime(d.Year, 11, 11));
                        break;
                }
            }

            // Exact DateTime equality, ticks included; every entry sits at midnight.
            return al.FirstOrDefault(i => i.Item2.Datum == d)?.Item2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Länder GetLand(int bundesland)
        {
            // Numbers 1 to 16 are German states and mean DE; any other value is treated as a
            // Länder number itself.
            switch (bundesland)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                case 5:
                case 6:
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                case 14:
                case 15:
                case 16:
                    return Länder.DE;
            }
            // For example 17 gives EE and 0 gives DE; negative values or values above 26 are cast
            // unchanged into unnamed Länder values.
            return (Länder)bundesland;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Feiertage()
        { }

        /// <summary>
        /// errechne das Datum des Ostersonntags in einem beliebigen Jahr
        /// wird benötigt zum errechnen von Feiertagen wie Karfreitag und Ostermontag
        /// </summary>
        /// <param name="jahr"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static DateTime OstersonntagErmitteln(int jahr)
        {
            // Gaussian-style Easter formula for the Gregorian calendar; f / 31 is the month and f
            // % 31 + 1 the day, e.g. 2024 gives 31 March.
            int a = jahr % 19;
            // Century number, e.g. 20 for 2024.
            int b = jahr / 100;
            // Year within the century, e.g. 24 for 2024.
            int c = jahr % 100;
            // For 2024: a = 10, b = 20, c = 24; (b + 8) / 25 = 1 and (20 - 1 + 1) / 3 = 6, so d =
            // (190 + 20 - 5 - 6 + 15) % 30 = 214 % 30 = 4.
            int d = (19 * a + b - b / 4 - ((b - (b + 8) / 25 + 1) / 3) + 15) % 30;
            // Weekday offset; for 2024, e = (32 + 0 + 12 - 4 - 0) % 7 = 40 % 7 = 5.
            int e = (32 + 2 * (b % 4) + 2 * (c / 4) - d - (c % 4)) % 7;
            // The 451 term subtracts 7 only for large combinations of a, d and e; for 2024 (10 +
            // 44 + 110) / 451 = 0, so f = 4 + 5 + 114 = 123.
            int f = d + e - 7 * ((a + 11 * d + 22 * e) / 451) + 114;
            // 114 is 3 * 31 + 21, so f = 114 alone would mean monat 3 and tag 22; for 2024, f =
            // 123 gives monat 3 and tag 123 % 31 + 1 = 31.
            int monat = f / 31;
            int tag = (f % 31) + 1;

            // In the shown caller jahr comes from a DateTime year, so it stays within DateTime's
            // range.
            return new DateTime(jahr, monat, tag);
        }

    }

}
