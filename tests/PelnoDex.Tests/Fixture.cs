using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;

namespace PelnoDex.Tests
{
	/// <summary>
	/// Creates the window as the program does and reaches its private parts.
	/// </summary>
	static class Fixture
	{
		public static void ResetSettings()
		{
			new Globals(0);
			Globals.ConfigFile.Reset();
			Globals.Journal.Filename = "";
		}

		public static LogConverter_Form Show()
		{
			LogConverter_Form myForm = new LogConverter_Form();
			myForm.Show();
			Application.DoEvents();
			return myForm;
		}

		public static T Control<T>(Form theForm, string theName) where T : class
		{
			FieldInfo myField = theForm.GetType().GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
				?? typeof(BasicForm).GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return (T)myField.GetValue(theForm);
		}

		public static void Invoke(object theTarget, string theMethod, params object[] theArguments)
		{
			MethodInfo myMethod = theTarget.GetType().GetMethod(theMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			myMethod.Invoke(theTarget, theArguments);
		}

		public static void Click(Form theForm, string theHandler)
		{
			Invoke(theForm, theHandler, theForm, EventArgs.Empty);
		}

		public static string StatusText(Form theForm)
		{
			return Control<ToolStripStatusLabel>(theForm, "L_Status").Text + " " + Control<ToolStripStatusLabel>(theForm, "L_Error").Text;
		}

		public static string TempDirectory()
		{
			string myDirectory = Path.Combine(Path.GetTempPath(), "PelnoDexTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(myDirectory);
			return myDirectory;
		}
	}
}
