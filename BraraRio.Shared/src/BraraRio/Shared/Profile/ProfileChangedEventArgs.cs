/*
 * Event data for a profile change: the kind of change, the section, entry and value, all fixed at
 * construction. The "changing" subclass adds a Cancel flag that starts false and that a handler
 * can set.
 */
using System;

namespace BraraRio.Shared.Profile
{
	public class ProfileChangedEventArgs : EventArgs
	{
		private readonly ProfileChangeType _changeType;
		private readonly string _section, _entry;
		private readonly object _value;
		public ProfileChangedEventArgs(ProfileChangeType changeType, string section, string entry, object value)
		{
			_changeType = changeType;
			_section = section;
			_entry = entry;
			_value = value;
		}

		public ProfileChangeType ChangeType => _changeType;

		public string Section => _section;

		public string Entry => _entry;

		public object Value => _value;
	}

	public class ProfileChangingEventArgs : ProfileChangedEventArgs
	{
		private bool _cancel = false;

		public ProfileChangingEventArgs(ProfileChangeType changeType, string section, string entry, object value)
			: base(changeType, section, entry, value)
		{
		}

		/// <summary>
		/// Reading back this flag is left to whoever raised the event.
		/// </summary>
		public bool Cancel
		{
      get => _cancel;
      set { _cancel = value; }
		}
	}
}
