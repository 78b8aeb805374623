/*
 * Grid cell for decimal values that is edited with DataGridViewNumericUpDownEditingControl. Each
 * cell carries its own decimal places (2 by default), minimum and maximum. Clone copies these to
 * the new cell, and InitializeEditingControl passes them, with the cell's current value, to the
 * editing control each time editing starts. PositionEditingControl places that control in the cell
 * and moves it left for right-aligned content. SetDecimalPlaces changes the decimal places of the
 * cell in the same column of another row and repaints it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BraraRio.CtrlLib.EditableGrid
{
    [ClassInterface(ClassInterfaceType.AutoDispatch), ComVisible(true)]
    public class DataGridViewNumericCell : DataGridViewTextBoxCell
    {
        /// <summary>
        /// Shared by all cells and set once by the static constructor: values are decimal, and
        /// editing uses the numeric up-down control.
        /// </summary>
        private static Type _DefaultEditType;
        private static Type _DefaultValueType;

        private int _DecimalPlaces;
        /// <summary>
        /// MaxValue and MinValue are ints and both start at 0 because no constructor sets them, so
        /// a fresh cell passes the range 0 to 0 to its editing control.
        /// </summary>
        private int _MaxValue;
        private int _MinValue;

        static DataGridViewNumericCell()
        {
            _DefaultEditType = typeof(DataGridViewNumericUpDownEditingControl);
            _DefaultValueType = typeof(decimal);
        }

        public DataGridViewNumericCell()
            : base()
        {
            _DecimalPlaces = 2;
        }

        public override Type ValueType
        {
            get
            {
                return _DefaultValueType;
            }
        }

        public override Type EditType
        {
            get
            {
                // Return the type of the editing contol that DataGridViewNumericCell uses.
                return _DefaultEditType;
            }
        }

        [DefaultValue(2)]
        public int DecimalPlaces
        {
            get { return _DecimalPlaces; }
            set { _DecimalPlaces = value; }
        }

        public int MaxValue
        {
            get { return _MaxValue; }
            set { _MaxValue = value; }
        }

        public int MinValue
        {
            get { return _MinValue; }
            set { _MinValue = value; }
        }

        // Method required to support the Clone operation.
        public override object Clone()
        {
            // The new cell does not get these three fields from base.Clone, so they are set here
            // on the copy.
            DataGridViewNumericCell cell = (DataGridViewNumericCell)base.Clone();
            cell.DecimalPlaces = _DecimalPlaces;
            cell.MinValue = _MinValue;
            cell.MaxValue = _MaxValue;
            return cell;
        }

        // Override the KeyEntersEditMode method to allow the cell to process cursor keys.
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            // Returns true for every key, with or without Ctrl, Alt or Shift, so any key press on
            // the cell starts editing.
            return true;
        }

        #region Methods that use the adjustments

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Set the value of the editing control to the current cell value.
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            DataGridViewNumericUpDownEditingControl ctl =
                (DataGridViewNumericUpDownEditingControl)DataGridView.EditingControl;

            // A decimal value is used as is; other values are parsed, and anything unreadable starts at 0.
            object value = GetValue(rowIndex);
            decimal number;
            // Examples: a decimal 3.5m is taken as it is; the string "7" parses to 7; a null cell
            // becomes an empty string, fails to parse and starts at 0. Parsing uses the current
            // culture.
            ctl.Value = value is decimal ? (decimal)value : (decimal.TryParse(Convert.ToString(value), out number) ? number : 0m);
            ctl.MinValue = _MinValue;
            ctl.MaxValue = _MaxValue;
            ctl.DecimalPlaces = _DecimalPlaces;
        }

        // This method positions the editing control using the adjustments.
        public override void PositionEditingControl(bool setLocation,
            bool setSize,
            Rectangle cellBounds,
            Rectangle cellClip,
            DataGridViewCellStyle cellStyle,
            bool singleVerticalBorderAdded,
            bool singleHorizontalBorderAdded,
            bool isFirstDisplayedColumn,
            bool isFirstDisplayedRow)
        {
            // Get default bounds for the editing control.
            Rectangle editingControlBounds = EditingPanelBounds(cellBounds, cellClip, cellStyle, singleVerticalBorderAdded, singleHorizontalBorderAdded, isFirstDisplayedColumn, isFirstDisplayedRow);

            // Left and centre alignments keep the bounds as they are; right alignments move the
            // control 22 pixels left; an alignment in none of the cases, such as NotSet, is also
            // left unchanged. Example: bounds at X 100 with MiddleRight end at X 78 with the same
            // size.
            editingControlBounds = GetAdjustedEditingControlBounds(editingControlBounds, cellStyle);
            DataGridView.EditingControl.Location = editingControlBounds.Location;
            DataGridView.EditingControl.Size = editingControlBounds.Size;
        }

        // This method calculates adjusted editing control bounds.
        private Rectangle GetAdjustedEditingControlBounds(Rectangle editingControlBounds, DataGridViewCellStyle cellStyle)
        {
            switch (cellStyle.Alignment)
            {
                case DataGridViewContentAlignment.BottomLeft:
                case DataGridViewContentAlignment.MiddleLeft:
                case DataGridViewContentAlignment.TopLeft:
                    editingControlBounds.Offset(0, 0);
                    break;
                case DataGridViewContentAlignment.BottomCenter:
                case DataGridViewContentAlignment.MiddleCenter:
                case DataGridViewContentAlignment.TopCenter:
                    editingControlBounds.Offset(0, 0);
                    break;
                case DataGridViewContentAlignment.BottomRight:
                case DataGridViewContentAlignment.MiddleRight:
                case DataGridViewContentAlignment.TopRight:
                    editingControlBounds.Offset(-22, 0);
                    break;
            }
            return editingControlBounds;
        }

        #endregion

        #region " Internal "

        internal void SetDecimalPlaces(int rowIndex, int value)
        {
            // An index at or past the row count returns without change, so a call for a row that
            // does not exist yet is ignored.
            if (rowIndex >= base.DataGridView.RowCount)
            {
                return;
            }

            DataGridViewRow row = base.DataGridView.Rows[rowIndex];
            // The cell in the same column as this one but in the given row, which may be a
            // different object from this cell; only that cell's decimal places change.
            DataGridViewNumericCell cell =
                (DataGridViewNumericCell)row.Cells[base.ColumnIndex];

            cell.DecimalPlaces = value;
            // Repaints the cell after changing its decimal places.
            base.DataGridView.InvalidateCell(cell);

        }

        #endregion
    }
}
