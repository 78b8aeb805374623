/*
 * Builds a vertical group of Radiobox options from one semicolon-separated string and reports
 * changes in the selection. Setting RadioText clears the children and creates one Radiobox per
 * part, tagging each with its zero-based position. SelectedIndex, DisabledIndex, HighlightIndex
 * and the events all use that Tag as their key. The disabled and highlight index lists are kept in
 * fields and applied both to existing children and at every rebuild. Each child's Layout, Resize
 * and CheckedChanged handlers stack the options with the _abstand gap, give them a common width
 * and raise Click and ValueChanged.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BraraRio;

namespace BraraRio.CtrlLib
{
    [ToolboxBitmap(typeof(RadioGroup))]
    public class RadioGroup : UserControl
    {
        /// <summary>
        /// Raised from radio_CheckedChanged, which runs for the option being unchecked as well as
        /// for the one being checked, so one change of selection raises it twice.
        /// </summary>
        public event RadioGroupClick Click;
        public delegate void RadioGroupClick(object sender, RadioGroupEventArgs e);

        public event EventHandler ValueChanged;

        #region DataMembers
        private string _text = null;
        /// <summary>
        /// Starts at 1 and is applied only by the SelectedIndex setter, never by BuildRadio.
        /// </summary>
        private int _selectedIdx = 1;
        private int _abstand = 5;
        private List<int> _disabledIndex = new List<int>();
        private List<int> _highlightIndex = new List<int>();
        /// <summary>
        /// Set only when the height is 17 at construction and the scale factor is not 1; InitLayout
        /// then scales the height.
        /// </summary>
        private bool _highDPI = false;
        #endregion

        #region Construtors
        public RadioGroup()
        {
            if (base.Height == 17 && Scaling.CurScaleFactor != 1.0f)
            {
                _highDPI = true;
            }
            InitializeComponent();
        }
        #endregion

        protected override void InitLayout()
        {
            base.InitLayout();
            if (_highDPI)
            {
                // At a scale of 1.25 this gives Convert.ToInt32(21.25) = 21.
                base.Height = Convert.ToInt32(17 * Scaling.CurScaleFactor);
            }
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Gaining focus checks an option, so focusing the group can change the selection and
            // raise Click and ValueChanged.
            if (ControlExtension.DescendantsTraverse(this, c => c is Radiobox && c.Visible).Count<Control>() > 0)
            {
                Radiobox ctrlRb = ControlExtension.DescendantsTraverse(this, c => c is Radiobox && c.Visible).FirstOrDefault() as Radiobox;
                ctrlRb.Focus();
                // A disabled first option cannot take the check, so the first option that is both
                // enabled and visible is used instead; if there is none, nothing is checked.
                if (ctrlRb.Enabled == true)
                {
                    ctrlRb.Checked = true;
                    ctrlRb.Focus();
                }
                else
                {
                    if (ControlExtension.DescendantsTraverse(this, c => c is Radiobox && c.Enabled && c.Visible).Count<Control>() > 0)
                    {
                        ctrlRb = ControlExtension.DescendantsTraverse(this, c => c is Radiobox && c.Enabled && c.Visible).FirstOrDefault() as Radiobox;
                        ctrlRb.Checked = true;
                        ctrlRb.Focus();
                    }
                    else
                        return;
                }
            }
            else
                return;
        }

        #region Properties

        [Category("Appearance")]
        [Description("Setzen der Radio Button Texte (getrennt durch ein Semikolon)")]
        public string RadioText
        {
            set
            {
                // Any options built before are discarded. SelectedIndex must be set after this to
                // check an option, because BuildRadio does not apply _selectedIdx.
                _text = value;

                // Rebuilding keeps the disabled and highlight lists.
                BuildRadio();
            }
            get
            {
                return _text;
            }
        }

        [Category("Appearance")]
        [Description("Setzen des Radio Buttons (0 basierend)")]
        public int SelectedIndex
        {
            set
            {
                // An index with no matching Tag, such as 5 when there are three options, checks
                // nothing and leaves the current option checked.
                _selectedIdx = value;

                SetSelectedIndex();
            }
            get
            {
                return _selectedIdx;
            }
        }

        [Category("Appearance")]
        [Description("Abstand zw. den Radio's in Pixel)")]
        [DefaultValue(5)]
        public int Abstand
        {
            set
            {
                // The value is only stored; the new gap shows up at the next layout pass of an
                // option.
                _abstand = value;
            }
            get
            {
                return _abstand;
            }
        }

        static Func<Control, Radiobox> DisabledIndexSelector = ctl => ctl as Radiobox;

        [Category("Appearance")]
        [Description("Indizes, kommasepariert, die gesperrt sein sollen")]
        [DefaultValue("")]
        public string DisabledIndex
        {
            set
            {
                // A null value throws here. Parts that are not integers are skipped, so "1, x,3"
                // adds 1 and 3.
                string[] indizes = value.Split(',');

                foreach( string index in indizes )
                {
                    int idx;
                    if( int.TryParse( index.Trim(), out idx ) )
                    {
                        // Indices are only ever added, never removed, so assigning "" or a shorter
                        // list re-enables nothing.
                        if( !_disabledIndex.Contains( idx ) )
                            _disabledIndex.Add( idx );
                    }
                }

                // Gesperrte Optionen sperren
                foreach( Control c in this.Controls )
                {
                    // Each child is matched by the int Tag that BuildRadio gave it.
                    if( c is Radiobox )
                        c.Enabled = !_disabledIndex.Contains( (int)c.Tag );
                }
            }
            get
            {
                return string.Join( ",", _disabledIndex );
            }
        }

        [Category("Appearance")]
        [Description("Indizes, kommasepariert, die hervorgehoben werden sollen")]
        [DefaultValue("")]
        public string HighlightIndex
        {
            set
            {
                // Parsed the same way as DisabledIndex: parts that are not integers are skipped,
                // and indices build up without ever being removed.
                string[] indizes = value.Split(',');

                foreach (string index in indizes)
                {
                    int idx;
                    if (int.TryParse(index.Trim(), out idx))
                    {
                        if (!_highlightIndex.Contains(idx))
                            _highlightIndex.Add(idx);
                    }
                }
                foreach (Control c in this.Controls)
                {
                    if (c is Radiobox)
                        ((Radiobox)c).HighLight = _highlightIndex.Contains((int)c.Tag);
                }
            }
            get
            {
                return string.Join(",", _highlightIndex);
            }
        }
        #endregion
        
        #region Methods

        private void BuildRadio()
        {
            this.Controls.Clear();

            if(String.IsNullOrEmpty(_text))
            {
                System.Diagnostics.Debug.Assert(false, "RadioButton Text is empty, set the text!");
                return;
            }

            // An option is made for every part, including empty ones: "A;;B" yields three options,
            // and the middle one keeps no text because Radiobox.Text ignores "".
            string[] radios = _text.Split(';');

            for(int iIndex = 0; iIndex < radios.Length ; ++iIndex)
            {
                string text = radios[iIndex];

                Radiobox radio = new Radiobox();
                // This position is provisional; radio_Layout later restacks all children by their
                // actual heights.
                radio.Location = new Point(0, _abstand * iIndex);
                // Radiobox sizes itself to its text when painted.
                radio.AutoSize = false;
                radio.Text = text;
                // This zero-based position, stored as an int, is what every index lookup compares
                // against.
                radio.Tag = iIndex;
                radio.Layout += new LayoutEventHandler(radio_Layout);
                radio.CheckedChanged += new EventHandler(radio_CheckedChanged);
                radio.Resize += new EventHandler(radio_Resize);
                if(_disabledIndex.Contains(iIndex))
                    radio.Enabled = false;

                if(_highlightIndex.Contains(iIndex))
                    radio.HighLight = true;

                this.Controls.Add(radio);
            }
        }

        private void SetSelectedIndex()
        {
            foreach(Control ctl in this.Controls)
            {
                if( ctl is Radiobox && (int)ctl.Tag == _selectedIdx )
                {
                    Radiobox radio = (Radiobox)ctl;
                    radio.Checked = true;
                    break;
                }
            }
        }


        #region Events

        /// <summary>
        /// Stacks the options in Controls order with a gap of _abstand between them.
        /// </summary>
        private void radio_Layout(object sender, LayoutEventArgs e)
        {
            // With heights of 17 and a gap of 5, the tops come out as 0, 22 and 44. Every child
            // control is placed, not only Radiobox children.
            int iHeight = 0;
            foreach(Control ctl in this.Controls)
            {
                ctl.Top = iHeight;
                iHeight += ctl.Height + _abstand;
            }
        }

        private void radio_CheckedChanged(object sender, EventArgs e)
        {
            // Click carries the sender's Tag as Index together with its Text, while ValueChanged
            // gets null event args.
            if(this.Click != null)
            {
                RadioGroupEventArgs args = new RadioGroupEventArgs();
                Radiobox radio = (Radiobox)sender;
                args.Index = (int)radio.Tag;
                args.Text = radio.Text;
                this.Click(this, args);
            }

            if(this.ValueChanged != null)
                this.ValueChanged(this, null);
        }

        private void radio_Resize(object sender, EventArgs e)
        {
            // Widths only ever grow to match the widest option, so the Resize events raised by
            // these assignments settle without any further change.
            int maxWidth = 0;

            foreach(Control ctl in this.Controls)
                if(ctl is Radiobox && ctl.Width > maxWidth)
                    maxWidth = ctl.Width;

            foreach(Control ctl in this.Controls)
                if(ctl is Radiobox)
                    ctl.Width = maxWidth;
        }
        #endregion
        #endregion

        protected override void Dispose( bool disposing )
        {
            // The components container is disposed only when disposing is true, that is, from
            // Dispose() and not from a finalizer.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Designer-Code
        /// <summary>
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // _abstand
            // 
            this._abstand = 5;
            // 
            // RadioGroup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "RadioGroup";
            this.Size = new System.Drawing.Size(112, 80);
            this.ResumeLayout(false);
        }
        #endregion
    }

    /// <summary>
    /// Carries the index and text of the option that changed. The setters are internal, so only
    /// this assembly fills them in.
    /// </summary>
    public class RadioGroupEventArgs : System.EventArgs
    {
        private string _text;
        private int _index;

        public string Text
        {
            get
            {
                return this._text;
            }
            internal set
            {
                this._text = value;
            }
        }

        public int Index
        {
            get
            {
                return this._index;
            }
            internal set
            {
                this._index = value;
            }
        }

        public override string ToString()
        {
            // Formats as the text, a space and then the index, for example "Yes 0".
            return string.Format("{0} {1}", (object)this._text, (object)this._index);
        }
    }
}
