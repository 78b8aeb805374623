namespace BraraRio.CtrlLib
{
    #region

    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Windows.Forms;

    using C1.Win.C1SuperTooltip;

    #endregion

    public partial class ctlPageSetup
    {
        /// <summary>
        ///     Übernimmt die Größe des Papiers (in 1/100 Zoll) in mm und ganzen cm und aktualisiert die Vorschau.
        /// </summary>
        /// <param name="paperSize">Das Papierformat.</param>
        private void ApplyPaper(PaperSize paperSize)
        {
            if (paperSize == null)
                return;

            this._paperWidth_mm = 25.4 * paperSize.Width / 100.0;
            this._paperHeight_mm = 25.4 * paperSize.Height / 100.0;
            this._paper_width = (int)Math.Round(this._paperWidth_mm / 10.0);
            this._paper_height = (int)Math.Round(this._paperHeight_mm / 10.0);
            // Eigene Größe: ein Papier, das der Drucker nicht anbietet (Mono meldet auch A4 aus der PPD als Custom).
            this._useCustomPaperSize = true;
            foreach (PaperSize size in this._pageSettings.PrinterSettings.PaperSizes)
                if (size.PaperName == paperSize.PaperName)
                    this._useCustomPaperSize = false;

            this.FillPreview();
        }

        /// <summary>
        ///     Ob der Benutzer wählen kann, dass die Einstellungen immer gespeichert werden.
        /// </summary>
        public bool AllowPersist { get; set; }

        /// <summary>
        ///     Die Einstellungen werden immer gespeichert.
        /// </summary>
        public bool AlwaysPersist { get; set; }

        private NumericUpDown NewMargin(string name, Point location)
        {
            var txt = new NumericUpDown { Name = name, Location = location, Size = new Size(36, 20) };
            txt.DecimalPlaces = 0;
            txt.MaxValue = 1000;
            txt.ShowZero = true;
            txt.LostFocus += this.txtMargin_LostFocus;
            txt.ValueChanged += this.txtMargin_ValueChanged;
            return txt;
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this._previewUpdate = new Timer(this.components);
            this.fraPapier = new GroupBox();
            this.lblPrinter = new Label();
            this.cboPrinter = new Combobox();
            this.lblPaper = new Label();
            this.cboPaper = new Combobox();
            this.fraAusrichtung = new GroupBox();
            this.radioPortrait = new Radiobox();
            this.radioLandscape = new Radiobox();
            this.fraRänder = new GroupBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.label6 = new Label();
            this.txtMarginLeft = this.NewMargin("txtMarginLeft", new Point(52, 18));
            this.txtMarginRight = this.NewMargin("txtMarginRight", new Point(138, 18));
            this.txtMarginTop = this.NewMargin("txtMarginTop", new Point(52, 44));
            this.txtMarginBottom = this.NewMargin("txtMarginBottom", new Point(138, 44));
            this.fraPreview = new GroupBox();
            this.lblPreview = new C1SuperLabel();
            this.fraPapier.SuspendLayout();
            this.fraAusrichtung.SuspendLayout();
            this.fraRänder.SuspendLayout();
            this.fraPreview.SuspendLayout();
            this.SuspendLayout();
            // 
            // fraPapier
            // 
            this.lblPrinter.Text = "Drucker:";
            this.lblPrinter.Location = new Point(6, 20);
            this.lblPrinter.Size = new Size(62, 20);
            this.cboPrinter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPrinter.Name = "cboPrinter";
            this.cboPrinter.Location = new Point(68, 17);
            this.cboPrinter.Size = new Size(106, 21);
            this.cboPrinter.SelectedIndexChanged += this.cboPrinter_SelectedIndexChanged;
            this.lblPaper.Text = "Format:";
            this.lblPaper.Location = new Point(6, 46);
            this.lblPaper.Size = new Size(62, 20);
            this.cboPaper.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cboPaper.Name = "cboPaper";
            this.cboPaper.Location = new Point(68, 43);
            this.cboPaper.Size = new Size(106, 21);
            this.cboPaper.SelectedIndexChanged += this.cboPaper_SelectedIndexChanged;
            this.fraPapier.Controls.Add(this.lblPrinter);
            this.fraPapier.Controls.Add(this.cboPrinter);
            this.fraPapier.Controls.Add(this.lblPaper);
            this.fraPapier.Controls.Add(this.cboPaper);
            this.fraPapier.Location = new Point(4, 4);
            this.fraPapier.Size = new Size(180, 74);
            this.fraPapier.Text = "Papier";
            // 
            // fraAusrichtung
            // 
            this.radioPortrait.Text = "Hochformat";
            this.radioPortrait.Name = "radioPortrait";
            this.radioPortrait.Location = new Point(8, 18);
            this.radioPortrait.Size = new Size(160, 20);
            this.radioPortrait.CheckedChanged += this.radioOrientation_CheckedChanged;
            this.radioLandscape.Text = "Querformat";
            this.radioLandscape.Name = "radioLandscape";
            this.radioLandscape.Location = new Point(8, 40);
            this.radioLandscape.Size = new Size(160, 20);
            this.radioLandscape.CheckedChanged += this.radioOrientation_CheckedChanged;
            this.fraAusrichtung.Controls.Add(this.radioPortrait);
            this.fraAusrichtung.Controls.Add(this.radioLandscape);
            this.fraAusrichtung.Location = new Point(4, 82);
            this.fraAusrichtung.Size = new Size(180, 64);
            this.fraAusrichtung.Text = "Ausrichtung";
            // 
            // fraRänder (1/100 Zoll)
            // 
            this.label3.Text = "Links:";
            this.label3.Location = new Point(6, 20);
            this.label3.Size = new Size(46, 20);
            this.label4.Text = "Rechts:";
            this.label4.Location = new Point(92, 20);
            this.label4.Size = new Size(46, 20);
            this.label5.Text = "Oben:";
            this.label5.Location = new Point(6, 46);
            this.label5.Size = new Size(46, 20);
            this.label6.Text = "Unten:";
            this.label6.Location = new Point(92, 46);
            this.label6.Size = new Size(46, 20);
            this.fraRänder.Controls.Add(this.label3);
            this.fraRänder.Controls.Add(this.txtMarginLeft);
            this.fraRänder.Controls.Add(this.label4);
            this.fraRänder.Controls.Add(this.txtMarginRight);
            this.fraRänder.Controls.Add(this.label5);
            this.fraRänder.Controls.Add(this.txtMarginTop);
            this.fraRänder.Controls.Add(this.label6);
            this.fraRänder.Controls.Add(this.txtMarginBottom);
            this.fraRänder.Location = new Point(4, 150);
            this.fraRänder.Size = new Size(180, 72);
            this.fraRänder.Text = "Ränder";
            // 
            // fraPreview
            // 
            this.lblPreview.AutoSize = false;
            this.lblPreview.BackColor = Color.White;
            this.lblPreview.BorderStyle = BorderStyle.FixedSingle;
            this.lblPreview.Location = new Point(20, 30);
            this.lblPreview.Size = new Size(106, 150);
            this.fraPreview.Controls.Add(this.lblPreview);
            this.fraPreview.Location = new Point(4, 226);
            this.fraPreview.Size = new Size(180, 174);
            this.fraPreview.Text = "Vorschau";
            // 
            // ctlPageSetup
            // 
            this.Controls.Add(this.fraPapier);
            this.Controls.Add(this.fraAusrichtung);
            this.Controls.Add(this.fraRänder);
            this.Controls.Add(this.fraPreview);
            this.Name = "ctlPageSetup";
            this.Size = new Size(188, 404);
            this.fraPapier.ResumeLayout(false);
            this.fraAusrichtung.ResumeLayout(false);
            this.fraRänder.ResumeLayout(false);
            this.fraPreview.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
