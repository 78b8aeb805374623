using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Basis der Eingabefelder mit Schaltfläche (UrlBox, FileOpenbox, FileSavebox, Serverbox, Mailbox):
    /// Beschriftung, Eingabefeld, Schaltfläche und eine Trefferliste (lstBxRpt), die bei mehreren Treffern erscheint.
    /// Die Schaltfläche ruft OnButtonClick auf; geprüft wird beim Verlassen und mit Enter (Validate).
    /// </summary>
    [ToolboxItem(false)]
    public class ButtonControl : UserControl
    {
        private readonly Label _lblCaption;
        private readonly Textbox _txtValue;
        private readonly System.Windows.Forms.Button _btnAction;
        private LabelPositions _captionPosition = LabelPositions.Left;
        private int _captionWidth = 80;

        /// <summary>
        /// Trefferliste: Einträge vom Typ NameValueItem.
        /// </summary>
        protected readonly ListBox lstBxRpt;

        public ButtonControl()
        {
            _lblCaption = new Label { AutoSize = false, TextAlign = ContentAlignment.MiddleLeft, Visible = false };
            _txtValue = new Textbox();
            _btnAction = new System.Windows.Forms.Button { Text = "...", Width = 25, TabStop = false };
            // Kleine Schrift, damit "..." in die Höhe des Eingabefeldes passt.
            _btnAction.Font = new Font(_btnAction.Font.FontFamily, 7f);
            lstBxRpt = new ListBox { Visible = false, IntegralHeight = false, Height = 60 };
            _btnAction.Click += (s, e) => OnButtonClick();
            _txtValue.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter) Validate(); };
            _txtValue.TextChanged += (s, e) => OnTextChanged(e);
            lstBxRpt.SelectedIndexChanged += (s, e) =>
            {
                if (lstBxRpt.SelectedItem is NameValueItem item)
                {
                    RtnValue = item.Value;
                    LastFoundValue = item.Name;
                }
            };
            Controls.Add(_lblCaption);
            Controls.Add(_txtValue);
            Controls.Add(_btnAction);
            Controls.Add(lstBxRpt);
            Size = new Size(250, _txtValue.PreferredHeight);
            LayoutChildren();
        }

        /// <summary>
        /// Eingegebener bzw. gewählter Wert.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue("")]
        public string EnterValue
        {
            get { return _txtValue.Text; }
            set { _txtValue.Text = value; }
        }

        /// <summary>
        /// Der Text des Eingabefeldes (wie EnterValue); TextChanged meldet seine Änderungen.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string Text
        {
            get { return EnterValue; }
            set { EnterValue = value; }
        }

        /// <summary>
        /// Beschriftung neben dem Eingabefeld; leer blendet sie aus.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(null)]
        public string Caption
        {
            get { return _lblCaption.Text; }
            set
            {
                _lblCaption.Text = value;
                _lblCaption.Visible = !string.IsNullOrEmpty(value);
                LayoutChildren();
            }
        }

        [Category("Appearance")]
        [DefaultValue(typeof(LabelPositions), "Left")]
        public LabelPositions CaptionPosition
        {
            get { return _captionPosition; }
            set { _captionPosition = value; LayoutChildren(); }
        }

        /// <summary>
        /// Schriftgröße, auf die sich die Skalierung bezieht.
        /// </summary>
        [Browsable(false)]
        public Size AutoScaleBaseSize { get; set; }

        /// <summary>
        /// Wert des gewählten Treffers, -1 wenn keiner gewählt ist.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public long RtnValue { get; set; } = -1;

        /// <summary>
        /// Name des zuletzt gefundenen Treffers, null wenn keiner gefunden wurde.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string LastFoundValue { get; set; }

        /// <summary>
        /// Der eingegebene Text.
        /// </summary>
        protected string cmbBxTxt
        {
            get { return _txtValue.Text; }
        }

        /// <summary>
        /// Sucht text in der Trefferliste von box (Anfang des Namens, ohne Groß-/Kleinschreibung). Ein Treffer
        /// wird gewählt (RtnValue, LastFoundValue, EnterValue); mehrere bleiben zur Auswahl in der Liste sichtbar.
        /// Liefert die Zahl der Treffer.
        /// </summary>
        protected int Find(ref ButtonControl box, string text)
        {
            int count = 0;
            NameValueItem first = null;
            foreach (object o in box.lstBxRpt.Items)
            {
                if (o is NameValueItem item && item.Name != null && item.Name.StartsWith(text, StringComparison.CurrentCultureIgnoreCase))
                {
                    if (first == null)
                        first = item;
                    count++;
                }
            }
            if (first != null)
            {
                box.lstBxRpt.SelectedItem = first;
                box.RtnValue = first.Value;
                box.LastFoundValue = first.Name;
                if (count == 1)
                    box.EnterValue = first.Name;
            }
            box.lstBxRpt.Visible = count > 1;
            box.LayoutChildren();
            return count;
        }

        /// <summary>
        /// Die Schaltfläche wurde geklickt: die Eingabe wird geprüft.
        /// </summary>
        protected virtual void OnButtonClick()
        {
            Validate();
        }

        /// <summary>
        /// Prüft die Eingabe (RegularExpression des Eingabefeldes).
        /// </summary>
        protected virtual void Validate()
        {
            _txtValue.ValidateInput();
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Validate();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            LayoutChildren();
        }

        /// <summary>
        /// Ordnet Beschriftung, Eingabefeld, Schaltfläche und Trefferliste an.
        /// </summary>
        private void LayoutChildren()
        {
            if (_txtValue == null)
                return;
            int h = _txtValue.PreferredHeight;
            Rectangle area = new Rectangle(0, 0, Width, h);
            if (_lblCaption.Visible)
            {
                switch (_captionPosition)
                {
                    case LabelPositions.Top:
                        _lblCaption.Bounds = new Rectangle(0, 0, Width, h);
                        area.Y = h;
                        break;
                    case LabelPositions.Bottom:
                        _lblCaption.Bounds = new Rectangle(0, h, Width, h);
                        break;
                    case LabelPositions.Right:
                        _lblCaption.Bounds = new Rectangle(Width - _captionWidth, 0, _captionWidth, h);
                        area.Width -= _captionWidth;
                        break;
                    default:
                        _lblCaption.Bounds = new Rectangle(0, 0, _captionWidth, h);
                        area.X = _captionWidth;
                        area.Width -= _captionWidth;
                        break;
                }
            }
            _btnAction.Bounds = new Rectangle(area.Right - _btnAction.Width, area.Y, _btnAction.Width, h);
            _txtValue.Bounds = new Rectangle(area.X, area.Y, Math.Max(10, area.Width - _btnAction.Width - 2), h);
            lstBxRpt.Bounds = new Rectangle(area.X, area.Bottom, _txtValue.Width, lstBxRpt.Height);
            int bottom = lstBxRpt.Visible ? lstBxRpt.Bottom : (_lblCaption.Visible && _captionPosition == LabelPositions.Bottom ? _lblCaption.Bottom : area.Bottom);
            if (Height != bottom)
                Height = bottom;
        }
    }
}
