/*
 * Holds the print settings of one grid view and turns them into a PrintDocument that draws the
 * visible rows of an IDataGrid page by page. Every instance starts from Reset, which reads the
 * default printer once per process into static defaults and then sets colours, scaling and
 * first-page options. GetPageSettings maps printer, paper, orientation and margins onto a
 * PageSettings, and SetPageSettings copies a page-setup result back. CreateDocument builds on
 * GetPageSettings and keeps the row position in a closure shared by its print handlers. XMLSave,
 * XMLLoad and Merge move all public read-write instance properties by reflection, so a new
 * property of that kind is saved, loaded and copied without further code.
 */
using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using BraraRio.Res;

namespace BraraRio.Browser
{
    public class PrintView
    {
        /// <summary>
        /// View this print setup belongs to. It is read only as the last fallback for the printed
        /// title and stays null when the parameterless constructor is used.
        /// </summary>
        private View _gridView;

        /// <summary>
        /// Set by SetPageSettings and XMLLoad, carried over by Merge and cleared by Reset. It marks
        /// settings that came from outside rather than from defaults.
        /// </summary>
        private bool _existLoadedData = false;

        // Allgemein
        private static bool _initialized = false;

        // Default Werte
        private static string _printerName_default = "";
        /// <summary>
        /// Static and shared by all instances. InitDefaultPrinterSettings overwrites them once from
        /// the default printer; A4 and portrait remain only when no valid printer is found.
        /// </summary>
        private static PaperKind _paperKind_default = PaperKind.A4;
        private static bool _landscape_default = false;
        private static int _marginLeft_default = 0;
        private static int _marginTop_default = 0;
        private static int _marginRight_default = 0;
        private static int _marginBottom_default = 0;

        private bool _fitToSize;
        private PageLayouts _pageLayout;
        private PaperKind _paperKind;
        private string _printerName;
        private bool _alwaysPersist;
        private double _marginLeft;
        private double _marginTop;
        private double _marginRight;
        private double _marginBottom;
        /// <summary>
        /// Scale in percent, used by CreateDocument only when FitToSize is false: 100 prints
        /// columns at grid width, 80 at four fifths.
        /// </summary>
        private int _resizeFaktor;
        private Color _headlineForeColor;
        private Color _headlineBackColor;
        private Color _alternateForeColor;
        private Color _alternateBackColor;
        private Color _alternateForeColor2;
        private Color _alternateBackColor2;
        private Color _sumForeColor;
        private Color _sumBackColor;
        /// <summary>
        /// The BW colours are static, so every instance shares them. Einstellungen takes only
        /// instance properties, so these colours are not saved, loaded or copied, and
        /// ResetAllColorSets does not touch them.
        /// </summary>
        private static Color _headlineForeColorBW;
        private static Color _headlineBackColorBW;
        private static Color _alternateForeColorBW;
        private static Color _alternateBackColorBW;
        private static Color _alternateForeColor2BW;
        private static Color _alternateBackColor2BW;
        private static Color _sumForeColorBW;
        private static Color _sumBackColorBW;

        /// <summary>
        /// CreateDocument tells only None apart from every other value; any other value draws a
        /// grey frame around each cell.
        /// </summary>
        private PrintTableBorders _tableBorders;
        private string _alternativeÜberschrift;
        private string _bemerkung;
        private string _bemerkungFont;
        private Color _bemerkungFarbe;
        /// <summary>
        /// Combination of ElementDruckArten bits. CreateDocument prints the remark and the filter
        /// only when the ErsteSeite bit is set.
        /// </summary>
        private ElementDruckArten _bemerkungDrucken;
        private ElementDruckArten _filterDrucken;
        private string _groupPrintFieldname;
        private bool _groupPrintFieldIgnore;
        private bool _groupPrintTableHeader;
        private bool _groupPrintSutotals;
        private string _groupPrintHeaderText;
        private string _groupPrintHeaderFont;
        private Color _groupPrintHeaderFgColor;
        private Color _groupPrintHeaderBgColor;
        private string _groupPrintFooterText;
        private string _groupPrintFooterFont;
        private Color _groupPrintFooterFgColor;
        private Color _groupPrintFooterBgColor;
        private bool _groupPrintPageBreak;
        private bool _groupPrintTotal;
        private bool _groupPrintTotalAtNewPage;

