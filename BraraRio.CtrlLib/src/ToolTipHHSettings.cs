/*
 * Holds tooltip display options: the delays, the background gradient, and the corner, balloon and
 * shadow flags. Each property setter stores its value and then raises SettingsChanged, so a
 * subscriber can copy the new values at once. One static instance is shared through
 * DefaultSettings.
 */
using System;
using System.Resources;

using BraraRio.CtrlLib;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Summary description for ToolTipHH.
	/// </summary>
	public class ToolTipHHSettings
	{
		#region Enums

		public enum BgGradient
		{
			None, Automatic, Silver, Blue, Gold, Olive, Vista
		}

		#endregion

		#region Fields

		/// <summary>
		/// Created once when the type initializes; DefaultSettings always returns this same object,
		/// so a change through it reaches every SettingsChanged subscriber.
		/// </summary>
		private static ToolTipHHSettings _defaultSettings = new ToolTipHHSettings();

		private BgGradient _bgGradient;
		/// <summary>
		/// The three flags start true; the delays start at 0 and the gradient at None, the first
		/// enum value.
		/// </summary>
		private bool _roundedCorners = true;
		private bool _isBalloon = true;
		private bool _shadow = true;
		private int _autoPopDelay;
		private int _automaticDelay;
		private int _initialDelay;
		private int _reshowDelay;

		#endregion

		#region Constructors

		public ToolTipHHSettings()
		{
		}

		#endregion

		#region Instance members

		public void Dispose() {}

		#region Event Handlers

		private void _defaultSettings_SettingsChanged(object sender, EventArgs e)
		{
		}

		#endregion

		#endregion

		#region Class members & methods

		#region Events

		public event EventHandler SettingsChanged;

		#endregion

		#region Properties

		/// <summary>
		/// Gets a read-only reference to the default component settings.
		/// </summary>
		public static ToolTipHHSettings DefaultSettings { get { return _defaultSettings; } }

		public int AutoPopDelay
		{
			get { return _autoPopDelay; }
			// The event is raised even when the value is unchanged, so assigning 0 twice notifies
			// subscribers twice.
			set { _autoPopDelay = value; RaiseSettingsChanged(); }
		}

		public int AutomaticDelay
		{
			get { return _automaticDelay; }
			set { _automaticDelay = value; RaiseSettingsChanged(); }
		}

		public int InitialDelay
		{
			get { return _initialDelay; }
			set { _initialDelay = value; RaiseSettingsChanged(); }
		}

		public int ReshowDelay
		{
			get { return _reshowDelay; }
			set { _reshowDelay = value; RaiseSettingsChanged(); }
		}

		public BgGradient BackgroundGradient
		{
			get { return _bgGradient; }
			set { _bgGradient = value; RaiseSettingsChanged(); }
		}

		public Boolean RoundedCorners
		{
			get { return _roundedCorners; }
			set { _roundedCorners = value; RaiseSettingsChanged(); }
		}

		public Boolean IsBalloon
		{
			get { return _isBalloon; }
			set { _isBalloon = value; RaiseSettingsChanged(); }
		}

		public Boolean Shadow
		{
			get { return _shadow; }
			set { _shadow = value; RaiseSettingsChanged(); }
		}

		#endregion

		#region Helpers

		private void RaiseSettingsChanged()
		{
			// Copying the delegate first keeps a subscriber that unsubscribes between the null
			// check and the call from causing a null invocation.
			EventHandler handler = SettingsChanged;
			if (handler != null)
				handler(this, EventArgs.Empty);
		}

		#endregion

		#endregion
	}
}
