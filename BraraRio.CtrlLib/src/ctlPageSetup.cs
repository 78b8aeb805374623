/*
 * Edits a PageSettings object through printer and paper combo boxes, orientation radio buttons and
 * four margin boxes, and draws a scaled preview. Assigning PageSettings keeps the given object and
 * runs FillForm, which fills the printer list, the paper list, the margins and the orientation.
 * Choosing a printer rebuilds the paper list for that printer. Choosing a paper stores its
 * PaperSize, and switching orientation rotates the margin values. Margin edits set a dirty flag,
 * and the preview is redrawn when a margin box loses focus. Reading PageSettings copies the four
 * margin boxes back into its Margins.
 */
namespace BraraRio.CtrlLib
{
    #region

    using System;
    using System.ComponentModel;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using C1.Win.C1SuperTooltip;

    using BraraRio.Res;
    using BraraRio.Shared.Ext;

    using Int;

    #endregion

    /// <summary>
    ///     A <see cref="ctlPageSetup" /> control is like the page-setup-dialog. You can select the printer and his specific
    ///     papers.
    ///     You can adjust the orientation, the margins and the paper size.
    /// </summary>
    public partial class ctlPageSetup : UserControl
    {
        #region Fields

        /// <summary>
        /// When _useCustomPaperSize is set, FillPapers multiplies this value by 1500 and compares
        /// it with paper item values, so it matches only when it is given in the same
        /// whole-centimetre unit as those items.
        /// </summary>
        private int _paper_width;

        private int _paper_height;

        private double _paperWidth_mm;

        private double _paperHeight_mm;

        private Timer _previewUpdate;

        private PrinterFailedDelegate _printerFailed;

        /// <summary>
        /// Never null once the constructor has run, because the setter replaces null with a new
        /// instance; the handlers and the getter use it without a check.
        /// </summary>
        private PageSettings _pageSettings;

        private IContainer components;

        private System.Windows.Forms.GroupBox fraRänder;

        private NumericUpDown txtMarginBottom;

        private NumericUpDown txtMarginRight;

        private NumericUpDown txtMarginTop;

        private NumericUpDown txtMarginLeft;

        private Label label5;

        private Label label6;

        private Label label4;

        private Label label3;

        private System.Windows.Forms.GroupBox fraAusrichtung;

        private Radiobox radioLandscape;

        private Radiobox radioPortrait;

        private System.Windows.Forms.GroupBox fraPapier;

        private Label lblPrinter;

        private System.Windows.Forms.GroupBox fraPreview;

        private C1SuperLabel lblPreview;

        private Combobox cboPaper;

        private Label lblPaper;

        private Combobox cboPrinter;

        /// <summary>
        /// Set by margin ValueChanged and by an orientation swap; cleared in txtMargin_LostFocus
        /// after the preview has been redrawn.
        /// </summary>
        private bool _marginsChanged;

        private bool _useCustomPaperSize;

        private bool _stateFlag1;

        private bool _stateFlag2;

        #endregion

        #region Event

        /// <summary>
        /// Raised by FillForm with the current printer name when an InvalidPrinterException occurs
        /// while printers are installed.
        /// </summary>
        public event PrinterFailedDelegate PrinterFailed
        {
            add => this._printerFailed += value;
            remove => this._printerFailed -= value;
        }

        #endregion

        #region Construktors

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="ctlPageSetup" />-Klasse.
        /// </summary>
        public ctlPageSetup()
        {
            // The constructor does not call FillForm, so the combo boxes stay empty until
            // PageSettings is assigned.
            this.InitializeComponent();
            ControlHelper.Initialize(this, false);
            this._pageSettings = new PageSettings();
        }

        #endregion

        #region Properties

