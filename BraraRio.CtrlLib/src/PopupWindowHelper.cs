/*
 * Couples a popup form with an application-wide message filter that decides when the popup should
 * close. For each message whose code is in the listed set, the filter raises the popup to the top
 * and returns false, so input still reaches its normal target. On one further code the filter also
 * checks whether the cursor is outside both the popup and the owner's PopupControl. If so, it
 * raises PopupCancel with the popup and cursor position, and then calls owner.HidePopup unless a
 * handler set Cancel.
 */
namespace BraraRio.CtrlLib
{
    #region

    using System;
    using System.Windows.Forms;

    #endregion

    /// <summary>
    /// Carries the popup form that has been closed to handlers.
    /// </summary>
    public class PopupClosedEventArgs : EventArgs
    {
        private Form popup;

        #region Properties

        public Form Popup => this.popup;

        #endregion

        #region Construktors

        public PopupClosedEventArgs(Form popup)
        {
            this.popup = popup;
        }

        #endregion
    }

    /// <summary>
    /// Built with the popup and the screen cursor position at the moment of the click; handlers set
    /// Cancel to keep the popup open.
    /// </summary>
    public class PopupCancelEventArgs : EventArgs
    {
        private Form popup;
        private System.Drawing.Point location;
        private bool cancel;

        #region Construktors

        public PopupCancelEventArgs(Form popup, System.Drawing.Point location)
        {
            this.popup = popup;
            this.location = location;
        }

        #endregion

        #region properties

        public Form Popup => this.popup;

        public System.Drawing.Point CursorLocation => this.location;

        /// <summary>
        /// Starts false, so the popup is hidden unless a PopupCancel handler sets this to true.
        /// </summary>
        public bool Cancel
        {
            get => this.cancel;
            set => this.cancel = value;
        }

        #endregion
    }

    public class PopupWindowHelperMessageFilter : IMessageFilter
    {
        /// <summary>
        /// Backing delegate for PopupCancel; it is null while no handler is attached, which
        /// OnCancelPopup checks.
        /// </summary>
        private PopupCancelEventHandler _popupCancel;
        private Form popup;
        private PopupWindowHelper owner;

        public event PopupCancelEventHandler PopupCancel
        {
            add => this._popupCancel += value;
            remove => this._popupCancel -= value;
        }

        #region Construktors

        public PopupWindowHelperMessageFilter(PopupWindowHelper owner)
        {
            this.owner = owner;
        }

        #endregion

        #region Properties

        public Form Popup
        {
            get => this.popup;
            set => this.popup = value;
        }

        #endregion

        #region IMessageFilter Member

        /// <summary>
        /// Popup must be assigned before the filter is added, because every handled message reads
        /// popup.Handle.
        /// </summary>
        public bool PreFilterMessage(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x100:

                case 0x101:

                case 0x102:

                case 0x103:

                case 0x104:

                case 0x109:

                case 0x10c:

                case 0x200:

                case 0x203:

                case 0x205:

                case 0x206:

                case 0x207:

                case 0x20b:

                case 0xa4:

                // All codes from the list down to this one share this branch: the popup is raised
                // and the message passes on unchanged.
                case 0x9c:
                    ParentHelper.BringToTop(this.popup.Handle);
                    return false;

                // This code raises the popup and falls through to the shared return false.
                case 0x20a:
                    ParentHelper.BringToTop(this.popup.Handle);
                    break;

                // This code also runs the outside-click test after raising the popup.
                case 0x201:
                    ParentHelper.BringToTop(this.popup.Handle);
                    this.OnMouseDown();
                    break;
            }

            // Messages are never consumed, whether or not they are in the list.
            return false;
        }

        #endregion

        private void OnMouseDown()
        {
            // The test is "popup is null, or the cursor is neither inside the popup bounds nor
            // inside PopupControl's client area in screen coordinates". For example, with a popup
            // at (100,100) of size 200x150 and no PopupControl, a click at (50,50) closes it.
            if (this.popup == null
                || !(this.popup.Bounds.Contains(Control.MousePosition)
                     || this.owner.PopupControl != null
                     && this.owner.PopupControl.RectangleToScreen(this.owner.PopupControl.ClientRectangle).Contains(Control.MousePosition)))
            {
                var e = new PopupCancelEventArgs(this.popup, Control.MousePosition);
                this.OnCancelPopup(e);

                if (!e.Cancel)
                    this.owner.HidePopup();
            }
        }

        protected virtual void OnCancelPopup(PopupCancelEventArgs e)
        {
            if (this._popupCancel != null)
                this._popupCancel(this, e);
        }
    }
}