        /// <summary>
        /// The values are distinct bits, so they combine and are tested with &amp;. XMLSave writes
        /// an enum through ToString, which gives the name for single values and the number for
        /// combinations such as 3. Enum.Parse in XMLLoad accepts both forms.
        /// </summary>
        public enum ElementDruckArten
        {
            none = 0,
            ErsteSeite = 1,
            LetzteSeite = 2,
            AlsAnlage = 4
        }

        #region // Constructors and basic methods

        /// <summary>
        /// Reset runs here, so even an instance created by reflection or by Copy starts with
        /// printer defaults and the standard colours.
        /// </summary>
        public PrintView() { this.Reset(); }

        /// <summary>
        /// Chains to the parameterless constructor, so Reset has run before the view is stored.
        /// </summary>
        internal PrintView(View gridView) : this() { _gridView = gridView; }

        internal void GenerateDefault(UltraGrid grid) { }

        public PageLayouts GetAutomaticPageOrientation(IDataGrid browser)
        {
            // Querformat, wenn die sichtbaren Spalten breiter sind als eine Hochformatseite (A4, Hundertstel Zoll) ohne Ränder.
            int breite = browser.GridColumns.GetVisibleColumns.Sum(c => c.Width);
            // Example: with the default margins of 50 each the limit is 727. Visible columns
            // summing to 800 give Landscape, and 700 give Portrait. ResizeFaktor and FitToSize are
            // not considered.
            return breite > 827 - MarginLeft - MarginRight ? PageLayouts.Landscape : PageLayouts.Portrait;
        }

        /// <summary>Die Seiteneinstellungen für Druck und Vorschau: Drucker, Papier, Ausrichtung, Ränder.</summary>
        internal PageSettings GetPageSettings(IDataGrid browser)
        {
            // Starts from the system default printer; only the values set below change it.
            PageSettings page = new PageSettings();
            // An empty or null name keeps the default printer.
            if (!string.IsNullOrEmpty(PrinterName))
                page.PrinterSettings.PrinterName = PrinterName;
            // The paper is looked up by kind among the sizes the printer offers. If none matches,
            // the printer's default paper stays. If several match, the last one wins. The lookup
            // is skipped for an invalid printer and for Custom.
            if (page.PrinterSettings.IsValid && PaperKind != PaperKind.Custom)
                foreach (PaperSize size in page.PrinterSettings.PaperSizes)
                    if (size.Kind == PaperKind)
                        page.PaperSize = size;
            // Automatic is resolved on every call against the grid's current visible columns, so
            // the same settings can print portrait for one listing and landscape for another.
            page.Landscape = (PageLayout == PageLayouts.Automatic ? GetAutomaticPageOrientation(browser) : PageLayout) == PageLayouts.Landscape;
            // The Margins constructor takes left, right, top, bottom in hundredths of an inch; the
            // doubles are truncated, so 50.9 becomes 50.
            page.Margins = new Margins((int)MarginLeft, (int)MarginRight, (int)MarginTop, (int)MarginBottom);
            return page;
        }

        /// <summary>Übernimmt Drucker, Papier, Ausrichtung und Ränder aus dem Seite-einrichten-Dialog.</summary>
        internal void SetPageSettings(PageSettings page, bool alwaysPersist)
        {
            // Ohne gültigen Drucker (keiner installiert) hat die Seite keine Werte: die Einstellungen bleiben, wie sie sind.
            if (!page.PrinterSettings.IsValid)
                return;
            PrinterName = page.PrinterSettings.PrinterName;
            // Without a paper size the previous PaperKind is kept.
            if (page.PaperSize != null)
                PaperKind = page.PaperSize.Kind;
            // The dialog knows only portrait and landscape, so an Automatic layout becomes fixed
            // to whatever the dialog showed.
            PageLayout = page.Landscape ? PageLayouts.Landscape : PageLayouts.Portrait;
            MarginLeft = page.Margins.Left;
            MarginRight = page.Margins.Right;
            MarginTop = page.Margins.Top;
            MarginBottom = page.Margins.Bottom;
            AlwaysPersist = alwaysPersist;
            _existLoadedData = true;
        }

