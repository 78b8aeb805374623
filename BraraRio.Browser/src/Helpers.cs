/*
 * Static helpers for the browser's grid views. They find the DataTable behind a binding source,
 * rebuild a View's column list from stored column settings, and find a scroll bar among a UI
 * element's ancestors. They also build XML nodes and convert colors and numbers to and from
 * strings. No method keeps state between calls.
 */
namespace BraraRio.Browser
{
  using System;
  using System.Data;
  using System.Drawing;
  using System.Linq;
  using System.Resources;
  using System.Xml;

  using Infragistics.Win;
  using Infragistics.Win.UltraWinGrid;

  using ResX = BraraRio.Browser.Properties.Resources;

  internal class Helpers
  {
    /// <summary>
    /// A DataTable is returned as is, a DataView gives its underlying table, and a DataSet gives
    /// its table named dataMember; any other source, null included, gives null.
    /// </summary>
    public static DataTable GetSourceTable(object dataSource, string dataMember)
    {
      DataTable dt = null;

      if(dataSource is DataTable)
      {
        dt = (DataTable)dataSource;
      }
      else
      {
        if(dataSource is DataView)
        {
          dt = ((DataView)dataSource).Table;
        }
        else
        {
          if(dataSource is DataSet)
          {
            dt = ((DataSet)dataSource).Tables[dataMember];
          }
        }
      }

      return dt;
    }

    /// <summary>
    /// Only stored columns whose caption names a grid column are added. Those passing the predicate
    /// get position Order + 1; the rest are numbered on from the grid's column count. Example:
    /// content columns with Order 2 and 5 in a 10-column grid give positions 6 and 11.
    /// </summary>
    public static void FillViewFromGrid(View view, ColumnsCollection columns, DataTable sourceTable, ExternColumns extCols)
    {
      view.ExternClear();
      view.Columns.Clear();

      // first search for an exclusively defined column order
      var columnOrderList = from column in extCols where column.Order > -1 select column.Order;
      // Passes non-content columns, unordered columns and content columns holding the highest
      // explicit Order; the Max query is re-run on each call.
      Func<ExternColumn, bool> predicate = column => !column.Content || column.Order == -1 || column.Order == columnOrderList.Max();
      foreach(ExternColumn col in from column in extCols where predicate(column) orderby column.Order select column)
      {
        UltraGridColumn column = columns[col.Caption];
        // A key missing from the source table gives IndexOf -1, which fails the range check, so
        // that column is skipped.
        if(column != null && NumberUtils.IsBetween(sourceTable.Columns.IndexOf(col.Key), 0, sourceTable.Columns.Count - 1))
        {
          view.AddColumn(new Column(column, col.Key, col.Caption, col.Comment, col.AggregateName, col.SortIndex, col.SortDescend, col.Group, col.Visible, col.Width, col.ColorMask, col.Order + 1, col.Content, sourceTable.Columns[col.Key].Ordinal, col.Sign, col.StdStyle, col.UserStyle));
        }
      }

      // now if there was a defined order for important columns but the other ones have not been ordered
      int lastIndex = columns.Count;
      foreach(ExternColumn col in from column in extCols where !predicate(column) orderby column.Order select column)
      {
        UltraGridColumn column = columns[col.Caption];
        if(column != null)
        {
          view.AddColumn(new Column(column, col.Key, col.Caption, col.Comment, col.AggregateName, col.SortIndex, col.SortDescend, col.Group, col.Visible, col.Width, col.ColorMask, ++lastIndex, col.Content, sourceTable.Columns[col.Key].Ordinal, col.Sign, col.StdStyle, col.UserStyle));
        }
      }
    }

    /// <summary>
    /// Walks up the parents and returns the first plain or embedded scroll bar with the requested
    /// orientation, or null at the root.
    /// </summary>
    public static UIElement GetScrollBarElement(UIElement uiElement, bool findVertical)
    {
      while(uiElement != null)
      {
        // embedded scrollbars are considered too
        if(uiElement is ScrollBarUIElement || uiElement is ScrollBarEmbeddableUIElement)
        {
          bool vertScrollBar = false;

          if(uiElement is ScrollBarUIElement)
          {
            vertScrollBar = ((uiElement as ScrollBarUIElement).ScrollBar.Orientation == System.Windows.Forms.Orientation.Vertical);
          }
          else
          {
            vertScrollBar = ((uiElement as ScrollBarEmbeddableUIElement).Orientation == System.Windows.Forms.Orientation.Vertical);
          }

          if(vertScrollBar)
          {
            if(findVertical)
            {
              return uiElement;
            }
          }
          else
          {
            if(!findVertical)
            {
              return uiElement;
            }
          }
        }

        uiElement = uiElement.Parent;
      }

      return uiElement;
    }

    public static XmlNode CreateXMLFieldWithValue(XmlDocument document, string elemName, string value)
    {
      // The node gets the document's namespace but is not appended; the caller inserts it.
      XmlNode node = document.CreateNode(XmlNodeType.Element, elemName, document.NamespaceURI);
      node.InnerText = value;
      return node;
    }

    public static XmlNode CreateXMLFieldWithValue(XmlDocument document, string elemName, string value, bool isText)
    {
      // For a text node, elemName is only the initial content, which the next line replaces with
      // value.
      XmlNode node = isText ? document.CreateTextNode(elemName) : document.CreateNode(XmlNodeType.Element, elemName, document.NamespaceURI);
      node.InnerText = value;
      return node;
    }

    public static string MapColorToString(Color value)
    {
      string result = string.Empty;
      // Other colors are written as their signed ARGB integer, e.g. white gives "-1".
      if(value != Color.Transparent)
      {
        result = value.ToArgb().ToString();
      }

      return result;
    }

    public static Color MapColorFromString(string value)
    {
      Color result = Color.Transparent;

      // An empty or non-numeric string throws and keeps Transparent; null converts to 0, a fully
      // transparent black.
      try
      {
        result = Color.FromArgb(Convert.ToInt32(value));
      }
      catch(Exception)
      {
        // an invalid value keeps the transparent color
      }

      return result;
    }

    public static int ValidateInt(string expression)
    {
      // Null, non-numeric or out-of-range input gives 0, the same as a parsed 0.
      bool ok = int.TryParse(expression, out int value);
      return ok ? value : 0;
    }

    public static long ValidateInt64(string expression)
    {
      bool ok = long.TryParse(expression, out long value);
      return ok ? value : 0;
    }

    public static string Left(string str, int length)
    {
      // Left("abcdef", 3) gives "abc", and a shorter string comes back whole; a negative length
      // makes Substring throw.
      return str.Substring(0, Math.Min(length, str.Length));
    }
  }
}
