/*
 * Keeps per-column settings for a view, with an edit cycle of snapshot, then commit or cancel.
 * ColSettingsBeginUpdate resets every column to the standard number format and snapshots clones.
 * ColSettingsCommitUpdate takes a new snapshot and ColSettingsCancelUpdate restores the last one,
 * so Begin must come before either. Persist records the columns with a non-normal format as
 * formula columns, and the FormulaColumns getter reapplies those formats by name.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Infragistics.Win.UltraWinGrid;

namespace BraraRio.Browser
{
  class GlobalSettings
  {
    private List<GlobalColumnSettings> _colSettingsOrigin;
    private List<GlobalColumnSettings> _colSettings;
    private List<GlobalColumnSettings> _formulaCols;
    private ViewDataHandlerDatabase _dataHandler;

    private string _sSQL;
    private DataTable _dt;
    private DataRow _row;

    public GlobalSettings(ViewDataHandlerBase dataHandler)
    {
      // The 'as' cast leaves _dataHandler null for any handler that is not a
      // ViewDataHandlerDatabase.
      _dataHandler = dataHandler as ViewDataHandlerDatabase;
      _colSettings = new List<GlobalColumnSettings>();
      _colSettingsOrigin = new List<GlobalColumnSettings>();
      _formulaCols = new List<GlobalColumnSettings>();
    }

    public bool ContainsColSettings(GlobalColumnSettings settings)
    {
      return _colSettings.Contains(settings);
    }

    public void ColSettingsBeginUpdate()
    {
      _colSettings.ForEach(col => col.Settings = Util.GetStandardNumberFormatSettings());
      // The snapshot is taken after the reset, so cancelling returns to standard formats.
      _colSettingsOrigin = ColSettingsClone();
    }

    public GlobalColumnSettings GetColSettings(string colName)
    {
      // Returns null when no column matches; with duplicate names the first one wins.
      return _colSettings.FirstOrDefault(sett => sett.ColName == colName);
    }

    public void ColSettingsCommitUpdate()
    {
      _colSettingsOrigin = ColSettingsClone();
    }

    public void ColSettingsCancelUpdate()
    {
      _colSettings = _colSettingsOrigin;
    }


    public List<GlobalColumnSettings> ColSettingsClone()
    {
      var l = new List<GlobalColumnSettings>();
      // Snapshots hold Clone copies rather than the live entries.
      _colSettings.ForEach(col => l.Add(col.Clone() as GlobalColumnSettings));
      return l;
    }


    public void ColSettingsReset() {}

    public List<GlobalColumnSettings> FormulaColumns
    {
      get
      {
        // The getter has side effects: each column is set to normal, then the saved formula
        // formats are written back by name. With columns A and B where only B is a formula column,
        // A ends normal and B keeps its format.
        var saved = _formulaCols.Select(c => new { c.ColName, c.Format }).ToList();
        _colSettings.ForEach(col => col.Format = GlobalColumnSettings.eFormat.normal);
        foreach (var col in saved)
          _colSettings.FirstOrDefault(c => c.ColName == col.ColName).Format = col.Format;
        return _formulaCols;
      }
    }

    public void Load()
    {
    }

    public void Persist(Columns cols)
    {

      cols.AllColumns.ForEach(c => ColSettingsCommitUpdate());
      // Rebuilt after committing: it is cleared, then refilled with every column whose Format is
      // not normal.
      _formulaCols.Clear();
      foreach (var col in _colSettings.FindAll(c => c.Format != GlobalColumnSettings.eFormat.normal))
        _formulaCols.Add(col);
    }

    private string getKey()
    {
      return null;
    }

    private DataRow getDataRow()
    {
      return null;
    }
  }
}
