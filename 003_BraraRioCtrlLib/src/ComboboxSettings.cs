using System;
using System.Windows.Forms;

namespace BraraRio.CtrlLib
{
    /// <summary>
    /// Settings object whose changes are announced through SettingsChanged; one shared instance is
    /// exposed as DefaultSettings.
    /// </summary>
    public class ComboboxSettings
    {
        #region ### private ###
        static ComboboxSettings _defaultSettings = new ComboboxSettings();

        AutoCompleteMode _autoCompleteMode = AutoCompleteMode.Suggest;
        #endregion ### private ###

        #region #### Events ####
        public event EventHandler SettingsChanged;
        #endregion #### Events ####

        #region #### Construction ####
        public ComboboxSettings()
        {
        }

        public void Dispose()
        {
            // Drops all subscribers, so later changes raise no event.
            this.SettingsChanged = null;
        }

        private void _defaultSettings_SettingsChanged(object sender, EventArgs e)
        {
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
                // Raised on every set, even when the value is unchanged.
                RaiseSettingsChanged();
            }
        }
        #endregion #### Properties ####

        #region #### private #####
        private void RaiseSettingsChanged()
        {
            // Handlers receive null as EventArgs and must not read it.
            if (this.SettingsChanged != null)
                SettingsChanged(this, null);
        }
        #endregion #### private ####
    }
}
