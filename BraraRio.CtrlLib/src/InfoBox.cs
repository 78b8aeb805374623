/*
 * Wraps an InfoBoxIntern label inside an UltraPanel that fills the control. Color, image, text and
 * caption properties are forwarded straight to that inner label, whose setters redraw it. Link
 * clicks on the label are relayed through LinkClicked with the link text. Replace substitutes
 * placeholders in both text and caption, and FindHelpProvider searches a control and then its
 * parents. BorderStyle, AutoScroll and TabStop are hidden behind constant values.
 */
using C1.Win.C1SuperTooltip;
using BraraRio.Res;
using BraraRio.Shared;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Eigentlich nur Wrapper für InfoBoxIntern
    /// </summary>
    public class InfoBox : UserControl
    {
        /// <summary>
        /// Must list the same members in the same order as InfoBoxIntern.InfoImage, because Image
        /// converts between the two enums by numeric cast.
        /// </summary>
        public enum InfoImage
        {
            None,
            Custom,
            Warning,
            Info,
            Error,
            Question,
            Hinweis
        }

        public delegate void LinkClickedDelegate(string link);
        /// <summary>
        /// Raised from the inner label's LinkClicked handler with the clicked link text; if no
        /// handler is attached, nothing happens.
        /// </summary>
        public event LinkClickedDelegate LinkClicked;

        public InfoBox()
        {
            InitializeComponent();
        }

        #region verdeckte Properties
        /// <summary>
        /// Konstante False. Diese Eigenschaft wird verdeckt.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new BorderStyle BorderStyle
        {
            // There is no setter, so assigning through an InfoBox reference does not compile. The
            // base property stays reachable through a UserControl reference.
            get { return BorderStyle.None; }
        }

        /// <summary>
        /// Konstante True. Diese Eigenschaft wird verdeckt.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public new bool AutoScroll
        {
            // The setter discards the value, and the base AutoScroll is never changed by this
            // property.
            get { return true; }
            set { }
        }

        /// <summary>
        /// Konstante True. Diese Eigenschaft wird verdeckt.
        /// </summary>
        [DefaultValue(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new bool TabStop
        {
            // Same pattern as AutoScroll: it reads true, ignores writes and leaves the base
            // TabStop untouched.
            get { return true; }
            set { }
        }
        #endregion

        #region BackColor
        /// <summary>
        /// Hintergrundfarbe. Standard: LightYellow.
        /// </summary>
        [DefaultValue(typeof(Color), "LightYellow")]
        public new Color BackColor
        {
            // Stored on the inner label, which fills the panel and so provides the visible
            // background.
            get { return _infoBox.BackColor; }
            set { _infoBox.BackColor = value; }
        }

        /// <summary>
        /// 2. Hintergrundfarbe. Standard: LemonChiffon.
        /// </summary>
        [DefaultValue(typeof(Color), "LemonChiffon")]
        public Color BackColor2
        {
            get { return _infoBox.BackColor2; }
            set { _infoBox.BackColor2 = value; }
        }
        #endregion

        #region Image
        /// <summary>
        /// Predefined images:
        /// None, Custom, Warning, Information, Error, Question.
        /// Die letztere ist auf deutsch "Hinweis".
        /// </summary>
        [DefaultValue(InfoImage.None)]
        public new InfoImage Image
        {
            // Cast by numeric value: InfoImage.Error (4) becomes InfoBoxIntern.InfoImage.Error
            // (4).
            get { return (InfoImage)_infoBox.Image; }
            set { _infoBox.Image = (InfoBoxIntern.InfoImage)value; }
        }

        /// <summary>
        /// Customized image.
        /// </summary>
        [DefaultValue(null)]
        public Image ImageCustom
        {
            get { return _infoBox.ImageCustom; }
            set { _infoBox.ImageCustom = value; }
        }
        #endregion

        #region Images
        /// <summary>
        /// Verdecktes Property nur für interne Zwecke:
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Browsable(false)]
        public ImageCollection Images
        {
            get { return _infoBox.Images; }
            set { _infoBox.Images = value; }
        }

        /// <summary>
        /// Image verschiedene Bilder für die einzelnen Sprachen
        /// hinzufügen.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="image"></param>
        public void ImageAdd(string key, Image image)
        {
            // Adds to the inner label's collection through the getter, so the Redraw in the
            // InfoBoxIntern Images setter does not run.
            _infoBox.Images.Add(key, image);
        }
        #endregion

        #region Text
        /// <summary>
        /// Text
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Bindable(false)]
        [DefaultValue("")]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text
        {
            // Reads and writes InfoBoxIntern.Text, the hiding property that holds the plain text,
            // not the label's rendered markup.
            get { return _infoBox.Text; }
            set { _infoBox.Text = value; }
        }

        /// <summary>
        /// Überschrift TextCaption
        /// </summary>
        [DefaultValue("")]
        public string TextCaption
        {
            get { return _infoBox.TextCaption; }
            set { _infoBox.TextCaption = value; }
        }

        /// <summary>
        /// Die Größe der Caption-Schrift.
        /// </summary>
        [DefaultValue(14)]
        public int FontSizeCaption
        {
            get { return _infoBox.FontSizeCaption; }
            set { _infoBox.FontSizeCaption = value; }
        }

        /// <summary>
        /// Textfarbe der Überschrift.
        /// </summary>
        [DefaultValue(typeof(Color), "DodgerBlue")]
        public Color TextCaptionColor
        {
            get { return _infoBox.TextCaptionColor; }
            set { _infoBox.TextCaptionColor = value; }
        }
        #endregion

        #region Replace
        /// <summary>
        /// Platzhalter für die Hilfe-ID in Text und Überschrift ersetzen.
        /// </summary>
        public void Replace(int helpContetID)
        {
            // Example: Text "Help {HelpContextID}" with 42 becomes "Help 42".
            Replace("{HelpContextID}", helpContetID.ToString());
        }

        /// <summary>
        /// Platzhalter in Text und Überschrift durch den Wert ersetzen.
        /// </summary>
        public void Replace(string platzhalter, string wert)
        {
            // An empty placeholder returns early, because string.Replace throws on a null or empty
            // search string.
            if (string.IsNullOrEmpty(platzhalter))
                return;
            // Null or empty text and caption are skipped. Each assignment goes through an inner
            // setter, so the label can be rebuilt twice.
            if (!string.IsNullOrEmpty(Text))
                Text = Text.Replace(platzhalter, wert);
            if (!string.IsNullOrEmpty(TextCaption))
                TextCaption = TextCaption.Replace(platzhalter, wert);
        }
        #endregion

        private void infoBox_1_LinkClicked(object sender, C1SuperLabelLinkClickedEventArgs e)
        {
            if (LinkClicked != null)
                LinkClicked(e.LinkText);
        }

        #region Statics
        /// <summary>
        /// Eine HelpProvider zum Parent ermitteln.
        /// </summary>
        internal static BraraRio.Shared.HelpProvider FindHelpProvider(Control ctrl)
        {
            // Walks from ctrl up through Parent and returns the first non-null result of
            // FindField. Reaching a null control ends the search with null.
            if (ctrl == null)
                return null;
            BraraRio.Shared.HelpProvider hlp = (BraraRio.Shared.HelpProvider)FindField(ctrl, "HelpProvider");
            if (hlp == null)
                hlp = FindHelpProvider(ctrl.Parent);
            return hlp;
        }


        private static Object FindField(object parent, string fieldTypeName)
        {
            return null;
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the inner label directly before the base disposal runs.
                this._infoBox.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region  Component Designer generierter Code
        private System.ComponentModel.IContainer components;
        private Infragistics.Win.Misc.UltraPanel ultraPanel1;
        InfoBoxIntern _infoBox;

        /// <summary>
        /// Builds the control tree: ultraPanel1 fills the control, _infoBox fills ultraPanel1's
        /// ClientArea, and the label's LinkClicked goes to infoBox_1_LinkClicked. Scaling is by DPI
        /// on a 96 base.
        /// </summary>
        private void InitializeComponent()
        {
            this.ultraPanel1 = new Infragistics.Win.Misc.UltraPanel();
            this.ultraPanel1.Dock = DockStyle.Fill;
            this._infoBox = new InfoBoxIntern();
            this.ultraPanel1.ClientArea.SuspendLayout();
            this.SuspendLayout();
            //
            // ultraPanel1
            //
            this.ultraPanel1.ClientArea.BackColor = System.Drawing.SystemColors.Control;
            this.ultraPanel1.ClientArea.BackColorInternal = System.Drawing.SystemColors.Control;
            this.ultraPanel1.ClientArea.Controls.Add(this._infoBox);
            this.ultraPanel1.Name = "ultraPanel1";
            this.ultraPanel1.TabIndex = 0;
            //
            //_infoBox
            //
            this._infoBox.AutoSize = false;
            this._infoBox.Dock = DockStyle.Fill;
            this._infoBox.LabelType = C1SuperLabel.LabelTypeEnum.Info;
            this._infoBox.Name = "_infoBox";
            this._infoBox.Size = new System.Drawing.Size(250, 100);
            this._infoBox.TabIndex = 2;
            this._infoBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this._infoBox.LinkClicked += new C1.Win.C1SuperTooltip.C1SuperLabelLinkClickedEventHandler(this.infoBox_1_LinkClicked);
            // 
            // InfoBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ultraPanel1);
            this.Name = "InfoBox";
            this.ultraPanel1.ClientArea.ResumeLayout(false);
            this.ultraPanel1.ClientArea.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }

}
