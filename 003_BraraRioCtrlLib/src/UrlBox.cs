using System.ComponentModel;
using System.Drawing;



using BraraRio.Shared;
using BraraRio.Res;

namespace BraraRio.CtrlLib
{
	/// <summary>
	/// Summary description for UrlBox.
	/// </summary>
	[ToolboxBitmap(typeof(UrlBox)), ToolboxItem(true)]
	public class UrlBox:ButtonControl
	{
		#region Constructors

		/// <summary>
		/// The constructor does nothing and InitializeComponent is never called here.
		/// </summary>
		public UrlBox() {}

		//Press on image in the text area
		protected override void OnButtonClick()
		{
		}

		protected override void Validate()
		{
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
		}
		#endregion
	}
}
