/*
 * Holds the state of a Windows Forms dialog derived from FormBase: two public events, private
 * fields for the view being edited, its selected column and that column's field name, two
 * data-handler references, a grid, a hashtable, three flags and the many controls the form hosts.
 * The controls include tab pages, text boxes, combo boxes, check boxes, colour pickers, separators
 * and data grids. Several control types exist both in Windows Forms and in the BraraRio libraries,
 * so the type names are qualified. A nested enum at the end gives four border sides power-of-two
 * values that can be combined.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Resources;
using System.Windows.Forms;

using BraraRio.Shared;
using BraraRio.CtrlLib;
using BraraRio.ApplicationBasics;
using BraraRio.ApplicationBasics.Layout;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
	//************************************************
	// Klasse ViewForm 
	//************************************************
	internal class ViewForm : FormBase
	{
		#region ###### Events und EventHandler

		/// <summary>
		/// Public on an internal class, so in practice only handlers from this assembly can attach.
		/// While nothing is attached the event field is null, so raising it needs a null check
		/// first.
		/// </summary>
		public event ViewChangedHandler ViewChanged;

		public event HelpRequestEventHandler HelpRequested;

		#endregion

		private View _browserView;			// die Sicht, die bearbeitet wird
		private Column _currentColumn;		// die aktuell selektierte Spalte
		private BorderControl _borderCtl;

		/// <summary>
		/// Both handlers are typed as the shared base class, so each may hold any derived handler,
		/// or be null until assigned.
		/// </summary>
		private ViewDataHandlerBase _viewHandler1;
		private ViewDataHandlerBase _viewHandler2;

		private DataGrid _grid;

		private string _currentColumnFieldName; // der Spaltenname der aktuell selektierten Spalte

		/// <summary>
		/// An untyped Hashtable stores keys and values as object, so every read needs a cast. An
		/// indexer lookup for a key that is not present returns null rather than throwing, and
		/// assigning to an existing key replaces its value.
		/// </summary>
		private Hashtable _colPlaceHolders;
		private string _listTitle;

		/// <summary>
		/// Like the two flags below, this starts as false and stays false until code sets it.
		/// </summary>
		private bool _noPrinting;

		private bool _initialization;

		private bool _editMode;

		private IContainer components;
		/// <summary>
		/// Fully qualified because BraraRio.CtrlLib also declares a Panel type, used by other
		/// fields here. With both namespaces imported, the short name Panel would be ambiguous.
		/// </summary>
		private System.Windows.Forms.Panel panel;
		private TabControl tabControl;
		private BraraRio.CtrlLib.Textbox txtName;
		private BraraRio.CtrlLib.Label dataType;
		private ErrorExtender extError;
		private ButtonExtender extButton;
		private TabPage tabOptions;
		private TabPage tabColors;
		private TabPage tabColumns;
		private ColorPickerSmall clpBackground;
		private BraraRio.CtrlLib.Label lblSpaltenname;
		private ColorPickerSmall clpForeground;
		/// <summary>
		/// Qualified for the same reason as the panel above: BraraRio.CtrlLib declares its own
		/// Button, used by butFormat, butUp and butDown.
		/// </summary>
		private System.Windows.Forms.Button butHelp;
		private System.Windows.Forms.Panel panelButton;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private BraraRio.CtrlLib.Label lblFormatierung;
		private BraraRio.CtrlLib.Label lblBeschreibung;
		private BraraRio.CtrlLib.Label lblBeschriftung;
		private BraraRio.CtrlLib.Label lblHTrackFore;
		private BraraRio.CtrlLib.Label lblHTrackBack;
		private BraraRio.CtrlLib.Label lblSumBack;
		private BraraRio.CtrlLib.Label lblRowBack;
		private BraraRio.CtrlLib.Label lblAltFore;
		private BraraRio.CtrlLib.Label lblAltBack;
		private BraraRio.CtrlLib.Label lblPrintAltFore;
		private BraraRio.CtrlLib.Label lblPrintAltBack;
		/// <summary>
		/// Textbox differs in case from the Windows Forms TextBox, so the short name resolves to
		/// the BraraRio.CtrlLib type without qualification.
		/// </summary>
		private Textbox txtCaption;
		private Textbox txtDescription;
		private Textbox txtFormatierung;
		private BraraRio.CtrlLib.Label lblAlignment;
		private Combobox cboAlign;
		private Checkbox chkWordWrap;
		private Checkbox chkShowSummary;
		private BraraRio.CtrlLib.Button butFormat;
		private Separator sepSummary;
		private ColorPickerSmall clpSumBackNormal;
		private BraraRio.CtrlLib.Button butDown;
		private BraraRio.CtrlLib.Button butUp;
		private Separator sepHottrack;
		private Checkbox chkUseHottrack;
		private ColorPickerSmall clpHTrackCellFore;
		private ColorPickerSmall clpHTrackCellBack;
		private ColorPickerSmall clpSumValueBack;
		private TabPage tpgPrint;
		private ColorPickerSmall clpPrintAltForeColor;
		private ColorPickerSmall clpPrintAltBackColor;
		private DataGrid gridColumns;
		private BraraRio.CtrlLib.Label lblValue;
		private Checkbox chkColFormatInTooltip;
		private Checkbox chkNeverShowSummary;
		private GroupBox groupColor1;
		private ColorPickerSmall clpPrintHeadBackColor;
		private ColorPickerSmall clpPrintHeadForeColor;
		private BraraRio.CtrlLib.Label lblPrintHeadBack;
		private BraraRio.CtrlLib.Label lblPrintHeadFore;
		private GroupBox groupBorders;
		private Separator sepHeadColor;
		private ColorPickerSmall clpPrintSumBackColor;
		private Separator sepSumColor;
		private ColorPickerSmall clpPrintSumForeColor;
		private BraraRio.CtrlLib.Label label3;
		private BraraRio.CtrlLib.Label label4;
		private ColorPickerSmall clpPrintAltBackColor2;
		private Separator sepAltColor2;
		private Separator sepAltColor1;
		private ColorPickerSmall clpPrintAltForeColor2;
		private BraraRio.CtrlLib.Label label1;
		private BraraRio.CtrlLib.Label label2;
		private GroupBox groupPreview;
		private PictureBox picBorder;
		private BraraRio.CtrlLib.Button cmdResetAllPrintColorSets;
		/// <summary>
		/// This label is the ComponentOne C1SuperLabel type rather than the BraraRio.CtrlLib label
		/// used elsewhere on the form.
		/// </summary>
		private C1.Win.C1SuperTooltip.C1SuperLabel lblVorschau;
		private BraraRio.CtrlLib.Label label13;
		private BraraRio.CtrlLib.Label label14;
		private ColorPickerSmall clpForeground2;
		private ColorPickerSmall clpBackground2;
		private Separator separator1;
		private Separator separator3;
		private BraraRio.CtrlLib.Button cmdResetAllGridColorSets;
		private BraraRio.CtrlLib.Label label17;
		/// <summary>
		/// Like txtName, this is a Textbox, while the label fields beside it are always written
		/// with the full BraraRio.CtrlLib.Label name. Label exists in both imported namespaces.
		/// </summary>
		private Textbox txtOriginalCaption;
		private BraraRio.CtrlLib.Label label18;
		private Textbox txtBedFormatierung;
		private BraraRio.CtrlLib.Button butBedFormat;
		private System.Windows.Forms.Panel panelColDetails;
		private TabPage tabRights;
		private BraraRio.CtrlLib.Label label22;
		/// <summary>
		/// This is the standard Windows Forms ComboBox, unlike cboAlign and the other Combobox
		/// fields, which use the BraraRio.CtrlLib type.
		/// </summary>
		private ComboBox cboPermission;
		private Textbox txtOriginalName;
		private BraraRio.CtrlLib.Label label20;
		private DataGrid gridRights;
		private InfoBox infoBox1;
		private Separator separator5;
		private GroupBox groupBox1;
		private System.Windows.Forms.Button button1;
		private BraraRio.CtrlLib.Label lblContentFaktor;
		private BraraRio.CtrlLib.Label lblPrintMarginBottom;
		private BraraRio.CtrlLib.Label label29;
		private BraraRio.CtrlLib.Label label15;
		private BraraRio.CtrlLib.Label lblPrintMarginRight;
		private BraraRio.CtrlLib.Label label31;
		private BraraRio.CtrlLib.Label lblPrintMarginTop;
		private BraraRio.CtrlLib.Label label27;
		private BraraRio.CtrlLib.Label lblPrintMarginLeft;
		private BraraRio.CtrlLib.Label label25;
		private BraraRio.CtrlLib.Label label23;
		private BraraRio.CtrlLib.Label lblPrintPaperAusrichtung;
		private BraraRio.CtrlLib.Label label21;
		private BraraRio.CtrlLib.Label lblPrintPaperName;
		private BraraRio.CtrlLib.Label label19;
		private BraraRio.CtrlLib.Label lblPrinterName;
		private BraraRio.CtrlLib.Label label16;
		private TabPage tpgPrintErr;
		private InfoBox infoBox2;
		private TabPage tpgPrint2;
		private System.Windows.Forms.Panel panel1;
		private BraraRio.CtrlLib.Textbox txtDruckBemerkung;
		private BraraRio.CtrlLib.Panel panel2;
		private Checkbox chkDruckBemerkungAufErsteSeite;
		private Separator separator6;
		/// <summary>
		/// The identifier contains a non-ASCII letter, which C# allows. The file must be saved in
		/// an encoding that keeps that letter, or the declaration and its uses stop matching.
		/// </summary>
		private Textbox txtDruckAlternativeÜberschrift;
		private Separator separator4;
		private Checkbox chkDruckBemerkungAlsAnlage;
		private Checkbox chkDruckBemerkungAufLetzteSeite;
		private BraraRio.CtrlLib.Panel panel3;
		private BraraRio.CtrlLib.Label lblBemerkungFont;
		private BraraRio.CtrlLib.Label label5;
		private Checkbox chkDruckFilterAlsAnlage;
		private Checkbox chkDruckFilterAufLetzteSeite;
		private Checkbox chkDruckFilterAufErsteSeite;
		private Separator separator7;
		private BraraRio.CtrlLib.Panel panel4;
		private ColorPickerSmall colorDruckBemerkungFarbe;
		private BraraRio.CtrlLib.Label label7;
		private BraraRio.CtrlLib.Label lblSummierung;
		private ColorPickerSmall colorSumVordergrund;
		private Combobox cboSummierung;
		private Checkbox chkShowSummarySymbols;
		private BraraRio.CtrlLib.Panel panel5;
		private System.Windows.Forms.PictureBox picNoPrintSettings;
		private BraraRio.CtrlLib.Label label26;
		private BraraRio.CtrlLib.Panel panel6;
		private Checkbox chkVisible;
		private System.Windows.Forms.Panel pnlNoPrintSettings;
		private BraraRio.CtrlLib.Label lblNoPrintSettings;
		/// <summary>
		/// Despite the chk prefix, this field and the next are Radiobox controls, not Checkbox
		/// controls like chkFixed below them.
		/// </summary>
		private Radiobox chkFixedRight;
		private Radiobox chkFixedLeft;
		private Checkbox chkFixed;
		private TabPage tpgPrint3;
		private BraraRio.CtrlLib.Panel pnlGroupPrintSettings;
		private Checkbox chkGroupPrintPagebreak;
		private BraraRio.CtrlLib.Panel panel10;
		private BraraRio.CtrlLib.Label lblGroupPrintFooterFont;
		private BraraRio.CtrlLib.Label label10;
		private Textbox txtGroupPrintFooter;
		private Separator sepGroupPrintFooter;
		private BraraRio.CtrlLib.Panel panel11;
		private BraraRio.CtrlLib.Panel panel12;
		private BraraRio.CtrlLib.Label lblGroupPrintHeaderFont;
		private BraraRio.CtrlLib.Label label24;
		private Textbox txtGroupPrintHeader;
		private Separator sepGroupPrintHeader;
		private Checkbox chkGroupPrintSubtotals;
		private Checkbox chkGroupPrintTableheader;
		private BraraRio.CtrlLib.Panel panel7;
		private Combobox cboGroupPrintField;
		private BraraRio.CtrlLib.Label label8;
		private Separator separator2;
		private Checkbox chkGroupPrintTotalAtNewPage;
		private Checkbox chkGroupPrintTotal;
		private Separator separator10;
		private ColorPickerSmall bgColorGroupPrintHeader;
		private BraraRio.CtrlLib.Label label9;
		private Checkbox chkGroupPrintIgnoreColumn;
		private ColorPickerSmall fgColorGroupPrintHeader;
		private BraraRio.CtrlLib.Label label11;
		private BraraRio.CtrlLib.Panel panel9;
		private ColorPickerSmall fgColorGroupPrintFooter;
		private BraraRio.CtrlLib.Label label6;
		private ColorPickerSmall bgColorGroupPrintFooter;
		private BraraRio.CtrlLib.Label label12;
		private PictureBox picGroupPrintFooter;
		private PictureBox picGroupPrintHeader;
		private Combobox cboVAlignment;
		private ColorPickerSmall colorSumHintergrund;

		/// <summary>
		/// The explicit int base is the same as the default. The values are distinct powers of two
		/// starting at 2, so any set of sides combined with the | operator gives a unique number.
		/// For example, left | top = 2 + 8 = 10. Because the enum carries no Flags attribute,
		/// ToString on such a combination returns the number, not the member names.
		/// </summary>
		private enum cssborder : int
		{
			/// <summary>
			/// The value 1 belongs to no member, so it never appears in a combination of these
			/// sides. A combination of all four sides is 2 + 4 + 8 + 16 = 30.
			/// </summary>
			left = 2,
			right = 4,
			top = 8,
			bottom = 16,
		}
	}
}
