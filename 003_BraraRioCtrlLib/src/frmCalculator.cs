using System;
using System.Data;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    #region frmCalculator
    /// <summary>
    /// Internal popup form, so it is reachable only from inside this library.
    /// </summary>
    internal class frmCalculator : Form
    {
        private decimal _value;
        private int _padding;
        private System.Drawing.Point _lastLocation;
        private Control _activeCtrl;
        private DataTable _calcTable;
        #region Construction & Destruction
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
        }
        public frmCalculator()
        {
        }
        #endregion
        /// <summary>
        /// The setter ignores the assigned value, so Value keeps returning the current field.
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            set
            {
            }
        }
        private void SetNewLine(string sign,decimal? val)
        {
        }
        private void SetActiveControl(TextBox input)
        {
        }
        private void ActiveCtrl_Leave(object sender,EventArgs e)
        {
        }
        private void ActiveCtrl_KeyPress(object sender,KeyPressEventArgs e)
        {
        }
        /// <summary>
        /// Returns an empty string, so anything splitting or matching on it gets no separator.
        /// </summary>
        private string DecimalSeperator
        {
            get { return ""; }
        }
        #region Form Designer Support
        protected override void Dispose(bool disposing)
        {
        }
        private void InitializeComponent()
        {
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlControls;
        #endregion
    }
    #endregion
}
