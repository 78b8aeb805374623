/*
 * Exposes a profile of sections and entries by handing every read, write and removal to an inner
 * IProfile built in the constructor. The manager keeps no data of its own besides that one
 * profile. The inner profile's Changing and Changed events are re-raised to the manager's own
 * subscribers.
 */
using System;
using System.Data;
using System.Xml.Serialization;
using BraraRio.Shared.Profile;

namespace BraraRio.Shared.Profile
{
	public class ProfileManager
	{
		public ProfileManager(ProfileTypes profileType, params object[] args)
		{
			// Only the default branch exists, so every ProfileTypes value builds an XmlProfile.
			// args[0] is read with as, so a non-string first argument yields null, and an empty
			// args array throws.
			switch (profileType)
			{
			// this is the default
			default:
				this._profile = new XmlProfile(args[0] as string);
				break;
			}
			// Subscribed once, right after the inner profile exists, so forwarding lasts for the
			// manager's lifetime.
			this._profile.Changing += _profile_Changing;
			this._profile.Changed += _profile_Changed;
		}

		private IProfile _profile;

        public event ProfileChangingHandler Changing;

        /// <summary>
        /// Passes the inner profile's sender on unchanged, so subscribers see that profile rather
        /// than this manager; with no subscribers it does nothing.
        /// </summary>
        private void _profile_Changed(object sender, ProfileChangedEventArgs e)
		{
			if (this.Changed != null)
			{
				this.Changed(sender, e);
			}
		}

        private void _profile_Changing(object sender, ProfileChangingEventArgs e)
		{
			if (this.Changing != null)
			{
				this.Changing(sender, e);
			}
		}

        public event ProfileChangedHandler Changed;

        public string Name
		{
            get { return _profile.Name; }
            set { this._profile.Name = value; }
		}

		public object GetValue(string section, string entry)
		{
            return this._profile.GetValue(section, entry);
		}

		/// <summary>
		/// Each typed overload hands its default straight to the inner profile, which decides when
		/// that default is returned.
		/// </summary>
		public string GetValue(string section, string entry, string defaultValue)
		{
			return this._profile.GetValue(section, entry, defaultValue);
		}

		public int GetValue(string section, string entry, int defaultValue)
		{
			return this._profile.GetValue(section, entry, defaultValue);
		}

		public double GetValue(string section, string entry, double defaultValue)
		{
			return this._profile.GetValue(section, entry, defaultValue);
		}

		public bool GetValue(string section, string entry, bool defaultValue)
		{
			return this._profile.GetValue(section, entry, defaultValue);
		}

		public bool HasEntry(string section, string entry)
		{
			return this._profile.HasEntry(section, entry);
		}

		public bool HasSection(string section)
		{
			return this._profile.HasSection(section);
		}

		public string[] GetEntryNames(string section)
		{
			return this._profile.GetEntryNames(section);
		}

		public string[] GetSectionNames()
		{
			return this._profile.GetSectionNames();
		}

		public DataSet GetDataSet()
		{
			return this._profile.GetDataSet();
		}

		/// <summary>
		/// Compares Name lowercased, so "(Default)" matches too and returns the inner profile's
		/// DefaultName. "" or "(none)" give null, and any other name comes back as is.
		/// </summary>
		private string DefaultName
		{
            get {
				string profileName = this.Name;
                switch (profileName.ToLower())
                {
                    case "":
                    case "(none)":
                        profileName = null;
                        break;
                    case "(default)":
                        profileName = _profile.DefaultName;
                        break;
                }
				return profileName;
			}
		}

		public void SetValue(string section, string entry, object value)
		{
			this._profile.SetValue(section, entry, value);
		}

		public void RemoveEntry(string section, string entry)
		{
			this._profile.RemoveEntry(section, entry);
		}

		public void RemoveSection(string section)
		{
			this._profile.RemoveSection(section);
		}

		public void SetDataSet(DataSet ds)
		{
			this._profile.SetDataSet(ds);
		}
    }
}
