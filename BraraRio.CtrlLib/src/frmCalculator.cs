/*
 * Builds a small calculator tape in a scrolling panel: each line pairs a label holding the
 * operator with a text box, and a DataTable row mirrors each line with its sign and number. Only
 * the newest text box is editable; key presses on it either start a new line, finish the
 * calculation or are filtered to digits. A number moves into the table when its box is left and
 * before a new line or the result is made, and Berechnen then folds the rows from first to last
 * without operator precedence. The result lands in Value, and the form hides or closes itself
 * after the key has been handled.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    #region frmCalculator
    /// <summary>
    /// Internal popup form, so it is reachable only from inside this library. Rechenstreifen: jede Zeile
    /// nimmt ein Rechenzeichen (+ - * /) und eine Zahl auf; Enter rechnet die Zeilen der Reihe nach aus und
    /// schließt das Popup mit dem Ergebnis in Value, Escape schließt es ohne Ergebnis (Value = -1).
    /// </summary>
    internal class frmCalculator : Form
    {
        private decimal _value;
        private int _padding;
        /// <summary>
        /// Top-left corner for the next line, moved down after each line is added.
        /// </summary>
        private System.Drawing.Point _lastLocation;
        /// <summary>
        /// The one editable text box; it always belongs to the last table row.
        /// </summary>
        private Control _activeCtrl;
        /// <summary>
        /// One row per line: Zeichen holds the operator text, Wert the number or DBNull while the
        /// box is empty or not a number.
        /// </summary>
        private DataTable _calcTable;
        #region Construction & Destruction
        /// <summary>
        /// The null check keeps a recreated handle from adding a second first line.
        /// </summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            // Die erste Zeile (ohne Rechenzeichen) nimmt die erste Zahl auf.
            if (_activeCtrl == null)
                SetNewLine(string.Empty, null);
        }
        public frmCalculator()
        {
            InitializeComponent();
            _value = -1m;
            _padding = 2;
            _lastLocation = new System.Drawing.Point(_padding, _padding);
            _calcTable = new DataTable("Rechnung");
            _calcTable.Columns.Add("Zeichen", typeof(string));
            _calcTable.Columns.Add("Wert", typeof(decimal));
        }
        #endregion
        /// <summary>
        /// Ergebnis der Rechnung; -1 solange keines vorliegt.
        /// </summary>
        public decimal Value
        {
            get { return _value; }
            set
            {
                _value = value;
            }
        }
        /// <summary>
        /// Neue Zeile mit Rechenzeichen sign und (optional) Wert val; ihr Eingabefeld wird aktiv.
        /// </summary>
        private void SetNewLine(string sign,decimal? val)
        {
            // The row is added together with the controls, so row count and line count stay equal.
            _calcTable.Rows.Add(sign, val.HasValue ? (object)val.Value : DBNull.Value);
            Label lbl = new Label { Text = sign, Location = _lastLocation, Width = 14, TextAlign = System.Drawing.ContentAlignment.MiddleCenter };
            // With a 150-pixel panel client width the box starts at X 2 + 14 = 16 and is 150 - 14
            // - 6 = 130 wide.
            TextBox input = new TextBox { Location = new System.Drawing.Point(_lastLocation.X + lbl.Width, _lastLocation.Y), Width = pnlControls.ClientSize.Width - lbl.Width - 3 * _padding, TextAlign = HorizontalAlignment.Right };
            if (val.HasValue)
                input.Text = val.Value.ToString();
            lbl.Height = input.Height;
            pnlControls.Controls.Add(lbl);
            pnlControls.Controls.Add(input);
            // With a 20-pixel box the next line starts at Y 2 + 22 = 24.
            _lastLocation.Y += input.Height + _padding;
            // Lines beyond the 110-pixel height scroll so the new box stays in view.
            pnlControls.ScrollControlIntoView(input);
            SetActiveControl(input);
        }
        private void SetActiveControl(TextBox input)
        {
            // The old box is unhooked before the new one takes focus, so its Leave no longer
            // fires; callers store its number first.
            if (_activeCtrl != null)
            {
                _activeCtrl.Leave -= ActiveCtrl_Leave;
                _activeCtrl.KeyPress -= ActiveCtrl_KeyPress;
                ((TextBox)_activeCtrl).ReadOnly = true;
            }
            _activeCtrl = input;
            input.Leave += ActiveCtrl_Leave;
            input.KeyPress += ActiveCtrl_KeyPress;
            input.Focus();
        }
        /// <summary>
        /// Übernimmt die Zahl des aktiven Eingabefeldes in die letzte Zeile.
        /// </summary>
        private void ActiveCtrl_Leave(object sender,EventArgs e)
        {
            decimal val;
            // The last row is the active box's row because rows and lines are added together.
            DataRow row = _calcTable.Rows[_calcTable.Rows.Count - 1];
            row["Wert"] = decimal.TryParse(_activeCtrl.Text, out val) ? (object)val : DBNull.Value;
        }
        private void ActiveCtrl_KeyPress(object sender,KeyPressEventArgs e)
        {
            // Operator keys store the current number, open a new line with that sign, and Handled
            // keeps the sign out of the box.
            if ("+-*/".IndexOf(e.KeyChar) > -1)
            {
                ActiveCtrl_Leave(sender, e);
                SetNewLine(e.KeyChar.ToString(), null);
                e.Handled = true;
            }
            else if (e.KeyChar == '\r' || e.KeyChar == '=' || e.KeyChar == (char)Keys.Escape)
            {
                ActiveCtrl_Leave(sender, e);
                // Escape yields -1; Enter and = compute the result.
                _value = e.KeyChar == (char)Keys.Escape ? -1m : Berechnen();
                e.Handled = true;
                // Nach der Tastenverarbeitung schließen, da das Schließen dieses Formular freigibt.
                BeginInvoke((MethodInvoker)delegate
                {
                    PopupContainerControl ph = Parent as PopupContainerControl;
                    if (ph != null)
                        ph.HidePopup();
                    else
                        Close();
                });
            }
            else if (e.KeyChar == '.' || e.KeyChar == ',')
            {
                // Both separator keys become the culture's separator, so decimal.TryParse under
                // the current culture accepts the text.
                e.KeyChar = DecimalSeperator[0];
            }
            else if (!char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar))
            {
                // Other printable characters are dropped; control characters such as Backspace
                // still pass.
                e.Handled = true;
            }
        }
        /// <summary>
        /// Rechnet die Zeilen der Reihe nach aus; leere Zeilen zählen nicht.
        /// </summary>
        private decimal Berechnen()
        {
            // Example: rows ("", 5), ("*", 3), ("-", 2) give 0 + 5 = 5, 5 * 3 = 15, 15 - 2 = 13; 2
            // + 3 * 4 gives 20, not 14.
            decimal result = 0m;
            foreach (DataRow row in _calcTable.Rows)
            {
                // An empty row is skipped, so 5 * (empty) stays 5.
                if (row["Wert"] == DBNull.Value)
                    continue;
                decimal val = (decimal)row["Wert"];
                switch ((string)row["Zeichen"])
                {
                    case "-": result -= val; break;
                    case "*": result *= val; break;
                    // Division by zero leaves the running result unchanged, e.g. 8 / 0 stays 8.
                    case "/": result = val == 0m ? result : result / val; break;
                    default: result += val; break;
                }
            }
            return result;
        }
        /// <summary>
        /// Dezimaltrennzeichen der aktuellen Kultur.
        /// </summary>
        private string DecimalSeperator
        {
            get { return System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator; }
        }
        #region Form Designer Support
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// The panel fills the borderless form and scrolls once lines overflow it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlControls = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            this.pnlControls.AutoScroll = true;
            this.pnlControls.Dock = DockStyle.Fill;
            this.pnlControls.Name = "pnlControls";
            this.ClientSize = new System.Drawing.Size(150, 110);
            this.Controls.Add(this.pnlControls);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Name = "frmCalculator";
            this.ShowInTaskbar = false;
            this.Text = "Rechner";
            this.ResumeLayout(false);
        }
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlControls;
        #endregion
    }
    #endregion
}
