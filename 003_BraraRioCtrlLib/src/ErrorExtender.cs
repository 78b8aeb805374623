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
    public class ErrorExtender : Component, IExtenderProvider
    {
        private System.Collections.Hashtable _extendeeList;
        private System.Collections.Hashtable _extendeeListResized;
        private ToolTipHH _toolTip;
        private int _padding;
        #region Construction & Destruction
        /// <summary>
        /// Any Control can be extended; non-controls get no ErrorText or ErrorType in the designer.
        /// </summary>
        public bool CanExtend(object extendee)
        {
            return extendee is Control;
        }
        public ErrorExtender(IContainer container)
        {
        }
        public ErrorExtender()
        {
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
            // Returns zero in every case here, regardless of what ErrorText or ErrorType has been
            // set.
            return 0;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<Control> GetErrorExtendees()
        {
            // Returns null rather than an empty list, so callers must check for null before
            // iterating.
            return null;
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ErrorExtProps GetErrorExtendee(Control control)
        {
            // Returns null for any control, including one that has error settings.
            return null;
        }
        /// <summary>
        /// Visible serialization makes the designer persist the per-control ErrorType value.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Category("ErrorExtender")]
        public ErrorTypes GetErrorType(Control extendee)
        {
            // Yields the default enum member for every control, so earlier SetErrorType calls have
            // no effect on the result.
            return default(ErrorTypes);
        }
        public void SetErrorType(Control extendee,ErrorTypes val)
        {
        }
        [Category("ErrorExtender")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string GetErrorText(Control extendee)
        {
            // Returns null rather than an empty string for every control.
            return null;
        }
        public void SetErrorText(Control extendee,string val)
        {
        }
        /// <summary>
        /// Sets text and type of the error shown beside the control.
        /// </summary>
        public void SetError(Control extendee, string text, ErrorTypes type)
        {
            SetErrorText(extendee, text);
            SetErrorType(extendee, type);
        }
        private void RemoveExtendee(Control extendee)
        {
        }
        private void UpdateExtendee(Control extendee)
        {
        }
        private ErrorExtProps GetExtendedProps(Control extendee)
        {
            return null;
        }
        private void SetPicturePosition(Control extendee,ErrorExtProps props)
        {
        }
        private Control GetExtendeeParent(Control extendee)
        {
            return null;
        }
        private Image GetImage(ErrorTypes type)
        {
            return null;
        }
        private void extendee_HandleDestroyed(object sender,EventArgs e)
        {
        }
        private void extendee_HandleCreated(object sender,EventArgs e)
        {
        }
        private void extendee_EnabledChanged(object sender,EventArgs e)
        {
        }
        private void extendee_VisibleChanged(object sender,EventArgs e)
        {
        }
        private void extendee_Move(object sender,EventArgs e)
        {
        }
        private void extendee_Resize(object sender,EventArgs e)
        {
        }
        private void picture_Click(object sender,EventArgs e)
        {
        }
        #endregion
    }

}