        /// <summary>
        /// Das Dokument für Druck und Vorschau: Überschrift (AlternativeÜberschrift oder Listentitel), Bemerkung und
        /// Filter auf der ersten Seite wie eingestellt, die Kopfzeile in den Überschriftsfarben und die sichtbaren Zeilen
        /// im Wechsel der beiden Zeilenfarben, Spaltenbreiten auf die Seite eingepasst (FitToSize) oder mit ResizeFaktor.
        /// </summary>
        internal PrintDocument CreateDocument(IDataGrid browser)
        {
            PrintDocument document = new PrintDocument();
            document.DefaultPageSettings = this.GetPageSettings(browser);
            // Columns are read once here; every page uses this same array and its widths.
            GridColumn[] columns = browser.GridColumns.GetVisibleColumns;
            GridRowCollection rows = browser.VisibleRows;
            // Index of the next row to print. The closure shares it between BeginPrint and
            // PrintPage and carries it from page to page.
            int next = 0;
            // Resetting at BeginPrint lets the same document print again, for example preview and
            // then printer, starting with the title and row 0.
            document.BeginPrint += (s, e) => next = 0;
            document.PrintPage += (s, e) =>
            {
                // Both fonts are created and disposed for each page.
                using (Font font = new Font(FontFamily.GenericSansSerif, 8f))
                using (Font titleFont = new Font(FontFamily.GenericSansSerif, 12f, FontStyle.Bold))
                {
                    Graphics g = e.Graphics;
                    // Row height is the font height plus 4 units of padding. Drawing starts at the
                    // top-left corner of the margin bounds.
                    float x0 = e.MarginBounds.Left, y = e.MarginBounds.Top, h = font.GetHeight(g) + 4;
                    // FitToSize shrinks columns to the printable width but never enlarges them.
                    // With a width of 650 and columns summing to 1300 the scale is 0.5; with a sum
                    // of 400 it is 1. Max(1, …) avoids dividing by zero when no column is visible.
                    float scale = FitToSize ? Math.Min(1f, e.MarginBounds.Width / (float)Math.Max(1, columns.Sum(c => c.Width))) : ResizeFaktor / 100f;
                    // next is 0 only before any row has printed, so the title, remark and filter
                    // appear on the first page only.
                    if (next == 0)
                    {
                        // Title order: a non-empty AlternativeÜberschrift, else ListTitle when it
                        // is not null (an empty ListTitle still wins), else the view caption, else
                        // an empty string.
                        g.DrawString(!string.IsNullOrEmpty(AlternativeÜberschrift) ? AlternativeÜberschrift : browser.ListTitle ?? (_gridView == null ? "" : _gridView.Caption), titleFont, Brushes.Black, x0, y);
                        y += titleFont.GetHeight(g) + 4;
                        // A remark without its own colour (Color.Empty) prints in black.
                        if ((BemerkungDrucken & ElementDruckArten.ErsteSeite) != 0 && !string.IsNullOrEmpty(Bemerkung))
                            using (Brush b = new SolidBrush(BemerkungFarbe.IsEmpty ? Color.Black : BemerkungFarbe))
                            { g.DrawString(Bemerkung, font, b, x0, y); y += h; }
                        if ((FilterDrucken & ElementDruckArten.ErsteSeite) != 0 && browser.GetFilterText().Length > 0)
                        { g.DrawString("Filter: " + browser.GetFilterText(), font, Brushes.Black, x0, y); y += h; }
                    }
                    // Draws one row across all columns at the current y. Each cell is filled,
                    // optionally framed, and its text is cut with an ellipsis instead of wrapping.
                    // Afterwards y moves down one row height.
                    Action<Color, Color, Func<GridColumn, string>> zeile = (fore, back, text) =>
                    {
                        float x = x0;
                        using (Brush bb = new SolidBrush(back)) using (Brush fb = new SolidBrush(fore))
                            foreach (GridColumn c in columns)
                            {
                                RectangleF r = new RectangleF(x, y, c.Width * scale, h);
                                g.FillRectangle(bb, r);
                                if (TableBorders != PrintTableBorders.None)
                                    g.DrawRectangle(Pens.Gray, r.X, r.Y, r.Width, r.Height);
                                g.DrawString(text(c), font, fb, r, new StringFormat { Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap });
                                x += r.Width;
                            }
                        y += h;
                    };
                    // The caption row is drawn on every page before the data rows.
                    zeile(HeadlineForeColor, HeadlineBackColor, c => c.Caption);
                    // A row is drawn only if it fits completely above the bottom margin. The loop
                    // leaves next at the first row that did not fit, so the next page continues
                    // there.
                    for (; next < rows.Count && y + h <= e.MarginBounds.Bottom; next++)
                    {
                        GridRow row = rows[next];
                        // Colours follow the overall row index: rows 0, 2, 4 use the first pair
                        // and odd rows the second, so the alternation continues across pages.
                        zeile(next % 2 == 0 ? AlternateForeColor : AlternateForeColor2, next % 2 == 0 ? AlternateBackColor : AlternateBackColor2, c => row.GetCellText(c));
                    }
                    // Another page is requested while rows remain after this one.
                    e.HasMorePages = next < rows.Count;
                }
            };
            return document;
        }

