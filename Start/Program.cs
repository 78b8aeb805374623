using System;
using System.Configuration;
using System.Windows.Forms;
using BraraRio.ApplicationBasics.StartForm;
using BraraRio.DataCrownCap;

namespace BraraRio.Start
{
	/// <summary>
	/// Start of the program: reads the settings (App.config), connects DataCrownCap, creates the main
	/// window with the client module and runs it.
	/// </summary>
	internal static class Program
	{
		[STAThread]
		private static void Main()
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			string connectionString = ConfigurationManager.ConnectionStrings["BraraRio"].ConnectionString;
			int userId = int.Parse(ConfigurationManager.AppSettings["UserId"]);

			BraraRio.DataCrownCap.Main dataAccess = new BraraRio.DataCrownCap.Main(DataSystems.SQLServer);
			try
			{
				dataAccess.Initialize(connectionString);
			}
			catch (ApplicationException ex)
			{
				// Without the database there is no main window: the message is shown and the program ends.
				MessageBoxHH.Show(ex.Message, "BraraRio", MsgBoxHH.MsgBoxButtons.OK, MsgBoxHH.MsgBoxIcon.Error);
				return;
			}

			ClientModule module = new ClientModule();
			MainForm form = new MainForm(module);
			module.Initialize(form);
			form.InitializeViewManager(userId, "MainForm", dataAccess);
			Application.Run(form);
		}
	}
}
