using System;
using System.Windows.Forms;

namespace DRADAVAN
{
	/// <summary>
	/// Wires F1 context help on a form's controls.
	/// </summary>
	public static class HTML_HelpFile
	{
		/// <summary>
		/// The control types that get context help by their type alone.
		/// </summary>
		public static readonly string[] c_CommonControlTypeNamesForContextHelp = {
			"Button",
			"CheckBox",
			"RadioButton",
			"TextBox",
			"DateTimePicker",
			"GroupBox",
			"MenuStrip",
			"StatusStrip",
		};

		/// <summary>
		/// A control is help-enabled when its type is in theControlTypeNames or its name is in
		/// theGeneratedTopicControlNames, and is not in theExcludedControlNames. F1 on a
		/// help-enabled control raises theHelpRequested; on the others, theHelpNotRequested. The
		/// named controls get a generated help topic id in their Tag: theTopicPrefix, the form's
		/// name and the control's name joined by "_", then theTopicSuffix.
		/// </summary>
		public static void SetupContextHelp(Control theForm, HelpEventHandler theHelpRequested, HelpEventHandler theHelpNotRequested, string[] theControlTypeNames, string[] theGeneratedTopicControlNames, string[] theExcludedControlNames, string theTopicPrefix, string theTopicSuffix)
		{
			SetupControl(theForm, theForm, theHelpRequested, theHelpNotRequested, theControlTypeNames, theGeneratedTopicControlNames, theExcludedControlNames, theTopicPrefix, theTopicSuffix);
		}

		private static void SetupControl(Control theForm, Control theControl, HelpEventHandler theHelpRequested, HelpEventHandler theHelpNotRequested, string[] theControlTypeNames, string[] theGeneratedTopicControlNames, string[] theExcludedControlNames, string theTopicPrefix, string theTopicSuffix)
		{
			bool isNamed = Contains(theGeneratedTopicControlNames, theControl.Name);
			bool isEnabled = (isNamed || Contains(theControlTypeNames, theControl.GetType().Name)) && !Contains(theExcludedControlNames, theControl.Name);

			// A handler set by an earlier call is taken off first, so each control raises one.
			theControl.HelpRequested -= theHelpRequested;
			theControl.HelpRequested -= theHelpNotRequested;
			if (isEnabled)
			{
				theControl.HelpRequested += theHelpRequested;
				if (isNamed) theControl.Tag = GenerateTopicID(theForm, theControl, theTopicPrefix, theTopicSuffix);
			}
			else if (theControl != theForm)
			{
				theControl.HelpRequested += theHelpNotRequested;
			}

			foreach (Control myChild in theControl.Controls)
				SetupControl(theForm, myChild, theHelpRequested, theHelpNotRequested, theControlTypeNames, theGeneratedTopicControlNames, theExcludedControlNames, theTopicPrefix, theTopicSuffix);
		}

		public static string GenerateTopicID(Control theForm, Control theControl, string theTopicPrefix, string theTopicSuffix)
		{
			string myID = theForm.Name + "_" + theControl.Name;
			if (theTopicPrefix.Length > 0) myID = theTopicPrefix + "_" + myID;
			return myID + theTopicSuffix;
		}

		private static bool Contains(string[] theNames, string theName)
		{
			return theNames != null && Array.IndexOf(theNames, theName) >= 0;
		}
	}
}