        #endregion

        #region // Base Properties

        /// <summary>
        /// Internal and therefore outside Einstellungen, so XMLSave does not write it; Merge copies
        /// the field directly.
        /// </summary>
        internal bool ExistLoadedData
        {
            get { return _existLoadedData; }
            set { _existLoadedData = value; }
        }

        public bool FitToSize
        {
            get { return _fitToSize; }
            set { _fitToSize = value; }
        }

        public PageLayouts PageLayout
        {
            get { return _pageLayout; }
            set { _pageLayout = value; }
        }

        public PaperKind PaperKind
        {
            get { return _paperKind; }
            set { _paperKind = value; }
        }

        public string PrinterName
        {
            get { return _printerName; }
            set { _printerName = value; }
        }

        public bool AlwaysPersist
        {
            get { return _alwaysPersist; }
            set { _alwaysPersist = value; }
        }
        /// <summary>
        /// Margins are in hundredths of an inch, the unit GetPageSettings passes to Margins.
        /// </summary>
        public double MarginLeft
        {
            get { return _marginLeft; }
            set { _marginLeft = value; }
        }

        public double MarginTop
        {
            get { return _marginTop; }
            set { _marginTop = value; }
        }

        public double MarginRight
        {
            get { return _marginRight; }
            set { _marginRight = value; }
        }

        public double MarginBottom
        {
            get { return _marginBottom; }
            set { _marginBottom = value; }
        }
        public int ResizeFaktor
        {
            get { return _resizeFaktor; }
            set { _resizeFaktor = value; }
        }
        #endregion

        #region // Farben

        public Color HeadlineForeColor
        {
            get { return _headlineForeColor; }
            set { _headlineForeColor = value; }
        }

        public Color HeadlineBackColor
        {
            get { return _headlineBackColor; }
            set { _headlineBackColor = value; }
        }

        public Color AlternateForeColor
        {
            get { return _alternateForeColor; }
            set { _alternateForeColor = value; }
        }

        public Color AlternateBackColor
        {
            get { return _alternateBackColor; }
            set { _alternateBackColor = value; }
        }

        public Color AlternateForeColor2
        {
            get { return _alternateForeColor2; }
            set { _alternateForeColor2 = value; }
        }

        public Color AlternateBackColor2
        {
            get { return _alternateBackColor2; }
            set { _alternateBackColor2 = value; }
        }

        public Color SumForeColor
        {
            get { return _sumForeColor; }
            set { _sumForeColor = value; }
        }

        public Color SumBackColor
        {
            get { return _sumBackColor; }
            set { _sumBackColor = value; }
        }

        public static Color HeadlineForeColorBW
        {
            get { return _headlineForeColorBW; }
            set { _headlineForeColorBW = value; }
        }

        public static Color HeadlineBackColorBW
        {
            get { return _headlineBackColorBW; }
            set { _headlineBackColorBW = value; }
        }

        public static Color AlternateForeColorBW
        {
            get { return _alternateForeColorBW; }
            set { _alternateForeColorBW = value; }
        }

        public static Color AlternateBackColorBW
        {
            get { return _alternateBackColorBW; }
            set { _alternateBackColorBW = value; }
        }

        public static Color AlternateForeColor2BW
        {
            get { return _alternateForeColor2BW; }
            set { _alternateForeColor2BW = value; }
        }

        public static Color AlternateBackColor2BW
        {
            get { return _alternateBackColor2BW; }
            set { _alternateBackColor2BW = value; }
        }

        public static Color SumForeColorBW
        {
            get { return _sumForeColorBW; }
            set { _sumForeColorBW = value; }
        }

        public static Color SumBackColorBW
        {
            get { return _sumBackColorBW; }
            set { _sumBackColorBW = value; }
        }
        #endregion

        public PrintTableBorders TableBorders
        {
            get { return _tableBorders; }
            set { _tableBorders = value; }
        }

