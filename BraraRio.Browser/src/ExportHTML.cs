/*
 * Writes grid rows to an HTML table file at the path in the export settings, keeping column
 * widths, alignment, colors and font styles as inline attributes. Export takes the column order of
 * band 0 from GetColumnIndexes and writes the header row through WriteHeader. It then writes one
 * table row per exported grid row, each cell built by GetCellText. Cell text has < and > escaped,
 * and checkbox columns show the configured true and false values. Progress reporting and the
 * Cancel flag work as in the CSV export, and ExportSettings must be set before Export.
 */
namespace BraraRio.Browser
{
  using System;
  using System.Collections;
  using System.Drawing;
  using System.IO;


  using Infragistics.Win;
  using Infragistics.Win.UltraWinGrid;

  internal class ExportHTML: IExportHandler
  {  
    private IExportStatus _statusHandler;
    private bool _cancel;
    private string _errMessage;
      
    private string _currentFile;
    private ExportSettings _settings;

    public string Caption
    {
      get { return "HTML"; }
    }

    public IExportStatus StatusHandler
    {
      set { _statusHandler = value; }
    }

    public bool Cancel
    {
      get { return _cancel; }
      set { _cancel = value; }
    }

    public string ErrMessage
    {
      get { return _errMessage; }
    }

    public bool Export(UltraGrid gridData, string bandKey, View view)
    {
      // Refreshed from LastFile on every run; an empty path skips writing and returns false
      // without a message.
      _currentFile = ExportSettings.LastFile;
      IList columnIndexes = GetColumnIndexes(gridData);
      OnStatusInitialized(ExportSettings.AllResults ? view.Rows : gridData.Rows.Count);
      bool bResult = false;
      _cancel = false;

      if(!String.IsNullOrEmpty(_currentFile))
      {
        try
        {
          StreamWriter fileWriter = new StreamWriter(_currentFile);

          // write header
          // description for the command: <tbody> means table body
          fileWriter.WriteLine("<table><tbody>");
          WriteHeader(fileWriter, gridData);
          OnRowExported(0);

          // write grid data to file
          foreach(UltraGridRow row in ExportSettings.AllResults ? view.GridRows : gridData.Rows)
          {
            // On cancel the writer is closed and false is returned; the file keeps the rows
            // already written and lacks the closing table tags.
            if(_cancel)
            {
              fileWriter.Close();
              return false;
            }
            // With AllResults, only the view's rows with a non-negative VisibleIndex are written;
            // otherwise all top-level grid rows are.
            if((ExportSettings.AllResults && row.VisibleIndex >= 0) || !ExportSettings.AllResults)
            {
              // <tr> means new table row
              fileWriter.Write("<tr>");
              foreach(int column in columnIndexes)
              {
                // For the Summary band, the column key names a summary of band 0 whose source
                // column is used. Otherwise the view's column at the same index is used when a
                // view is given, else the band's column. Cells are then read by that column's
                // Index.
                UltraGridColumn col = bandKey == "Summary" ? gridData.DisplayLayout.Bands[0].Summaries[gridData.DisplayLayout.Bands[bandKey].Columns[column].Key].SourceColumn : (view == null ? gridData.DisplayLayout.Bands[bandKey].Columns[column] : view.Columns[column]);

                if(!col.Hidden)
                {
                  String strCellColor = String.Empty;

                  // Checkbox cells show ExportSettings.ValueTrue when their trimmed text is "1"
                  // and ValueFalse for anything else. In the Summary band, the background comes
                  // from the summary's appearance instead of the column's.
                  if(col.Style == ColumnStyle.CheckBox)
                  {
                    strCellColor = GetCellText((row.Cells[col.Index].Text.Trim() == "1" ? ExportSettings.ValueTrue : ExportSettings.ValueFalse), col.Width, col.CellAppearance.TextHAlign.ToString(), bandKey == "Summary" ? gridData.DisplayLayout.Bands[0].Summaries[gridData.DisplayLayout.Bands[bandKey].Columns[column].Key].Appearance.BackColor : col.CellAppearance.BackColor, col.CellAppearance.ForeColor, col.CellAppearance.FontData.Bold == DefaultableBoolean.True, col.CellAppearance.FontData.Italic == DefaultableBoolean.True, col.CellAppearance.FontData.Strikeout == DefaultableBoolean.True, col.CellAppearance.FontData.Underline == DefaultableBoolean.True);
                  }
                  else
                  {
                    strCellColor = GetCellText(EncapsulateText(row.Cells[col.Index].Text.Trim()), col.Width, col.CellAppearance.TextHAlign.ToString(), bandKey == "Summary" ? gridData.DisplayLayout.Bands[0].Summaries[gridData.DisplayLayout.Bands[bandKey].Columns[column].Key].Appearance.BackColor : col.CellAppearance.BackColor, col.CellAppearance.ForeColor, col.CellAppearance.FontData.Bold == DefaultableBoolean.True, col.CellAppearance.FontData.Italic == DefaultableBoolean.True, col.CellAppearance.FontData.Strikeout == DefaultableBoolean.True, col.CellAppearance.FontData.Underline == DefaultableBoolean.True);
                  }
                  
                  fileWriter.Write(strCellColor);
                }
              }

              fileWriter.WriteLine("</tr>");
              OnRowExported(ExportSettings.AllResults ? row.VisibleIndex + 1 : row.Index + 1);
            }
            else
            {
              continue;
            }
          }

          // Closing tags are written only when all rows were processed.
          fileWriter.WriteLine("</tbody></table>");
          fileWriter.Close();
          bResult = true;
        }
        catch(Exception ex)
        {
          bResult = false;
          _errMessage = ex.Message;
        }
      }

      return bResult;
    }

