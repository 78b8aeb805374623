using System;
using System.Data.Common;
using System.Drawing;
using System.Drawing.Printing;

using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;

using BraraRio.Res;

namespace BraraRio.Browser
{
    /// <summary>
    /// Print settings for one grid view. Per-view values live in instance fields. Defaults and
    /// black-and-white colours are static, so they are shared by every instance in the process.
    /// </summary>
    public class PrintView
    {
        /// <summary>
        /// The view these settings belong to. It is set through the internal constructor, which
        /// ties an instance to a View.
        /// </summary>
        private View _gridView;

        /// <summary>
        /// Starts false on every new instance, so nothing counts as loaded until something sets it.
        /// </summary>
        private bool _existLoadedData = false;

        // Allgemein
        private static bool _initialized = false;

        // Default Werte
        private static string _printerName_default = "";
        /// <summary>
        /// These defaults are static and shared by all instances, unlike the per-view values below.
        /// </summary>
        private static PaperKind _paperKind_default = PaperKind.A4;
        private static bool _landscape_default = false;
        /// <summary>
        /// The default margins are int but the instance margins are double. The int converts to
        /// double implicitly, so 0 becomes 0.0.
        /// </summary>
        private static int _marginLeft_default = 0;
        private static int _marginTop_default = 0;
        private static int _marginRight_default = 0;
        private static int _marginBottom_default = 0;

        private bool _fitToSize;
        private PageLayouts _pageLayout;
        private PaperKind _paperKind;
        private string _printerName;
        private bool _alwaysPersist;
        /// <summary>
        /// Margins are double, so fractional values can be kept without rounding.
        /// </summary>
        private double _marginLeft;
        private double _marginTop;
        private double _marginRight;
        private double _marginBottom;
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
        /// These black-and-white colours are static, so one set serves every PrintView. Changing it
        /// through any instance changes it for all.
        /// </summary>
        private static Color _headlineForeColorBW;
        private static Color _headlineBackColorBW;
        private static Color _alternateForeColorBW;
        private static Color _alternateBackColorBW;
        private static Color _alternateForeColor2BW;
        private static Color _alternateBackColor2BW;
        private static Color _sumForeColorBW;
        private static Color _sumBackColorBW;

        private PrintTableBorders _tableBorders;
        private string _alternativeÜberschrift;
        private string _bemerkung;
        private string _bemerkungFont;
        private Color _bemerkungFarbe;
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
        /// The values are powers of two, so they can be combined bitwise. For example, ErsteSeite |
        /// LetzteSeite gives 3, and each part can still be tested separately. The type has no Flags
        /// attribute, so ToString on a combination yields the number rather than the names.
        /// </summary>
        public enum ElementDruckArten
        {
            /// <summary>
            /// Zero means no bit is set, so testing any flag against it is false.
            /// </summary>
            none = 0,
            ErsteSeite = 1,
            LetzteSeite = 2,
            AlsAnlage = 4
        }

        #region // Constructors and basic methods

        public PrintView() { }

        /// <summary>
        /// Internal, so only this assembly can bind a PrintView to a View. The public parameterless
        /// constructor leaves that link unset.
        /// </summary>
        internal PrintView(View gridView) { }

        /// <summary>
        /// Takes the UltraGrid directly, so it works on a live grid rather than on stored settings.
        /// </summary>
        internal void GenerateDefault(UltraGrid grid) { }

        /// <summary>
        /// Takes the browser through IDataGrid, so any implementation of that interface can be
        /// passed.
        /// </summary>
        public PageLayouts GetAutomaticPageOrientation(IDataGrid browser) { return default(PageLayouts); }

        #endregion

        #region // Base Properties

        internal bool ExistLoadedData
        {
            get { return true; }
            set { }
        }

        public bool FitToSize
        {
            get { return true; }
            set { }
        }

        public PageLayouts PageLayout
        {
            get { return default(PageLayouts); }
            set { }
        }

        public PaperKind PaperKind
        {
            get { return default(PaperKind); }
            set { }
        }

        public string PrinterName
        {
            get { return null; }
            set { }
        }

        public bool AlwaysPersist
        {
            get { return true; }
            set { }
        }
        public double MarginLeft
        {
            get { return 0; }
            set { }
        }

        public double MarginTop
        {
            get { return 0; }
            set { }
        }

        public double MarginRight
        {
            get { return 0; }
            set { }
        }

        public double MarginBottom
        {
            get { return 0; }
            set { }
        }
        public int ResizeFaktor
        {
            get { return 0; }
            set { }
        }
        #endregion

        #region // Farben

        public Color HeadlineForeColor
        {
            get { return default(Color); }
            set { }
        }

        public Color HeadlineBackColor
        {
            get { return default(Color); }
            set { }
        }