        public string AlternativeÜberschrift
        {
            get { return _alternativeÜberschrift; }
            set { _alternativeÜberschrift = value; }
        }

        public string Bemerkung
        {
            get { return _bemerkung; }
            set { _bemerkung = value; }
        }

        public string BemerkungFont
        {
            get { return _bemerkungFont; }
            set { _bemerkungFont = value; }
        }

        public Color BemerkungFarbe
        {
            get { return _bemerkungFarbe; }
            set { _bemerkungFarbe = value; }
        }

        public ElementDruckArten BemerkungDrucken
        {
            get { return _bemerkungDrucken; }
            set { _bemerkungDrucken = value; }
        }

        public ElementDruckArten FilterDrucken
        {
            get { return _filterDrucken; }
            set { _filterDrucken = value; }
        }

        public string GroupPrintFieldname
        {
            get { return _groupPrintFieldname; }
            set { _groupPrintFieldname = value; }
        }

        public bool GroupPrintFieldIgnore
        {
            get { return _groupPrintFieldIgnore; }
            set { _groupPrintFieldIgnore = value; }
        }

        public bool GroupPrintTableHeader
        {
            get { return _groupPrintTableHeader; }
            set { _groupPrintTableHeader = value; }
        }

        public bool GroupPrintSutotals
        {
            get { return _groupPrintSutotals; }
            set { _groupPrintSutotals = value; }
        }

        public string GroupPrintHeaderText
        {
            get { return _groupPrintHeaderText; }
            set { _groupPrintHeaderText = value; }
        }

        public string GroupPrintHeaderFont
        {
            get { return _groupPrintHeaderFont; }
            set { _groupPrintHeaderFont = value; }
        }

        public Color GroupPrintHeaderFgColor
        {
            get { return _groupPrintHeaderFgColor; }
            set { _groupPrintHeaderFgColor = value; }
        }

        public Color GroupPrintHeaderBgColor
        {
            get { return _groupPrintHeaderBgColor; }
            set { _groupPrintHeaderBgColor = value; }
        }

        public string GroupPrintFooterText
        {
            get { return _groupPrintFooterText; }
            set { _groupPrintFooterText = value; }
        }

        public string GroupPrintFooterFont
        {
            get { return _groupPrintFooterFont; }
            set { _groupPrintFooterFont = value; }
        }

        public Color GroupPrintFooterFgColor
        {
            get { return _groupPrintFooterFgColor; }
            set { _groupPrintFooterFgColor = value; }
        }

        public Color GroupPrintFooterBgColor
        {
            get { return _groupPrintFooterBgColor; }
            set { _groupPrintFooterBgColor = value; }
        }

        public bool GroupPrintPageBreak
        {
            get { return _groupPrintPageBreak; }
            set { _groupPrintPageBreak = value; }
        }

        public bool GroupPrintTotal
        {
            get { return _groupPrintTotal; }
            set { _groupPrintTotal = value; }
        }

        public bool GroupPrintTotalAtNewPage
        {
            get { return _groupPrintTotalAtNewPage; }
            set { _groupPrintTotalAtNewPage = value; }
        }

        #region // Hilfsfunktionen

        /// <summary>
        /// Lädt Daten aus einem XML-String in das PrintView
        /// </summary>
        protected internal virtual void XMLLoad(string xml)
        {
            // Parse throws on malformed XML before any property has changed.
            XElement element = XElement.Parse(xml);
            // Elements are matched by property name, so their order does not matter. A property
            // without an element keeps its current value.
            foreach (PropertyInfo p in Einstellungen)
            {
                XElement e = element.Element(p.Name);
                if (e == null)
                    continue;
                Type t = p.PropertyType;
                // A Color comes from the ARGB integer XMLSave wrote, an enum by name or number,
                // and every other type through ChangeType with the invariant culture. If a value
                // fails to convert, the exception leaves the properties handled before it already
                // set.
                p.SetValue(this, t == typeof(Color) ? Color.FromArgb(int.Parse(e.Value)) : t.IsEnum ? Enum.Parse(t, e.Value)
                    : Convert.ChangeType(e.Value, t, CultureInfo.InvariantCulture), null);
            }
            _existLoadedData = true;
        }

        /// <summary>Die Einstellungen je Ansicht: die öffentlichen Eigenschaften dieser Instanz mit Lesen und Schreiben.</summary>
        private static PropertyInfo[] Einstellungen
        {
            // Reflection runs on every access. Only public instance properties with both getter
            // and setter count, so the static BW colours and the internal ExistLoadedData are left
            // out.
            get { return typeof(PrintView).GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.CanWrite).ToArray(); }
        }

