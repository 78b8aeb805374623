/*
 * Kinds of editable-grid columns and rows, each numbered from 1.
 */
using System;

namespace BraraRio.CtrlLib.EditableGrid
{
	public enum ColumnTypes
	{
        Numeric = 1,
        String,
        DropDown,
        CheckBox
	}

    public enum RowTypes
    {
        Position = 1,
        Bemerkung
    }
}
