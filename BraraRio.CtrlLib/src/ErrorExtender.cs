/*
 * Keeps one entry per extended control in a hashtable, created the first time an error text or
 * type is set, and that entry holds a 16-pixel picture box used as the mark. Every setter and
 * every watched control event (handle created, enabled, visible, move, resize) runs
 * UpdateExtendee, which decides from type and text whether the mark shows and places it right of
 * the control on the same parent. Getters never create an entry and fall back to None or an empty
 * string. An entry, with its picture and event hooks, is dropped once the control's handle goes
 * away while the control is being disposed.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms.Design;
using System.Windows.Forms;


namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Extender provider that adds ErrorText and ErrorType properties to every Control on the
    /// design surface, shown with an icon beside the control.
    /// </summary>
    [ProvideProperty("ErrorText", typeof(Control))]
    [ProvideProperty("ErrorType", typeof(Control))]
    [ToolboxBitmap(typeof(System.Windows.Forms.ErrorProvider))]
    public partial class ErrorExtender : Component, IExtenderProvider
    {
        /// <summary>
        /// Maps each extended Control to its ErrorExtProps; GetExtendedProps adds entries and
        /// RemoveExtendee removes them.
        /// </summary>
        private System.Collections.Hashtable _extendeeList;
        private System.Collections.Hashtable _extendeeListResized;
        /// <summary>
        /// One tooltip shared by all mark pictures, carrying each picture's error text.
        /// </summary>
        private ToolTipHH _toolTip;
        /// <summary>
        /// Gap in pixels between the right edge of a control and its mark.
        /// </summary>
        private int _padding;
        #region Construction & Destruction
        /// <summary>
        /// Any Control can be extended; non-controls get no ErrorText or ErrorType in the designer.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }
        /// <summary>
        /// Adding itself to the container lets the form dispose the extender together with its
        /// other components.
        /// </summary>
        public ErrorExtender(IContainer container)
            : this()
        {
            if (container != null)
                container.Add(this);
        }
        public ErrorExtender()
        {
            _extendeeList = new Hashtable();
            _extendeeListResized = new Hashtable();
            _toolTip = new ToolTipHH();
            _padding = 3;
        }
        #endregion
        #region Public & Protected Methods
        /// <summary>
        /// Hidden from designer serialization so the count is never written into generated form
        /// code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int GetErrorCount()
        {
            // Controls that show a mark (a type other than None and a text).
            return GetErrorExtendees().Count;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Control> GetErrorExtendees()
        {
            // Hashtable order is unspecified, so the list order need not match the order in which
            // controls were added.
            List<Control> list = new List<Control>();
            foreach (DictionaryEntry de in _extendeeList)
            {
                ErrorExtProps props = (ErrorExtProps)de.Value;
                // Same test UpdateExtendee uses to show a mark, except that controls which are
                // hidden but carry an error are still listed.
                if (props.ErrorType != ErrorTypes.None && !string.IsNullOrEmpty(props.ErrorText))
                    list.Add((Control)de.Key);
            }
            return list;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErrorExtProps GetErrorExtendee(Control control)
        {
            // null for a control that never got error settings.
            return control == null ? null : (ErrorExtProps)_extendeeList[control];
        }
        /// <summary>
        /// Visible serialization makes the designer persist the per-control ErrorType value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ErrorExtender")]
        public ErrorTypes GetErrorType(Control extendee)
        {
            ErrorExtProps props = GetErrorExtendee(extendee);
            // Reading never creates an entry; a control without one reports None.
            return props == null ? ErrorTypes.None : props.ErrorType;
        }
        public void SetErrorType(Control extendee,ErrorTypes val)
        {
            if (extendee == null)
                return;
            // Setting creates the entry if needed and then refreshes the mark at once.
            GetExtendedProps(extendee).ErrorType = val;
            UpdateExtendee(extendee);
        }
        [Category("ErrorExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string GetErrorText(Control extendee)
        {
            ErrorExtProps props = GetErrorExtendee(extendee);
            return props == null ? string.Empty : props.ErrorText;
        }
        public void SetErrorText(Control extendee,string val)
        {
            if (extendee == null)
                return;
            GetExtendedProps(extendee).ErrorText = val;
            UpdateExtendee(extendee);
        }
        /// <summary>
        /// Sets text and type of the error shown beside the control.
        /// </summary>
        public void SetError(Control extendee, string text, ErrorTypes type)
        {
            // Text is set before type and each setter refreshes the mark, so it is updated twice;
            // in between it pairs the new text with the old type.
            SetErrorText(extendee, text);
            SetErrorType(extendee, type);
        }
        private void RemoveExtendee(Control extendee)
        {
            ErrorExtProps props = GetErrorExtendee(extendee);
            if (props == null)
                return;
            // Detaches the same six handlers GetExtendedProps attached, so no further events reach
            // UpdateExtendee; removing the entry afterwards drops the extender's reference to the
            // control.
            extendee.HandleDestroyed -= extendee_HandleDestroyed;
            extendee.HandleCreated -= extendee_HandleCreated;
            extendee.EnabledChanged -= extendee_EnabledChanged;
            extendee.VisibleChanged -= extendee_VisibleChanged;
            extendee.Move -= extendee_Move;
            extendee.Resize -= extendee_Resize;
            // The tooltip text is cleared before the picture is disposed.
            _toolTip.SetToolTipText(props.Picture, null);
            props.Picture.Dispose();
            _extendeeList.Remove(extendee);
        }
        /// <summary>
        /// Shows the mark with its image and tooltip, or hides it for type None or no text.
        /// </summary>
        private void UpdateExtendee(Control extendee)
        {
            ErrorExtProps props = GetErrorExtendee(extendee);
            if (props == null)
                return;
            // Both a type other than None and a non-empty text are needed; for example ErrorType
            // Error with a null text hides the mark.
            bool show = props.ErrorType != ErrorTypes.None && !string.IsNullOrEmpty(props.ErrorText);
            if (show)
            {
                // GetImage builds the image on every refresh, and the position is recomputed so
                // moves and resizes keep the mark beside the control.
                props.Picture.Image = GetImage(props.ErrorType);
                _toolTip.SetToolTipText(props.Picture, props.ErrorText);
                SetPicturePosition(extendee, props);
            }
            // A hidden control hides its mark too, even while an error is set.
            props.Picture.Visible = show && extendee.Visible;
        }
        private ErrorExtProps GetExtendedProps(Control extendee)
        {
            // Created on first use, with the mark and the extendee's events.
            ErrorExtProps props = GetErrorExtendee(extendee);
            if (props == null)
            {
                // Starts hidden and outside the tab order; Zoom scales the icon into the 16 by 16
                // box.
                PictureBox picture = new PictureBox { Size = new Size(16, 16), SizeMode = PictureBoxSizeMode.Zoom, Visible = false, TabStop = false };
                picture.Click += picture_Click;
                props = new ErrorExtProps(picture);
                _extendeeList[extendee] = props;
                extendee.HandleDestroyed += extendee_HandleDestroyed;
                extendee.HandleCreated += extendee_HandleCreated;
                extendee.EnabledChanged += extendee_EnabledChanged;
                extendee.VisibleChanged += extendee_VisibleChanged;
                extendee.Move += extendee_Move;
                // These events drive later refreshes; RemoveExtendee detaches exactly this set.
                extendee.Resize += extendee_Resize;
            }
            return props;
        }
        /// <summary>
        /// The mark sits right of the extendee, _padding pixels away, vertically centred.
        /// </summary>
        private void SetPicturePosition(Control extendee,ErrorExtProps props)
        {
            Control parent = GetExtendeeParent(extendee);
            // Without a parent there is nowhere to add the mark, so it keeps its old place.
            if (parent == null)
                return;
            // The picture becomes a sibling of the control so both use the parent's coordinates;
            // it is re-added only after the control has moved to another parent.
            if (props.Picture.Parent != parent)
                parent.Controls.Add(props.Picture);
            // Example: Right 120, Top 10, Height 21 gives X = 123 and Y = 10 + (21 - 16) / 2 = 12
            // with integer division.
            props.Picture.Location = new Point(extendee.Right + _padding, extendee.Top + (extendee.Height - props.Picture.Height) / 2);
            // Keeps the mark above sibling controls that overlap it.
            props.Picture.BringToFront();
        }
        private Control GetExtendeeParent(Control extendee)
        {
            return extendee.Parent;
        }
        private Image GetImage(ErrorTypes type)
        {
            // None, Error and any other value fall to the error icon; maxTop and minBottom share
            // the warning icon.
            switch (type)
            {
                case ErrorTypes.Information:
                    return SystemIcons.Information.ToBitmap();
                case ErrorTypes.Warning:
                case ErrorTypes.maxTop:
                case ErrorTypes.minBottom:
                    return SystemIcons.Warning.ToBitmap();
                case ErrorTypes.locked:
                    return BraraRio.CtrlLib.Resources.Images._lock;
                default:
                    return SystemIcons.Error.ToBitmap();
            }
        }
        private void extendee_HandleDestroyed(object sender,EventArgs e)
        {
            Control extendee = (Control)sender;
            // WinForms also destroys a handle when it recreates it for a live control; only a
            // disposing or disposed control loses its entry, otherwise HandleCreated refreshes the
            // mark on the new handle.
            if (extendee.IsDisposed || extendee.Disposing)
                RemoveExtendee(extendee);
        }
        private void extendee_HandleCreated(object sender,EventArgs e)
        {
            UpdateExtendee((Control)sender);
        }
        private void extendee_EnabledChanged(object sender,EventArgs e)
        {
            UpdateExtendee((Control)sender);
        }
        private void extendee_VisibleChanged(object sender,EventArgs e)
        {
            UpdateExtendee((Control)sender);
        }
        private void extendee_Move(object sender,EventArgs e)
        {
            UpdateExtendee((Control)sender);
        }
        private void extendee_Resize(object sender,EventArgs e)
        {
            UpdateExtendee((Control)sender);
        }
        /// <summary>
        /// A click on the mark shows its error text at once.
        /// </summary>
        private void picture_Click(object sender,EventArgs e)
        {
            Control picture = (Control)sender;
            // Shows the same text the tooltip carries, anchored at the clicked picture.
            _toolTip.Show(_toolTip.GetToolTipText(picture), picture);
        }
        #endregion
    }

}
