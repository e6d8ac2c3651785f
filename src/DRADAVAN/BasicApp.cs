using System;
using System.Diagnostics;

namespace DRADAVAN
{
	/// <summary>
	/// The base of an application's main window: BasicForm with the settings file menu commands.
	/// </summary>
	public class BasicApp : BasicForm
	{
		public const string c_Notepad = "Notepad.exe";

		/// <summary>
		/// Opens the settings file in Notepad.
		/// </summary>
		public void MainMenu_Tools_EditConfigFile()
		{
			DisplayFunction("Edit Config File", null);

			string myError = "";
			try
			{
				Process.Start(c_Notepad, "\"" + Globals.ConfigFile.Filename + "\"");
			}
			catch (Exception ex)
			{
				myError = ex.Message;
			}

			DisplayStatusError(null, myError);
		}

		/// <summary>
		/// Puts the shipped default settings back.
		/// </summary>
		public void MainMenu_Tools_ResetConfigFile()
		{
			DisplayFunction("Reset Config File", null);

			string myError = "";
			try
			{
				Globals.ConfigFile.Reset();
			}
			catch (Exception ex)
			{
				myError = ex.Message;
			}

			DisplayStatusError(null, myError);
		}
	}
}