        /// <summary>
        /// Gibt Daten aus dem PrintView als XML-String zurück
        /// </summary>
        protected internal virtual string XMLSave()
        {
            // XMLLoad reads only the child elements, so the root name is not checked there.
            XElement element = new XElement("printView");
            foreach (PropertyInfo p in Einstellungen)
            {
                object value = p.GetValue(this, null);
                // A Color is written as its ARGB integer, for example -1 for opaque white. A
                // double is written with the invariant culture, 12.5 and not 12,5. Other values
                // use the default XElement text, and a null string becomes an empty element that
                // loads back as "".
                element.Add(new XElement(p.Name, value is Color ? ((Color)value).ToArgb() : value is double ? ((double)value).ToString(CultureInfo.InvariantCulture) : value));
            }
            return element.ToString();
        }

        /// <summary>
        /// Erzeugt eine Kopie des PrintViews
        /// </summary>
        internal PrintView Copy(View parentView)
        {
            // The new instance first receives the defaults from Reset; Merge then overwrites every
            // setting and the loaded flag.
            PrintView copy = new PrintView(parentView);
            copy.Merge(this);
            return copy;
        }

        internal void Merge(PrintView original)
        {
            // Plain assignment per property. Colors and enums are value types, and strings cannot
            // change, so the copy and the source do not affect each other afterwards.
            foreach (PropertyInfo p in Einstellungen)
                p.SetValue(this, p.GetValue(original, null), null);
            _existLoadedData = original._existLoadedData;
        }

        /// <summary>
        /// Fields not set here, such as the group-print options, BemerkungFont, BemerkungFarbe and
        /// AlwaysPersist, keep their current values; on a new instance those are the type defaults.
        /// </summary>
        internal void Reset()
        {
            // Standardwerte: Drucker und Papier des Standarddruckers, Standardfarben, eingepasst, ohne Bemerkung.
            this.ResetPrinter();
            this.ResetAllColorSets();
            _fitToSize = true;
            _resizeFaktor = 100;
            _tableBorders = PrintTableBorders.All;
            _alternativeÜberschrift = "";
            _bemerkung = "";
            _bemerkungDrucken = ElementDruckArten.none;
            _filterDrucken = ElementDruckArten.ErsteSeite;
            _existLoadedData = false;
        }

        private void ResetPrinter()
        {
            // The static defaults must be filled before they are copied below.
            this.InitDefaultPrinterSettings();
            _printerName = _printerName_default;
            _paperKind = _paperKind_default;
            // A printer whose default is landscape gives Landscape; otherwise the layout is
            // Automatic, not Portrait.
            _pageLayout = _landscape_default ? PageLayouts.Landscape : PageLayouts.Automatic;
            _marginLeft = _marginLeft_default;
            _marginTop = _marginTop_default;
            _marginRight = _marginRight_default;
            _marginBottom = _marginBottom_default;
        }


        private void InitDefaultPrinterSettings()
        {
            // Einmal je Prozess: Drucker, Papier und Ausrichtung des Standarddruckers (wenn es einen gibt), Ränder 1/2 Zoll.
            if (_initialized)
                return;
            // The flag is set before the printer is queried, so later instances never query again.
            _initialized = true;
            PrinterSettings printer = new PrinterSettings();
            if (printer.IsValid)
            {
                _printerName_default = printer.PrinterName;
                _paperKind_default = printer.DefaultPageSettings.PaperSize.Kind;
                _landscape_default = printer.DefaultPageSettings.Landscape;
            }
            // 50 hundredths is half an inch. These margins apply even when no valid printer
            // exists.
            _marginLeft_default = _marginTop_default = _marginRight_default = _marginBottom_default = 50;
        }

        /// <summary>
        /// Resets only the instance colours; the shared BW colours stay as they are.
        /// </summary>
        internal void ResetAllColorSets()
        {
            _headlineForeColor = Color.Black;
            _headlineBackColor = Color.LightGray;
            _alternateForeColor = Color.Black;
            _alternateBackColor = Color.White;
            _alternateForeColor2 = Color.Black;
            _alternateBackColor2 = Color.WhiteSmoke;
            _sumForeColor = Color.Black;
            _sumBackColor = Color.Gainsboro;
        }

        #endregion
    }
}