    public bool FileAvailable
    {
      get { return true; }
    }

    public string FileFilter(string delimiter)
    {
      return "HTML (*.html)|*.html|All files (*.*)|*.*";
    }

    public ExportSettings ExportSettings
    {
      get { return _settings; }
      set { _settings = value; }
    }

    public string CurrentFilePath
    {
      get { return _currentFile; }
    }

    /// <summary>
    /// Returns the column indexes of band 0 ordered by header VisiblePosition. The header and every
    /// data row use this same order, so cells stay under their headers.
    /// </summary>
    private IList GetColumnIndexes(UltraGrid gridData)
    {
      IList list = new ArrayList();
      ColumnsCollection columns = gridData.DisplayLayout.Bands[0].Columns;
      for(int realIndex = 0; realIndex < columns.Count; realIndex++)
      {
        foreach(UltraGridColumn col in columns)
        {
          if(col.Header.VisiblePosition == realIndex)
          {
            list.Add(col.Index);
          }
        }
      }

      return list;
    }

    /// <summary>
    /// the elem to build the tables in html ff.
    /// <tr> = new table row
    /// <th> = for header columns
    /// 
    /// width, alignment, foreground and background color is set here for column headers
    /// 
    /// a example:<th width="50" align ="center" style ="color:#FFFFFF; background:#000000">Alter</th>
    /// </summary>
    /// <param name="fileWriter">
    /// For creating the html pages
    /// </param>
    /// <param name="gridData">
    /// For retrieving data from the columns
    /// </param>
    private void WriteHeader(StreamWriter fileWriter, UltraGrid gridData)
    {
      fileWriter.Write("<tr>");

      foreach(int i in GetColumnIndexes(gridData))
      {
        UltraGridColumn col = gridData.DisplayLayout.Bands[0].Columns[i];
        // Hidden columns get no header cell, matching the skip in the data rows; the width
        // attribute is left out when the width is zero or less.
        if(!col.Hidden)
        { fileWriter.Write($"<th {((col.Width > 0) ? $"width=\"{col.Width}\"" : "")} align =\"{col.CellAppearance.TextHAlign}\" style =\"color:{GetColorHEXValue(col.Header.Appearance.ForeColor)}; background-color:{GetColorHEXValue(col.Header.Appearance.BackColor)}\">{ExportHelpers.XmlAttributeEncode(col.Header.Caption)}</th>"); }
      }

      fileWriter.WriteLine("</tr>");
    }

    /// <summary>
    /// Builds one td element with an inline style. Example: width 80, Color.Black text, a
    /// transparent background and bold give style "width:80;color:#000000;font-weight:bold;" plus
    /// width="80". The class attribute appears only when cssclass is given.
    /// </summary>
    private string GetCellText(string value, double width, string align, Color backColor, Color foreColor, bool bold, bool italic, bool strickedthrow, bool underlined, string cssclass = "")
    {
      var style = String.Empty;

      if(width > 0)
      { style += $"width:{width};"; }

      if(foreColor != Color.Transparent)
      { style += $"color:{GetColorHEXValue(foreColor)};"; }

      if(backColor != Color.Transparent)
      { style += $"background-color:{GetColorHEXValue(backColor)};"; }

      if(bold)
      { style += "font-weight:bold;"; }

      if(italic)
      { style += "font-style:italic;"; }

      if(strickedthrow)
      { style += "text-decoration:line-through;"; }

      if(underlined)
      { style += "text-decoration:underline;"; }

      return $"<td style=\"{style}\" {((width > 0) ? $"width=\"{width}\"" : "")} {((!String.IsNullOrEmpty(cssclass)) ? $"class=\"{cssclass}\"" : "")} align=\"{align}\">{value}</td>";
    }

    private string EncapsulateText(string text)
    {
      // Only angle brackets become numeric character references, so cell text cannot open or close
      // tags; other characters are written as they are.
      return text.Replace("<", "&#60;").Replace(">", "&#62;");
    }

    private string GetColorHEXValue(Color color)
    {
      // Ohne Farbe (Color.Empty) gilt die Farbe der Umgebung.
      if(color.IsEmpty)
      { return "inherit"; }

      // ToArgb as eight hex digits is AARRGGBB, and only the last six are kept, so alpha is
      // dropped. For example, Color.FromArgb(128, 255, 0, 0) gives "80FF0000" and then "#FF0000".
      var hex = color.ToArgb().ToString("X8"); // the first two letters hold the transparency value as HEX

      if(hex.EndsWith("FFFFFF"))
      {
        return "#FFFFFF";
      }

      return "#" + hex.Substring(hex.Length - 6);
    }

    /// <summary>
    /// Sets the handler's MaximumRows only when a handler is attached.
    /// </summary>
    private void OnStatusInitialized(int rows)
    {
      if(_statusHandler != null)
      {
        _statusHandler.MaximumRows = rows;
      }
    }

    private void OnRowExported(int row)
    {
      if(_statusHandler != null)
      {
        _statusHandler.CurrentRow = row;
      }
    }
  }
}