        public Color AlternateForeColor
        {
            get { return default(Color); }
            set { }
        }

        public Color AlternateBackColor
        {
            get { return default(Color); }
            set { }
        }

        public Color AlternateForeColor2
        {
            get { return default(Color); }
            set { }
        }

        public Color AlternateBackColor2
        {
            get { return default(Color); }
            set { }
        }

        public Color SumForeColor
        {
            get { return default(Color); }
            set { }
        }

        public Color SumBackColor
        {
            get { return default(Color); }
            set { }
        }

        /// <summary>
        /// This is static, so assigning it affects every PrintView, not just the current one.
        /// </summary>
        public static Color HeadlineForeColorBW
        {
            get { return default(Color); }
            set { }
        }

        public static Color HeadlineBackColorBW
        {
            get { return default(Color); }
            set { }
        }

        public static Color AlternateForeColorBW
        {
            get { return default(Color); }
            set { }
        }

        public static Color AlternateBackColorBW
        {
            get { return default(Color); }
            set { }
        }

        public static Color AlternateForeColor2BW
        {
            get { return default(Color); }
            set { }
        }

        public static Color AlternateBackColor2BW
        {
            get { return default(Color); }
            set { }
        }

        public static Color SumForeColorBW
        {
            get { return default(Color); }
            set { }
        }

        public static Color SumBackColorBW
        {
            get { return default(Color); }
            set { }
        }
        #endregion

        public PrintTableBorders TableBorders
        {
            get { return default(PrintTableBorders); }
            set { }
        }

        public string AlternativeÜberschrift
        {
            get { return null; }
            set { }
        }

        public string Bemerkung
        {
            get { return null; }
            set { }
        }

        public string BemerkungFont
        {
            get { return null; }
            set { }
        }

        public Color BemerkungFarbe
        {
            get { return default(Color); }
            set { }
        }

        public ElementDruckArten BemerkungDrucken
        {
            get { return default(ElementDruckArten); }
            set { }
        }

        public ElementDruckArten FilterDrucken
        {
            get { return default(ElementDruckArten); }
            set { }
        }

        public string GroupPrintFieldname
        {
            get { return null; }
            set { }
        }

        public bool GroupPrintFieldIgnore
        {
            get { return true; }
            set { }
        }

        public bool GroupPrintTableHeader
        {
            get { return true; }
            set { }
        }

        public bool GroupPrintSutotals
        {
            get { return true; }
            set { }
        }

        public string GroupPrintHeaderText
        {
            get { return null; }
            set { }
        }

        public string GroupPrintHeaderFont
        {
            get { return null; }
            set { }
        }

        public Color GroupPrintHeaderFgColor
        {
            get { return default(Color); }
            set { }
        }

        public Color GroupPrintHeaderBgColor
        {
            get { return default(Color); }
            set { }
        }

        public string GroupPrintFooterText
        {
            get { return null; }
            set { }
        }

        public string GroupPrintFooterFont
        {
            get { return null; }
            set { }
        }

        public Color GroupPrintFooterFgColor
        {
            get { return default(Color); }
            set { }
        }

        public Color GroupPrintFooterBgColor
        {
            get { return default(Color); }
            set { }
        }

        public bool GroupPrintPageBreak
        {
            get { return true; }
            set { }
        }

        public bool GroupPrintTotal
        {
            get { return true; }
            set { }
        }

        public bool GroupPrintTotalAtNewPage
        {
            get { return true; }
            set { }
        }

        #region // Hilfsfunktionen

        /// <summary>
        /// Lädt Daten aus einem XML-String in das PrintView
        /// </summary>
        protected internal virtual void XMLLoad(string xml) { }

        /// <summary>
        /// Gibt Daten aus dem PrintView als XML-String zurück
        /// </summary>
        protected internal virtual string XMLSave() { return null; }

        /// <summary>
        /// Erzeugt eine Kopie des PrintViews
        /// </summary>
        internal PrintView Copy(View parentView) { return null; }

        /// <summary>
        /// Receives the settings to merge as a parameter, so the current instance is the one that
        /// ends up holding the merged values.
        /// </summary>
        internal void Merge(PrintView original) { }

        /// <summary>
        /// Internal and parameterless. It acts only on this instance's state.
        /// </summary>
        internal void Reset() { }

        /// <summary>
        /// Private, so it can only be reached from inside this class.
        /// </summary>
        private void ResetPrinter() { }


        /// <summary>
        /// Private helper for the printer part of the defaults.
        /// </summary>
        private void InitDefaultPrinterSettings() { }

        /// <summary>
        /// Internal and parameterless. It covers every colour set that belongs to this instance.
        /// </summary>
        internal void ResetAllColorSets() { }

        #endregion
    }
}
