/*
 * Holds the combo box options AutoCompleteMode and ValidateSelectedValue, plus an extended search
 * made of a DataTable, the column searched and the column returned, and raises SettingsChanged
 * whenever any of them is set. One shared default instance exists. Every other instance subscribes
 * to it, copies its AutoCompleteMode and ValidateSelectedValue at once and again on each of its
 * changes, and then raises its own SettingsChanged. The search table and columns are never taken
 * from the defaults. Dispose detaches an instance from the defaults and drops its own subscribers.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    public class ComboboxSettings
    {
        #region ### private ###
        /// <summary>
        /// Created by the static initializer; while that first constructor runs, the field is still
        /// null, so the default instance does not subscribe to itself.
        /// </summary>
        static ComboboxSettings _defaultSettings = new ComboboxSettings();

        AutoCompleteMode _autoCompleteMode = AutoCompleteMode.Suggest;
        string _extendedSearchColumn;
        string _resultColumn;
        DataTable _extendedSearchDataTable;
        bool _validateSelectedValue;
        #endregion ### private ###

        #region #### Events ####
        public event EventHandler SettingsChanged;
        #endregion #### Events ####

        #region #### Construction ####
        public ComboboxSettings()
        {
            // Every other instance starts with the defaults and follows their changes.
            if (_defaultSettings != null)
            {
                _defaultSettings.SettingsChanged += _defaultSettings_SettingsChanged;
                _defaultSettings_SettingsChanged(_defaultSettings, null);
            }
        }

        public void Dispose()
        {
            this.SettingsChanged = null;
            // Without this, the static default instance keeps a reference to this instance through
            // its event and goes on calling it.
            _defaultSettings.SettingsChanged -= _defaultSettings_SettingsChanged;
        }

        private void _defaultSettings_SettingsChanged(object sender, EventArgs e)
        {
            // Overwrites any value set locally. A later change to the defaults wins:
            // AutoCompleteMode set locally to Append goes back to the default's Suggest as soon as
            // any default property is set.
            _autoCompleteMode = _defaultSettings.AutoCompleteMode;
            _validateSelectedValue = _defaultSettings.ValidateSelectedValue;
            RaiseSettingsChanged();
        }
        #endregion #### Construction ####

        #region #### Properties ####
        public static ComboboxSettings DefaultSettings
        {
            get { return _defaultSettings; }
        }

        public AutoCompleteMode AutoCompleteMode
        {
            get { return _autoCompleteMode; }
            set
            {
                _autoCompleteMode = value;
                // Every setter raises SettingsChanged even when the new value equals the old one.
                RaiseSettingsChanged();
            }
        }

        /// <summary>
        /// Spalte der Tabelle, in der die erweiterte Suche den eingegebenen Text sucht.
        /// </summary>
        public string ExtendedSearchColumn
        {
            get { return _extendedSearchColumn; }
            set { _extendedSearchColumn = value; RaiseSettingsChanged(); }
        }

        /// <summary>
        /// Spalte der Tabelle, deren Wert ein Treffer der erweiterten Suche liefert.
        /// </summary>
        public string ResultColumn
        {
            get { return _resultColumn; }
            set { _resultColumn = value; RaiseSettingsChanged(); }
        }

        /// <summary>
        /// Tabelle der erweiterten Suche.
        /// </summary>
        public DataTable ExtendedSearchDataTable
        {
            get { return _extendedSearchDataTable; }
            set { _extendedSearchDataTable = value; RaiseSettingsChanged(); }
        }

        /// <summary>
        /// Nur Werte aus der Liste sind gültig.
        /// </summary>
        public bool ValidateSelectedValue
        {
            get { return _validateSelectedValue; }
            set { _validateSelectedValue = value; RaiseSettingsChanged(); }
        }
        #endregion #### Properties ####

        #region #### private #####
        /// <summary>
        /// Listeners receive this instance as sender and null, not EventArgs.Empty, as the event
        /// data.
        /// </summary>
        private void RaiseSettingsChanged()
        {
            if (this.SettingsChanged != null)
                SettingsChanged(this, null);
        }
        #endregion #### private ####
    }
}
