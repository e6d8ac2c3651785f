using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DRADAVAN
{
	/// <summary>
	/// The program's shared settings, journal and help. Everything is static: the constructor only
	/// finds the settings folder and loads the settings file, so every window and LogSynthesis read
	/// the same values.
	/// </summary>
	public class Globals
	{
		public const string c_ConfigFolderName = "Config";
		public const string c_ConfigFileName = "PelnoDex.cfg";
		public const string c_DefaultConfigFileName = "PelnoDex.default.cfg";

		/// <summary>
		/// The folder of the settings file and of the workbooks, ending in a separator.
		/// </summary>
		public static string ConfigFileDirectory = "";
		public static ConfigFile ConfigFile = null;
		public static Journal Journal = new Journal();
		public static HelpFile HelpFile = new HelpFile();

		public static DateTime m_StartTime = DateTime.Now;
		public static DateTime m_StopTime = DateTime.Now;

		/// <summary>
		/// The settings folder is the Config folder beside the program, after going up
		/// theDirectoryLevel folders from the program's own.
		/// </summary>
		public Globals(int theDirectoryLevel)
		{
			DirectoryInfo myDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			for (int i = 0; i < theDirectoryLevel && myDirectory.Parent != null; i++) myDirectory = myDirectory.Parent;

			ConfigFileDirectory = Path.Combine(myDirectory.FullName, c_ConfigFolderName) + Path.DirectorySeparatorChar;
			ConfigFile = new ConfigFile(ConfigFileDirectory + c_ConfigFileName, ConfigFileDirectory + c_DefaultConfigFileName);
		}
	}

	/// <summary>
	/// A plain settings file of [Section] headings and Key=Value lines. A missing file starts as a
	/// copy of the shipped defaults.
	/// </summary>
	public class ConfigFile
	{
		public string Filename;
		public string DefaultFilename;

		private Dictionary<string, Dictionary<string, string>> m_Sections;
		private List<string> m_SectionOrder;

		public ConfigFile(string theFilename, string theDefaultFilename)
		{
			Filename = theFilename;
			DefaultFilename = theDefaultFilename;
			if (!File.Exists(Filename) && File.Exists(DefaultFilename)) File.Copy(DefaultFilename, Filename);
			Load();
		}

		/// <summary>
		/// Puts the shipped default settings back.
		/// </summary>
		public void Reset()
		{
			File.Copy(DefaultFilename, Filename, true);
			Load();
		}

		public void Load()
		{
			m_Sections = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);
			m_SectionOrder = new List<string>();
			if (!File.Exists(Filename)) return;

			Dictionary<string, string> mySection = null;
			foreach (string myRawLine in File.ReadAllLines(Filename))
			{
				string myLine = myRawLine.Trim();
				if (myLine.Length <= 0 || myLine.StartsWith(";") || myLine.StartsWith("#")) continue;
				if (myLine.StartsWith("[") && myLine.EndsWith("]"))
				{
					mySection = Section(myLine.Substring(1, myLine.Length - 2).Trim());
					continue;
				}
				int myEquals = myLine.IndexOf('=');
				if (mySection == null || myEquals <= 0) continue;
				mySection[myLine.Substring(0, myEquals).Trim()] = myLine.Substring(myEquals + 1).Trim();
			}
		}

		public void Save()
		{
			StringBuilder myText = new StringBuilder();
			foreach (string myName in m_SectionOrder)
			{
				myText.AppendFormat("[{0}]\r\n", myName);
				foreach (KeyValuePair<string, string> myEntry in m_Sections[myName]) myText.AppendFormat("{0}={1}\r\n", myEntry.Key, myEntry.Value);
				myText.Append("\r\n");
			}
			File.WriteAllText(Filename, myText.ToString());
		}

		/// <summary>
		/// The value, or "" when the section or key is missing. theReload reads the file again
		/// first, so that edits made outside the program are seen.
		/// </summary>
		public string GetParameter(string theSection, string theKey, bool theReload)
		{
			if (theReload) Load();
			Dictionary<string, string> mySection;
			string myValue;
			if (m_Sections.TryGetValue(theSection, out mySection) && mySection.TryGetValue(theKey, out myValue)) return myValue;
			return "";
		}

		/// <summary>
		/// Sets the value, adding the section and key when missing. theSave writes the file at once.
		/// </summary>
		public void SetParameter(string theSection, string theKey, string theValue, bool theSave)
		{
			Section(theSection)[theKey] = theValue;
			if (theSave) Save();
		}

		private Dictionary<string, string> Section(string theName)
		{
			Dictionary<string, string> mySection;
			if (!m_Sections.TryGetValue(theName, out mySection))
			{
				mySection = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				m_Sections[theName] = mySection;
				m_SectionOrder.Add(theName);
			}
			return mySection;
		}
	}

	/// <summary>
	/// The run's journal: each Write appends one timestamped line to Filename. With no file name
	/// nothing is written.
	/// </summary>
	public class Journal
	{
		public string Filename = "";

		public void Write(string theText)
		{
			if (string.IsNullOrEmpty(Filename)) return;
			File.AppendAllText(Filename, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1}\r\n", DateTime.Now, theText));
		}
	}

	/// <summary>
	/// Shows a help page from the Help folder of the settings folder in the browser named by the
	/// settings ([Help] Browser).
	/// </summary>
	public class HelpFile
	{
		public const string c_HelpFolderName = "Help";
		public const string c_DefaultBrowser = "xdg-open";

		/// <summary>
		/// The page is &lt;Tag&gt;.html, else &lt;Name&gt;.html. Returns 0 when shown, 1 when the
		/// named browser is missing and the default one is used, 2 when there is no help page.
		/// </summary>
		public int DisplayHelp(string theName, string theTag, string theAnchor)
		{
			string myHelpDirectory = Globals.ConfigFileDirectory + c_HelpFolderName + Path.DirectorySeparatorChar;
			string myPage = myHelpDirectory + theTag + ".html";
			if (theTag.Length <= 0 || !File.Exists(myPage)) myPage = myHelpDirectory + theName + ".html";
			if (!File.Exists(myPage)) return 2;

			string myTarget = new Uri(myPage).AbsoluteUri;
			if (theAnchor.Length > 0) myTarget += "#" + theAnchor;

			string myBrowser = Globals.ConfigFile.GetParameter("Help", "Browser", true);
			int myResult = 0;
			if (myBrowser.Length <= 0 || FindProgram(myBrowser) == null)
			{
				myBrowser = c_DefaultBrowser;
				myResult = 1;
			}
			try
			{
				Process.Start(myBrowser, "\"" + myTarget + "\"");
			}
			catch (Exception)
			{
				return 2;
			}
			return myResult;
		}

		/// <summary>
		/// The program's path when it exists as given or on PATH, else null.
		/// </summary>
		public static string FindProgram(string theProgram)
		{
			if (File.Exists(theProgram)) return theProgram;
			string myPath = Environment.GetEnvironmentVariable("PATH") ?? "";
			foreach (string myDirectory in myPath.Split(Path.PathSeparator))
			{
				if (myDirectory.Length <= 0) continue;
				string myCandidate = Path.Combine(myDirectory, theProgram);
				if (File.Exists(myCandidate)) return myCandidate;
			}
			return null;
		}
	}
}
