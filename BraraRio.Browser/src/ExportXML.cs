/*
 * Exports the grid's data as an XML schema file and an XML data file side by side, both through
 * XLSManager. Export checks that the grid has rows and bands and shows the wait cursor. It then
 * writes the .xsd and the .xml under the same base name from BaseFileName and reports any failure
 * through ErrMessage. ExportSettings must be assigned before Export for the chosen file name to be
 * used, and CurrentFilePath gives the XML path after a successful run.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using BraraRio.Browser.Properties;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinGrid.ExcelExport;
using BraraRio.Browser.DataGridForm;

namespace BraraRio.Browser
{
  internal class ExportXML : IExportHandler
  {
    #region Variables

    private IExportStatus _statusHandler = null;
    private bool          _cancel = false;
    private string        _errMessage;
    private ExportSettings _settings;
    private string         _currentFile;

    #endregion

    #region IExportHandler

    public string Caption
    {
      get { return "Xml Data Exchange (*" + ".xml)"; }
    }

    public IExportStatus StatusHandler
    {
      set { _statusHandler = value; }					
    }

    public bool Cancel
    {
      set { _cancel = value; }
      get { return _cancel; }
    }

    public string ErrMessage
    {
      get { return _errMessage; }						
    }

    public bool Export(UltraGrid gridData, string bandKey, View view)
    {
      // An empty grid fails before the wait cursor is shown, and the caller finds the reason in
      // ErrMessage.
      if (gridData.Rows.Count == 0 || gridData.DisplayLayout.Bands.Count  == 0)
      {
        _errMessage = "Grid contains no data";
        return false;
      }

      WaitCursor.Show();

      #region xml schema
      try
      {
        XLSManager xlsManager = new XLSManager( gridData.DisplayLayout.Override.SortComparisonType, gridData.DisplayLayout.Override.SortComparer);

        // The file name is the chosen file's (else the grid's Text); the schema is written before
        // the data, and a schema failure stops the export before any XML is written.
        string fileName = BaseFileName(gridData) + ".xsd";
        xlsManager.ExportToXSD(gridData, fileName, true);
      }
      catch( Exception ex)
      {
        _errMessage = "Exception : " + ExceptionManager.GetMessage( ex );
        // Every return path hides the wait cursor shown above, so an exception does not leave it
        // on screen.
        WaitCursor.Hide();
        return false;
      }
      #endregion

      #region xml export
      try
      {
        // A second XLSManager is created with the same sort settings as the one used for the
        // schema.
        XLSManager xlsManager = new XLSManager( gridData.DisplayLayout.Override.SortComparisonType, gridData.DisplayLayout.Override.SortComparer);
        
        string fileName = BaseFileName(gridData) + ".xml";
        xlsManager.ExportToXML(gridData, fileName, true);
        // Set only after the XML file is written, so a failed export leaves CurrentFilePath at its
        // previous value.
        _currentFile = fileName;
      }
      catch( Exception ex)
      {
        _errMessage = "Exception : " + ExceptionManager.GetMessage( ex );
        WaitCursor.Hide();
        return false;
      }
      #endregion

      WaitCursor.Hide();
      return true;
    }

    public bool FileAvailable
    {
      get { return true; }
    }

    public string FileFilter(string delimiter)
    {
      return ("XML Data Exchange (*.xml)|*.xml");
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
    #endregion

    #region help functions

    /// <summary>Path of the chosen file (ExportSettings.LastFile) without extension, else the grid's Text.</summary>
    private string BaseFileName(UltraGrid gridData)
    {
      if (_settings == null || string.IsNullOrEmpty(_settings.LastFile))
        return XLSManager.GetAssemblyName(gridData.Text);
      // For example, a LastFile of exports\grid.xml gives exports\grid, to which Export appends
      // ".xsd" and ".xml".
      return System.IO.Path.Combine(System.IO.Path.GetDirectoryName(_settings.LastFile), System.IO.Path.GetFileNameWithoutExtension(_settings.LastFile));
    }

    private IList GetColumnIndexes(UltraGrid gridData)
    {
      IList columnList = new ArrayList();
      for (int cnt = 0; cnt < gridData.DisplayLayout.Bands[0].Columns.Count; cnt++) 
        columnList.Add(cnt);
      
      return columnList;    
    }

    private void OnStatusInitialized(int rows, int cols)
    {
      if (null != _statusHandler)
        _statusHandler.MaximumRows = rows;
    }

    private void OnRowExported(int row)
    {
      if (null != _statusHandler)
        _statusHandler.CurrentRow = row;
    }

    #endregion
  }
}
