using System;

namespace BraraRio.CtrlLib
{
	#region «ButtonCollectionEventArgs»
	/// <summary>
	/// Event arguments for a ButtonCollection event.
	/// </summary>
	internal class ButtonCollectionEventArgs : EventArgs
	{
		/// <summary>
		/// Old name of the button.
		/// </summary>
		public string OldName;

		/// <summary>
		/// The affected button.
		/// </summary>
		public Button Button;

		/// <summary>
		/// Initializes a new instance of the <see cref="ButtonCollectionEventArgs" /> class.
		/// </summary>
		/// <param name="oldName">The old name of the button.</param>
		/// <param name="button">The current <see cref="Button" /> instance.</param>
		public ButtonCollectionEventArgs(string oldName , Button button)
		{
			// OldName lets handlers find entries stored under a button's previous name after a
			// rename.
			OldName	= oldName;
			Button		= button;
		}
	}
	#endregion
}