        /// <summary>
        ///     Gets or sets a value indicating whether margins adjustable are.
        /// </summary>
        /// <value><see langword="true" /> if margins adjustable are; otherwise, <see langword="false" />.</value>
        public bool AllowMargins
        {
            // The getter reports only Enabled; the setter shows and enables the frame together.
            get => this.fraRänder.Enabled;
            set
            {
                this.fraRänder.Enabled = value;
                this.fraRänder.Visible = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether orientation adjustable are.
        /// </summary>
        /// <value><see langword="true" /> if orientation adjustable are; otherwise, <see langword="false" />.</value>
        public bool AllowOrientation
        {
            get => this.fraAusrichtung.Enabled;
            set
            {
                this.fraAusrichtung.Enabled = value;
                this.fraAusrichtung.Visible = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether papers adjustable are.
        /// </summary>
        /// <value><see langword="true" /> if papers adjustable are; otherwise, <see langword="false" />.</value>
        public bool AllowPaper
        {
            get => this.fraPapier.Enabled;
            set
            {
                this.fraPapier.Enabled = value;
                this.fraPapier.Visible = value;
            }
        }

        /// <summary>
        ///     Gets or sets a value indicating whether printers are selectable.
        /// </summary>
        /// <value><see langword="true" /> if printers are selectable; otherwise, <see langword="false" />.</value>
        public bool AllowPrinter
        {
            // Unlike the frame properties, false only disables the printer box and hides its
            // label; the box itself stays visible.
            get => this.cboPrinter.Enabled;
            set
            {
                this.lblPrinter.Visible = value;
                this.cboPrinter.Enabled = value;
            }
        }

        /// <summary>
        ///     Gets or sets the page settings.
        ///     Initialize a <see cref="PageSettings" />.VB: <code>Dim x AS PageSettings = ...</code>
        /// </summary>
        /// <value>The page settings.</value>
        public PageSettings PageSettings
        {
            get
            {
                // The margins are rebuilt from the boxes on every read, so the result reflects the
                // current input. Convert.ToInt32 rounds a decimal to the nearest even integer, so
                // 12.5 becomes 12. The Margins constructor order is left, right, top, bottom.
                this._pageSettings.Margins = new Margins(
                    Convert.ToInt32(this.txtMarginLeft.Value),
                    Convert.ToInt32(this.txtMarginRight.Value),
                    Convert.ToInt32(this.txtMarginTop.Value),
                    Convert.ToInt32(this.txtMarginBottom.Value));
                return this._pageSettings;
            }
            set
            {
                // The reference is kept, not copied, so later edits in the control change the
                // caller's object directly.
                this._pageSettings = value;

                if (this._pageSettings == null)
                    this._pageSettings = new PageSettings();

                this.FillForm();
            }
        }

        #endregion

        #region public Methods

        /// <summary>
        ///     Determines whether [is printer exists] [the specified printer name].
        /// </summary>
        /// <param name="printerName">Name of the printer.</param>
        /// <returns><c>true</c> if [is printer exists] [the specified printer name]; otherwise, <c>false</c>.</returns>
        public static bool IsPrinterExists(string printerName)
        {
            // Exact, case-sensitive comparison against each installed printer name in turn.
            foreach (string printer in PrinterSettings.InstalledPrinters)
            {
                if (printer == printerName)
                    return true;
            }

            return false;
        }

        /// <summary>
        ///     Checks the user input.
        /// </summary>
        /// <returns><c>true</c> if successful, <c>false</c> otherwise.</returns>
        public bool CheckUserInput()
        {
            try
            {
                var active = this.ActiveControl;

                // Moving focus through the four margin boxes makes each lose focus in turn, so
                // typed text is taken into Value and txtMargin_LostFocus can redraw the preview.
                // DoEvents lets each focus change be processed before the next one.
                this.txtMarginTop.Focus();
                Application.DoEvents();
                this.txtMarginRight.Focus();
                Application.DoEvents();
                this.txtMarginBottom.Focus();
                Application.DoEvents();
                this.txtMarginLeft.Focus();
                Application.DoEvents();

                // Focus goes back to the control that was active before; one that cannot take
                // focus is handed to ParentHelper.SetCurrentControl instead.
                if (active != null)
                {
                    if (active.CanFocus)
                        active.Focus();
                    else
                        ParentHelper.SetCurrentControl(active);
                }
            }
            catch
            {
                // Any exception while cycling focus is reported as failed input.
                return false;
            }

            return true;
        }

        #endregion

        #region Events

        /// <summary>
        ///     Nimmt Änderungen bezüglich der Ausrichtung des Papiers vor.
        /// </summary>
        /// <param name="sender">Das ausgelöste Objekt.</param>
        /// <param name="e">Ereignisargument.</param>
        private void radioOrientation_CheckedChanged(object sender, EventArgs e)
        {
            // The margins are rotated only when the stored orientation really differs from the
            // radio state, so a repeated call for the same change, or radios set to match loaded
            // settings, leaves them alone.
            if (this._pageSettings.Landscape == this.radioLandscape.Checked)
                return;

            this._pageSettings.Landscape = this.radioLandscape.Checked;

            var top = this.txtMarginTop.Value;

            // Rotates the margins a quarter turn. Portrait top 10, right 20, bottom 30, left 40
            // becomes landscape top 20, right 30, bottom 40, left 10; switching back restores 10,
            // 20, 30, 40.
            if (this.radioLandscape.Checked)
            {
                this.txtMarginTop.Value = this.txtMarginRight.Value;
                this.txtMarginRight.Value = this.txtMarginBottom.Value;
                this.txtMarginBottom.Value = this.txtMarginLeft.Value;
                this.txtMarginLeft.Value = top;
            }
            else
            {
                this.txtMarginTop.Value = this.txtMarginLeft.Value;
                this.txtMarginLeft.Value = this.txtMarginBottom.Value;
                this.txtMarginBottom.Value = this.txtMarginRight.Value;
                this.txtMarginRight.Value = top;
            }

            // The preview is redrawn at once, and the flag stays set, so the next LostFocus of a
            // margin box redraws again.
            this._marginsChanged = true;

            this.FillPreview();
        }

        /// <summary>
        ///     Behandelt den LostFocus-Event von txts der Margins.
        /// </summary>
        /// <param name="sender">Das ausgelöste Objekt.</param>
        /// <param name="e">Ereignisargument.</param>
        private void txtMargin_LostFocus(object sender, EventArgs e)
        {
            // The preview is redrawn once per batch of edits, when a changed box is left, not on
            // every keystroke.
            if (!this._marginsChanged)
                return;

            this.FillPreview();

            this._marginsChanged = false;
        }

        private void txtMargin_ValueChanged(object sender, EventArgs e)
        {
            this._marginsChanged = true;
        }

        /// <summary>
        ///     Behandelt das SelectedIndexchanged-Event von cboPrinter.
        /// </summary>
        /// <param name="sender">Das ausgelöste Objekt.</param>
        /// <param name="e">Ereignisargument.</param>
        private void cboPrinter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index is used directly as an index into InstalledPrinters, which relies on
            // FillPritners adding printers in that same order. A lone placeholder item at index 0
            // with no printers installed fails this check and is ignored.
            if (this.cboPrinter.SelectedIndex < 0 || this.cboPrinter.SelectedIndex >= PrinterSettings.InstalledPrinters.Count)
                return;

            // The printer name is set first so that PaperSizes and DefaultPageSettings below refer
            // to the new printer.
            this._pageSettings.PrinterSettings.PrinterName = PrinterSettings.InstalledPrinters[this.cboPrinter.SelectedIndex];

            this._pageSettings.Landscape = this.radioLandscape.Checked;

            this.ApplyPaper(this._pageSettings.PrinterSettings.DefaultPageSettings.PaperSize);
            // The papers of the new printer replace those of the old one.
            this.cboPaper.Items.Clear();
            // FillPapers fills the list only when it is empty, so the clear above forces a rebuild
            // from the new printer's sizes.
            this.FillPapers();

            // Runs the paper handler directly so the paper now selected is stored in the settings
            // even if the selected index did not change.
            this.cboPaper_SelectedIndexChanged(this.cboPaper, new EventArgs());
        }

        /// <summary>
        ///     Behandelt das SelectedIndexchanged-Event von cboPaper.
        /// </summary>
        /// <param name="sender">Das ausgelöste Objekt.</param>
        /// <param name="e">Ereignisargument.</param>
        private void cboPaper_SelectedIndexChanged(object sender, EventArgs e)
        {
            var paperSizes = this._pageSettings.PrinterSettings.PaperSizes;

            // As with printers, the combo index maps directly onto the printer's PaperSizes
            // collection.
            if (this.cboPaper.SelectedIndex < 0 || this.cboPaper.SelectedIndex >= paperSizes.Count)
                return;

            this._pageSettings.PaperSize = paperSizes[this.cboPaper.SelectedIndex];

            this._pageSettings.Landscape = this.radioLandscape.Checked;

            this.ApplyPaper(this._pageSettings.PaperSize);
            // The list is not empty here, so FillPapers only re-selects the item that matches the
            // stored size.
            this.FillPapers();
        }

        #endregion

        #region private Methods

        /// <summary>
        ///     Füllt alle Werte vollständig aus.
        /// </summary>
        private void FillForm()
        {
            bool landscape;
            try
            {
                // Orientation is saved before filling, because the selection handlers that filling
                // can trigger overwrite Landscape from the radio buttons, which are not yet
                // updated.
                landscape = this._pageSettings.Landscape;
                this.FillPritners();
                this.FillPapers();
                this._pageSettings.Landscape = landscape;
            }
            catch (InvalidPrinterException)
            {
                // If printers exist but the stored one is invalid, PrinterFailed is raised and the
                // margins and orientation are left unfilled.
                if (PrinterSettings.InstalledPrinters.Count > 0)
                {
                    this._printerFailed?.Invoke(this._pageSettings.PrinterSettings.PrinterName);
                    return;
                }

                // Without an installed printer the control says so; paper and orientation need one.
                this.cboPrinter.Items.Add(new NameValueItem("Kein Drucker installiert", 0L));
                // The placeholder selection is index 0, which cboPrinter_SelectedIndexChanged
                // rejects because no printers are installed.
                this.cboPrinter.SelectedIndex = 0;
                this.radioPortrait.Enabled = this.radioLandscape.Enabled = false;
                return;
            }

            // Each value must lie within the box's Minimum and Maximum, or NumericUpDown throws.
            // Each assignment also raises ValueChanged and so sets _marginsChanged.
            this.txtMarginTop.Value = this._pageSettings.Margins.Top;
            this.txtMarginRight.Value = this._pageSettings.Margins.Right;
            this.txtMarginBottom.Value = this._pageSettings.Margins.Bottom;
            this.txtMarginLeft.Value = this._pageSettings.Margins.Left;

            // Because Landscape was already restored, the orientation handler's guard finds no
            // change here and the loaded margins are not rotated.
            if (landscape)
            {
                this.radioPortrait.Checked = false;
                this.radioLandscape.Checked = true;
            }
            else
            {
                this.radioLandscape.Checked = false;
                this.radioPortrait.Checked = true;
            }
        }

        /// <summary>
        ///     Setzt die Printer in der <see cref="Combobox" /> cboPrinter.
        /// </summary>
        private void FillPritners()
        {
            // The printer list is built once, each entry carrying the value 1500. The selection is
            // the position of the stored printer name in InstalledPrinters, and an empty or
            // unknown name selects index 0.
            this.cboPrinter.SuspendLayout();

            if (this.cboPrinter.Items.Count == 0)
            {
                this.cboPrinter.Items.Clear();

                foreach (string printer in PrinterSettings.InstalledPrinters)
                    this.cboPrinter.Items.Add(new NameValueItem(printer, 1500L));
            }

            var printerName = this._pageSettings.PrinterSettings.PrinterName;
            var index = 0;

            if (printerName.IsNotNothingOrEmpty() && IsPrinterExists(printerName))
            {
                var i = 0;

                foreach (string printer in PrinterSettings.InstalledPrinters)
                {
                    if (printer == printerName)
                    {
                        index = i;
                        break;
                    }

                    i++;
                }
            }

            // Guards an empty list, where index 0 cannot be selected.
            if (this.cboPrinter.Items.Count > index)
                this.cboPrinter.SelectedIndex = index;

            this.cboPrinter.ResumeLayout();
        }

        /// <summary>
        ///     Setzt die Papere in der <see cref="Combobox" /> cboPaper.
        /// </summary>
        private void FillPapers()
        {
            // Paper items are built once per list, each value being the paper width in hundredths
            // of an inch converted to whole centimetres and multiplied by 1500. A4 at 827 gives
            // 25.4*827/1000 = 21.0, so 21*1500 = 31500; Letter at 850 gives 21.59, rounded to 22,
            // so 33000.
            this.cboPaper.SuspendLayout();

            if (this.cboPaper.Items.Count == 0)
            {
                this.cboPaper.Items.Clear();

                foreach (PaperSize paperSize in this._pageSettings.PrinterSettings.PaperSizes)
                    this.cboPaper.Items.Add(new NameValueItem(paperSize.PaperName, (int)Math.Round(25.4 * paperSize.Width / 100.0 / 10.0) * 1500L));
            }

            int propigateCombobox;
            // In the custom branch the width value is used, unless _paper_height is within 5 of
            // the current paper's rounded height, in which case the height value is used. For
            // example, height 30 against 1169 (29.69, rounded to 30) gives 45000.
            if (this._useCustomPaperSize)
            {
                propigateCombobox = this._paper_width * 1500;
                if (Math.Abs(this._paper_height - (int)Math.Round(25.4 * this._pageSettings.PaperSize.Height / 100.0 / 10.0)) <= 5)
                    propigateCombobox = this._paper_height * 1500;
            }
            else
                propigateCombobox = this._pageSettings.PaperSize.Height < this._pageSettings.PaperSize.Width
                                        ? (int)Math.Round(25.4 * this._pageSettings.PaperSize.Height / 100.0 / 10.0) * 1500
                                        : (int)Math.Round(25.4 * this._pageSettings.PaperSize.Width / 100.0 / 10.0) * 1500;

            try
            {
                // The first item with an equal value wins; if none matches, the current selection
                // is left unchanged.
                foreach (NameValueItem item in this.cboPaper.Items)
                {
                    if (item.Value != propigateCombobox)
                        continue;

                    this.cboPaper.SelectedItem = item;
                    break;
                }
            }
            catch (Exception)
            {
                // If selecting throws, the first paper is chosen when the list has any.
                if (this.cboPaper.Items.Count > 0)
                    this.cboPaper.SelectedIndex = 0;
            }

            this.cboPaper.ResumeLayout();
        }

        /// <summary>
        ///     Aktualisiert die Vorschau.
        /// </summary>
        private void FillPreview()
        {
            // The paper, in hundredths of an inch, is fitted into the preview frame with one scale
            // for both axes. With 827 x 1169 in a 200 x 150 area, the scale is min(0.2418, 0.1283)
            // = 0.1283, giving 106 x 150 pixels centred 47 pixels from the left. A margin of 100
            // becomes 13 pixels of padding.
            try
            {
                float paperWidth = this._pageSettings.PaperSize.Width;
                float paperHeight = this._pageSettings.PaperSize.Height;

                // In landscape the sides are swapped so the preview is drawn wider than it is
                // tall.
                if (this.radioLandscape.Checked)
                {
                    var swap = paperWidth;
                    paperWidth = paperHeight;
                    paperHeight = swap;
                }

                // A zero or negative size would make the scale invalid, so the preview is left
                // unchanged.
                if (paperWidth <= 0 || paperHeight <= 0)
                    return;

                var area = this.fraPreview.DisplayRectangle;
                var scale = Math.Min(area.Width / paperWidth, area.Height / paperHeight);

                this.lblPreview.Width = (int)Math.Round(paperWidth * scale);
                this.lblPreview.Height = (int)Math.Round(paperHeight * scale);
                this.lblPreview.Left = area.Left + ((area.Width - this.lblPreview.Width) / 2);
                this.lblPreview.Top = area.Top + ((area.Height - this.lblPreview.Height) / 2);

                this.lblPreview.Padding = new Padding(
                    (int)Math.Round(Convert.ToSingle(this.txtMarginLeft.Value) * scale),
                    (int)Math.Round(Convert.ToSingle(this.txtMarginTop.Value) * scale),
                    (int)Math.Round(Convert.ToSingle(this.txtMarginRight.Value) * scale),
                    (int)Math.Round(Convert.ToSingle(this.txtMarginBottom.Value) * scale));

                this.lblPreview.Invalidate();
            }
            catch (Exception)
            {
                // ignored
            }
        }

        #endregion
    }
}
