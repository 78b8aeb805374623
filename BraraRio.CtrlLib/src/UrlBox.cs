using System.ComponentModel;
using System.Drawing;
using System.Linq;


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

		public UrlBox()
		{
			InitializeComponent();
		}

		//Press on image in the text area: opens the address with the default program
		protected override void OnButtonClick()
		{
			Validate();
			if (EnterValue.IsHTTP())
				BraraRio.Shared.Helpers.ShellExecute(Handle, EnterValue);
		}

		/// <summary>
		/// An address without scheme gets "http://" in front.
		/// </summary>
		protected override void Validate()
		{
			string url = EnterValue.Trim();
			if (url != "" && !url.IsHTTP())
				EnterValue = "http://" + url;
			base.Validate();
		}

		#endregion

		#region Component Designer generated code

		private void InitializeComponent()
		{
			Name = "UrlBox";
		}
		#endregion
	}
}
