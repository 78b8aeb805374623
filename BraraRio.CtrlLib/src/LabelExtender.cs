namespace BraraRio.CtrlLib
{
    #region

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    using BraraRio.Res;
    using BraraRio.Shared.Ext;

    using Int;

    #endregion

    /// <summary>
    ///     Extends a .NET-Label (<see cref="Label" />) to an extender provider for flexible Labelpositioning.
    /// </summary>
    [ToolboxBitmap(typeof (Label)),
     ProvideProperty("Caption", typeof (Control)),
     ProvideProperty("CaptionWidth", typeof (Control)),
     ProvideProperty("CaptionForeColor", typeof (Control)),
     ProvideProperty("CaptionToolTip", typeof (Control)),
     ProvideProperty("CaptionPosition", typeof (Control))]
    public class LabelExtender : Component, IExtenderProvider
    {
        private IContainer _container;
        /// <summary>
        /// One LabelExtProps per extended control, keyed by the control. Each entry owns a LabelEx
        /// that sits on the extendee's parent and is placed next to the extendee whenever the
        /// extendee moves, resizes, changes font, visibility or enabled state, or gets a handle.
        /// </summary>
        private Hashtable _extendeeList;
        /// <summary>
        /// Created on first need and then shared by every caption label.
        /// </summary>
        private ToolTipHH _toolTip;
        private int _defaultWidth;
        private Color _hoverColor;

        #region Construktors

        /// <exclude />
        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="LabelExtender" />-Klasse
        ///     unter Verwendung
        ///     des angegebenen <see cref="T:System.ComponentModel.IContainer" />.
        /// </summary>
        /// <param name="container">
        ///     Der <see cref="T:System.ComponentModel.IContainer" />, der das neue
        ///     <see cref="LabelExtender" /> enthält.
        /// </param>
        public LabelExtender(IContainer container)
        {
            // Erforderlich für die Unterstützung des Windows.Forms-Komponenten-Designers
            container.Add(this);
        }

        /// <summary>
        ///     Initialisiert eine neue Instanz der <see cref="LabelExtender" />-Klasse.
        /// </summary>
        public LabelExtender()
        {
        }

        #endregion

        /// <summary>
        ///     Gibt alle verwendeten Ressourcen frei.
        /// </summary>
        /// <param name="disposing">
        ///     true, um verwaltete Ressourcen freizugeben; andernfalls false.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this._container != null)
                    this._container.Dispose();
            }

            base.Dispose(disposing);
        }

        #region IExtenderProvider Member

        /// <summary>
        ///     Gibt die Steuerelemente an, die dieser <see cref="T:System.ComponentModel.IComponent" /> erweitern kann.
        ///     Dies kann im Designmodus verwendet werden, um zu überprüfen, ob die Erweitung möglich ist.
        /// </summary>
        /// <param name="extendee">
        ///     Das potenzielle <see cref="Control" /> dieses Erweiterungsanbieter, der erweitert werden soll.
        /// </param>
        /// <returns>
        ///     <see langword="true" /> wenn <paramref name="extendee" /> erweitert werden kann; andernfalls
        ///     <see langword="false" />.
        /// </returns>
        public bool CanExtend(object extendee) => true;

        #endregion

        #region public Properties

        /// <summary>
        ///     Legt die Hintergrundfarbe der erweiterten Label fest, wenn mit der Maus über sie gefahren wird.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color HoverColor
        {
            get => this._hoverColor;
            set
            {
                // Equal values return early so the labels are not laid out again.
                if (value == this._hoverColor)
                    return;

                this._hoverColor = value;

                // No control has been extended yet, so only the stored colour changes.
                if (this._extendeeList == null)
                    return;

                foreach (var de in this._extendeeList)
                {
                    if (de == null)
                        continue;

                    var ext = (DictionaryEntry)de;

                    // Re-lays out every label. The hover colour itself is read on the next
                    // MouseEnter.
                    this.SetLabelPosition((Control)ext.Key, (LabelExtProps)ext.Value);
                }
            }
        }

        /// <summary>
        ///     Gibt die Beschriftungsbreite an, wenn keine gültigen Werte vorhanden sind.
        /// </summary>
        /// <value>The default width.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int DefaultWidth
        {
            get => this._defaultWidth;
            // Only stores the value. Existing labels pick it up the next time they are updated,
            // for captions whose width is negative. A label created by GetExtendedProps also takes
            // this value as its first width.
            set => this._defaultWidth = value;
        }

        #endregion

        #region public Extended-Properties

        /// <summary>
        ///     Holt die Position der Beschriftung für die Erweiterung ab.
        /// </summary>
        /// <param name="extendee">Die <see cref="Control" /> Instanz, welche erweitert wurde.</param>
        /// <returns>Die Position der Beschriftung.</returns>
        [Category("LabelExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public LabelPositions GetCaptionPosition(Control extendee)
        {
            // GetExtendedProps creates the entry on first access, so even the designer reading a
            // value attaches a label and event handlers to the control.
            var props = this.GetExtendedProps(extendee);
            return props != null ? props.Position : LabelPositions.Left;
        }

        /// <summary>
        ///     Sets the position of a label.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="val">The val.</param>
        public void SetCaptionPosition(Control extendee, LabelPositions val)
        {
            var props = this.GetExtendedProps(extendee);

            // Equal values skip the re-layout. The same pattern is used by every Set* method
            // below.
            if (props != null && props.Position == val)
                return;

            if (props != null)
                props.Position = val;

            this.UpdateExtendee(extendee);
        }

        /// <summary>
        ///     Gets the tool tip.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The tool tip.</returns>
        [Category("LabelExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string GetCaptionToolTip(Control extendee)
        {
            var props = this.GetExtendedProps(extendee);

            // Config default. It is read before the lookup, but only returned when there is no
            // entry.
            var ret = Config.Instance.CfgLabel.ToolTip.Text;

            return props != null ? props.ToolTip : ret;
        }

        /// <summary>
        ///     Sets the tool tip.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="val">The value.</param>
        public void SetCaptionToolTip(Control extendee, string val)
        {
            var props = this.GetExtendedProps(extendee);

            if (props != null && props.ToolTip == val)
                return;

            if (props != null)
                props.ToolTip = val;

            this.UpdateExtendee(extendee);
        }

        /// <summary>
        ///     Gets the width of the caption.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The width of a caption.</returns>
        [Category("LabelExtender")]
        [Description("-1 to use the DefaultWidth-Value from LabelExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public int GetCaptionWidth(Control extendee)
        {
            var props = this.GetExtendedProps(extendee);
            // A stored negative width, such as -1, means DefaultWidth is used at layout time. The
            // raw value is returned here.
            return props != null ? props.Width : this._defaultWidth;
        }

        /// <summary>
        ///     Sets the width of the caption.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="val">The value.</param>
        public void SetCaptionWidth(Control extendee, int val)
        {
            var props = this.GetExtendedProps(extendee);

            if (props != null && props.Width == val)
                return;

            if (props != null)
                props.Width = val;

            this.UpdateExtendee(extendee);
        }

        /// <summary>
        ///     Gets the foreground-color of the caption.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The color.</returns>
        [Category("LabelExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Color GetCaptionForeColor(Control extendee)
        {
            var props = this.GetExtendedProps(extendee);

            var c = Config.Instance.CfgLabel.Color;

            return props != null ? props.ForeColor : c;
        }

        /// <summary>
        ///     Sets the foreground-color of the caption.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="val">The value.</param>
        public void SetCaptionForeColor(Control extendee, Color val)
        {
            var props = this.GetExtendedProps(extendee);

            if (props != null && props.ForeColor == val)
                return;

            if (props != null)
                props.ForeColor = val;

            this.UpdateExtendee(extendee);
        }

        /// <summary>
        ///     Gets the caption text.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The caption text.</returns>
        [Category("LabelExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string GetCaption(Control extendee)
        {
            var props = this.GetExtendedProps(extendee);
            return props != null ? props.Caption : string.Empty;
        }


        /// <summary>
        ///     Sets the caption text.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="val">The value.</param>
        public void SetCaption(Control extendee, string val)
        {
            var props = this.GetExtendedProps(extendee);

            if (props != null && props.Caption == val)
                return;

            if (props != null)
                props.Caption = val;

            this.UpdateExtendee(extendee);
        }

        #endregion

        #region private Methods

        /// <summary>
        /// Undoes GetExtendedProps. The handlers removed here must stay the same as the ones added
        /// there, or the extender keeps receiving events from controls it no longer tracks.
        /// </summary>
        private void RemoveExtendee(Control extendee)
        {
            if (this._extendeeList == null)
                return;

            var obj = this._extendeeList[extendee];

            if (obj == null)
                return;

            var props = (LabelExtProps)obj;

            // The entry is removed before the label is disposed, so nothing can update a disposed
            // label through the list.
            this._extendeeList.Remove(extendee);

            extendee.HandleCreated -= this.extendee_HandleCreated;
            extendee.HandleDestroyed -= this.extendee_HandleDestroyed;
            extendee.FontChanged -= this.extendee_FontChanged;
            extendee.EnabledChanged -= this.extendee_EnabledChanged;
            extendee.VisibleChanged -= this.extendee_VisibleChanged;
            extendee.Move -= this.extendee_Move;
            extendee.Resize -= this.extendee_Resize;

            props.Label.MneMonicProcessed -= this.label_MneMonicProcessed;
            props.Label.Click -= this.label_Click;
            props.Label.MouseEnter -= this.label_MouseEnter;
            props.Label.MouseLeave -= this.label_MouseLeave;

            // The label is detached from its parent before it is disposed, so the parent's
            // Controls collection does not keep a disposed child.
            props.Label.Parent?.Controls.Remove(props.Label);
            props.Label.Dispose();
        }

        /// <summary>
        ///     Gets the label extender of the specified extendee control.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>Retruns the label.</returns>
        private LabelEx GetExtendeeLabel(Control extendee) => this._extendeeList != null && this._extendeeList.ContainsKey(extendee)
                                                              && this._extendeeList[extendee] != null
                                                                  ? ((LabelExtProps)this._extendeeList[extendee]).Label
                                                                  : null;

        /// <summary>
        ///     Gets the extended LabelProperties.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The extended properties of the label.</returns>
        private LabelExtProps GetExtendedProps(Control extendee)
        {
            // The table is created lazily. The first extended property access creates it.
            if (this._extendeeList == null)
                this._extendeeList = new Hashtable();

            if (this._extendeeList.ContainsKey(extendee))
                return (LabelExtProps)this._extendeeList[extendee];

            // The label starts on the extendee's parent with DefaultWidth as of now. It is not a
            // tab stop, so tabbing skips it.
            var extender = new LabelEx
                               {
                                   Name = string.Format("{0}_LabelExtender", extendee.Name),
                                   Parent = extendee.Parent,
                                   Size = new Size(this._defaultWidth, extendee.Height),
                                   AutoSize = false,
                                   Visible = extendee.Visible,
                                   TabStop = false,
                                   Cursor = extendee.Cursor,
                                   BackColor = extendee.Parent != null ? extendee.Parent.BackColor : Color.Empty,
                                   BorderStyle = BorderStyle.None,
                                   TextAlign = ContentAlignment.MiddleLeft
                               };

            var props = new LabelExtProps(extender);

            // The entry is registered before the handlers are attached, so handlers raised from
            // now on can find it.
            this._extendeeList.Add(extendee, props);

            extendee.HandleCreated += this.extendee_HandleCreated;
            extendee.HandleDestroyed += this.extendee_HandleDestroyed;
            extendee.FontChanged += this.extendee_FontChanged;
            extendee.EnabledChanged += this.extendee_EnabledChanged;
            extendee.VisibleChanged += this.extendee_VisibleChanged;
            extendee.Move += this.extendee_Move;
            extendee.Resize += this.extendee_Resize;

            extender.MneMonicProcessed += this.label_MneMonicProcessed;
            extender.Click += this.label_Click;
            extender.MouseEnter += this.label_MouseEnter;
            extender.MouseLeave += this.label_MouseLeave;

            return props;
        }

        /// <summary>
        ///     Gets the extendee parent.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <returns>The parent.</returns>
        private Control GetExtendeeParent(Control extendee) => extendee.Parent != null && this._extendeeList.ContainsKey(extendee.Parent)
                                                                   ? extendee.Parent
                                                                   : null;

        /// <summary>
        ///     Sets the position of the label.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        /// <param name="props">The label.</param>
        private void SetLabelPosition(Control extendee, LabelExtProps props)
        {
            // An extendee or label that is already disposed only removes the entry. Nothing is
            // positioned.
            if (extendee == null || extendee.IsDisposed || props.Label.IsDisposed)
            {
                this.RemoveExtendee(extendee);
                return;
            }

            // The label gets its own Font instance, so disposing or changing the extendee's font
            // does not affect it.
            props.Label.Font = (Font)extendee.Font.Clone();

            // Example: Width -1 with DefaultWidth 80 gives 80. Width 0 gives a zero-wide label.
            var width = props.Width < 0 ? this._defaultWidth : props.Width;

            // In right-to-left mode the text is right-aligned, and the Left and Right offsets are
            // computed differently from the left-to-right branch below.
            if (extendee.RightToLeft == RightToLeft.Yes)
            {
                props.Label.TextAlign = ContentAlignment.MiddleRight;

                switch (props.Position)
                {
                    case LabelPositions.Left:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = width;
                        props.Label.Height = extendee.Height;
                        props.Label.Left = extendee.Left + extendee.Width;
                        props.Label.Top = extendee.Top;
                        break;
                    case LabelPositions.Right:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = width;
                        props.Label.Height = extendee.Height;
                        props.Label.Left = extendee.Left - width;
                        props.Label.Top = extendee.Top;
                        break;
                    case LabelPositions.Top:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = extendee.Width;
                        props.Label.Height = extendee.Height / 2;
                        props.Label.Left = extendee.Left;
                        props.Label.Top = extendee.Top - (extendee.Height / 2);
                        break;
                    case LabelPositions.Bottom:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = extendee.Width;
                        props.Label.Height = extendee.Height / 2;
                        props.Label.Left = extendee.Left;
                        props.Label.Top = extendee.Top + (extendee.Height / 2);
                        break;
                    default:
                        props.Label.Visible = false;
                        break;
                }
            }
            else
            {
                props.Label.TextAlign = ContentAlignment.MiddleLeft;

                switch (props.Position)
                {
                    // Example: extendee Left 120, width 80, so the label sits at Left 40 and ends
                    // where the extendee begins.
                    case LabelPositions.Left:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = width;
                        props.Label.Height = extendee.Height;
                        props.Label.Left = extendee.Left - width;
                        props.Label.Top = extendee.Top;
                        break;
                    case LabelPositions.Right:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = width;
                        props.Label.Height = extendee.Height;
                        props.Label.Left = extendee.Left + extendee.Width;
                        props.Label.Top = extendee.Top;
                        break;
                    // Top and Bottom use half the extendee's height. Example: Top 50, Height 24
                    // gives a label 12 high at Top 38.
                    case LabelPositions.Top:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = extendee.Width;
                        props.Label.Height = extendee.Height / 2;
                        props.Label.Left = extendee.Left;
                        props.Label.Top = extendee.Top - (extendee.Height / 2);
                        break;
                    case LabelPositions.Bottom:
                        props.Label.Visible = extendee.Visible;
                        props.Label.Width = extendee.Width;
                        props.Label.Height = extendee.Height / 2;
                        props.Label.Left = extendee.Left;
                        props.Label.Top = extendee.Top + (extendee.Height / 2);
                        break;
                    // A position outside the enum hides the label instead of placing it.
                    default:
                        props.Label.Visible = false;
                        break;
                }
            }

            // The shared tooltip is only created once some caption has a non-empty tooltip text.
            if (props.ToolTip.IsNotNothingOrEmpty() && this._toolTip == null)
            {
                // Theme and balloon style come from ControlHelper so captions match the other
                // tooltips.
                this._toolTip = new ToolTipHH
                                    {
                                        Theme = ControlHelper.Theme,
                                        IsBalloon = ControlHelper.IsBalloon,
                                        ReshowPeriod = 20,
                                        InitialDelay = 150
                                    };
            }

            // Every later label gets its text registered once the tooltip exists.
            if (this._toolTip != null && props.ToolTip != null)
                this._toolTip.SetToolTipText(props.Label, props.ToolTip);
        }

        /// <summary>
        ///     Gets the extendee by its label.
        /// </summary>
        /// <param name="label">The label.</param>
        /// <returns>The extendee control.</returns>
        private Control GetExtendeeByLabel(LabelEx label) => this._extendeeList.Cast<DictionaryEntry>()
                                                                 .Where(de => de.Value != null && ((LabelExtProps)de.Value).Label == label)
                                                                 .Select(de => (Control)de.Key).FirstOrDefault();

        /// <summary>
        ///     Extended control HandleDestroyed-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_HandleDestroyed(object sender, EventArgs e)
        {
            // The entry and its label are discarded when the handle goes for good; a handle that is
            // recreated (e.g. after RightToLeft changes) keeps them, and HandleCreated updates them.
            if (!((Control)sender).RecreatingHandle)
                this.RemoveExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control FontChanged-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_FontChanged(object sender, EventArgs e)
        {
            // Guards against a font change arriving from a control whose entry is already gone.
            if (this._extendeeList.ContainsKey((Control)sender))
                this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control HandleCreated-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_HandleCreated(object sender, EventArgs e)
        {
            this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control EnabledChanged-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_EnabledChanged(object sender, EventArgs e)
        {
            this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control VisibleChanged-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_VisibleChanged(object sender, EventArgs e)
        {
            this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control Move-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_Move(object sender, EventArgs e)
        {
            this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extended control Resize-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void extendee_Resize(object sender, EventArgs e)
        {
            this.UpdateExtendee((Control)sender);
        }

        /// <summary>
        ///     Extender label MneMonicProcessed-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void label_MneMonicProcessed(object sender, EventArgs e)
        {
            var label = (LabelEx)sender;

            // Only captions whose text ends in "+" move focus to their control on mnemonic.
            if (string.IsNullOrEmpty(label.Text) || !label.Text.EndsWith("+"))
                return;

            var extendee = this.GetExtendeeByLabel(label);

            if (extendee == null)
                return;

            // A control that cannot take focus is made current through ParentHelper instead.
            if (extendee.CanFocus)
                extendee.Focus();
            else
                ParentHelper.SetCurrentControl(extendee);
        }

        /// <summary>
        ///     Extender label Click-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void label_Click(object sender, EventArgs e)
        {
            // A click on the caption acts on its control, the same as the mnemonic.
            var extendee = this.GetExtendeeByLabel((LabelEx)sender);

            if (extendee == null)
                return;

            if (extendee.CanFocus)
                extendee.Focus();
            else
                ParentHelper.SetCurrentControl(extendee);
        }

        /// <summary>
        ///     Extender label MouseLeave-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void label_MouseLeave(object sender, EventArgs e)
        {
            var label = (LabelEx)sender;
            label.BackColor = label.Parent.BackColor;
        }

        /// <summary>
        ///     Extender label MouseEnter-event.
        /// </summary>
        /// <param name="sender">The sender object.</param>
        /// <param name="e">The EventArgs.</param>
        private void label_MouseEnter(object sender, EventArgs e)
        {
            var label = (LabelEx)sender;
            // An empty HoverColor means no highlight. The parent's background is kept.
            label.BackColor = this._hoverColor != Color.Empty ? this._hoverColor : label.Parent.BackColor;
        }

        /// <summary>
        ///     Updates the extendee.
        /// </summary>
        /// <param name="extendee">The extendee.</param>
        private void UpdateExtendee(Control extendee)
        {
            // Returns early unless the control has a registered entry with a label. The label also
            // needs a parent to live on.
            if (this._extendeeList == null || extendee == null || extendee.Parent == null || this.GetExtendeeByLabel(this.GetExtendeeLabel(extendee)) == null)
                return;

            var props = (LabelExtProps)this._extendeeList[extendee];

            if (props == null)
                return;

            var bgColor = extendee.Parent.BackColor;

            // A transparent parent colour is replaced by the colour ControlHelper resolves from
            // the parent chain.
            if (bgColor == Color.Transparent)
            {
                bgColor = ControlHelper.GetParentBackColor(extendee.Parent);
            }

            var l = props.Label;

            if (l == null)
                return;

            // The parent is set first so the label shares the extendee's coordinate space.
            // SetLabelPosition copies the extendee's Left and Top directly.
            l.Parent = extendee.Parent;
            l.Text = props.Caption;
            l.BackColor = bgColor;
            l.ForeColor = props.ForeColor;

            // Layout runs last, after text and colours are set.
            this.SetLabelPosition(extendee, props);
        }

        #endregion
    }

    /// <summary>
    ///     Extended Labelproperties
    /// </summary>
    internal class LabelExtProps
    {
        #region Construktors

        public LabelExtProps(LabelEx label)
        {
            // The label is fixed for the lifetime of the entry. Only the other settings change.
            this._label = label;
        }

        #endregion

        #region public Properties

        public LabelEx Label => this._label;

        #endregion

        #region private Fields

        private LabelEx _label;
        private LabelPositions _position = LabelPositions.Left;
        private Color _foreColor;
        private string _tooltip;
        private string _caption;
        private int _width = -1;

        #endregion

        #region public Properties

        public LabelPositions Position
        {
            get => this._position;
            set => this._position = value;
        }

        public Color ForeColor
        {
            // An unset colour, Color.Empty, falls back to the configured label colour.
            get => this._foreColor != Color.Empty ? this._foreColor : Config.Instance.CfgLabel.Color;
            set => this._foreColor = value;
        }

        public string ToolTip
        {
            // A null or empty tooltip falls back to the configured tooltip text, so this getter
            // can still return text when none was set.
            get => this._tooltip.IsNotNothingOrEmpty() ? this._tooltip : Config.Instance.CfgLabel.ToolTip.Text;
            set => this._tooltip = value;
        }

        public string Caption
        {
            get => this._caption;
            set => this._caption = value;
        }

        public int Width
        {
            get => this._width;
            set => this._width = value;
        }

        #endregion
    }
}
