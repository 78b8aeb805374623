/*
 * Carries the data for grid cell events: a cell and its row, a column key with a value, mouse-over
 * positions for cells and summary texts, and key presses with the text selection. Each class
 * copies its constructor arguments into fields and exposes them through get-only properties. The
 * exceptions are the Cancel flags on the mouse-over and key-press data and Value on the change
 * data, which are the members a handler can write.
 */
using System;


namespace BraraRio.Browser
{
  public class CellEventArgs : EventArgs
  {
    
    private GridCell _cell;
    private GridRow _row;
  
    public CellEventArgs(GridCell cell, GridRow row)
    {
      
      _cell = cell;
      _row = row;
    }
    public GridRow Row
    {
      get { return _row; }
    }
    public GridCell Cell
    {
      get { return _cell; }
    }
    
  }

  public class CellChangeEventArgs : EventArgs
  {
    
    /// <summary>
    /// Both fields are public, so a caller can overwrite the key directly even though ColumnKey has
    /// no setter, and can change the value without going through Value.
    /// </summary>
    public string _columnKey;
    public object _value;
    
    
    public CellChangeEventArgs(string columnKey, object value)
    {
      
      _columnKey = columnKey;
      _value = value;
    }
    public string ColumnKey
    {
      get { return _columnKey; }
    }
    public object Value
    {
      get 
      {
        return _value;
      }
      // The setter lets a handler replace the value carried by the event.
      set { _value = value; }
    }
  }

  public class CellMouseOverEventArgs : EventArgs
  {
    private string _columnKey;
    private GridRow _row;
    private System.Drawing.Point _screenPosition;
    /// <summary>
    /// The constructor does not set _cancel, so it starts as false and stays so unless a handler
    /// sets Cancel.
    /// </summary>
    private bool _cancel;

    public CellMouseOverEventArgs(string colKey,  GridRow row, System.Drawing.Point loc)
    {
      
      _columnKey = colKey;
      _row = row;
      _screenPosition = loc;
    }
    
    public string ColumnKey
    {
      get
      {
        return _columnKey;
      }
    }
    public GridRow Row
    {
      get { return _row; }
    }
    public System.Drawing.Point CellScreenLocation
    {
      get
      {
        return _screenPosition;
      }
    }

    public bool Cancel
    {
      get { return (_cancel); }
      set { _cancel = value; }
    }
    
  }

  public class SummaryMouseOverEventArgs : EventArgs
  {
    
    private string _columnKey;
    private string _summaryText;
    private object _summaryValue;
    private System.Drawing.Point _location;
    
    public SummaryMouseOverEventArgs(string colKey, string sumText, object value, System.Drawing.Point location)
    {
      this._columnKey = colKey;
      this._summaryText = sumText;
      this._summaryValue = value;
      this._location = location;
    }
    
    public string ColumnKey
    {
      get { return _columnKey; }
    }
    
    public string SummaryText
    {
      get { return _summaryText; }
    }
    public object SummaryValue
    {
      get { return _summaryValue; }
    }
    
    public System.Drawing.Point SummaryScreenLocation
    {
      get
      {
        return _location;
      }
    }
    
  }

  public class CellKeyPressEventArgs : EventArgs
  {
        
    private string _columnKey;
    private object _cellValue;
    private string _cellText;
    /// <summary>
    /// The key press is stored together with the cell's value and text as they were when the event
    /// data was built.
    /// </summary>
    private char _keyChar;
    private int _selStart;
    private int _selLength;
    /// <summary>
    /// As with the mouse-over data, this starts false because the constructor never assigns it.
    /// </summary>
    private bool _cancel;
    
    
    public CellKeyPressEventArgs(string columnKey, object value, string cellText, char keyChar, int selStart, int selLength)
    {
      _columnKey = columnKey;
      _cellValue = value;
      _cellText = cellText;
      _keyChar = keyChar;
      _selStart = selStart;
      _selLength = selLength;
    }
    
    public string ColumnKey 
    {
      get { return _columnKey; }
    }

    public string CellText 
    {
      get { return _cellText; }
    }
    
    public object CellValue
    {
      get { return _cellValue; }
    }
    public char KeyChar
    {
      get { return _keyChar;
      }
    }
    
    public bool Cancel
    {
      get { return _cancel; }
      set { _cancel = value; }
    }
    public int SelStart
    {
      get
      {
        
        return _selStart;
      }
    }
    public int SelectionLength
    {
        get
        {
            return _selLength;
        }
    }
  }
}
