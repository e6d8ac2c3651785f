/*
 * Holds the helpers every test class uses: finding the repository, putting its helper programs
 * first on PATH, resetting the program's static settings, opening the window, reaching private
 * fields and handlers by reflection, answering modal dialogs from a timer, and creating folders,
 * logs and workbooks. The static constructor runs before any member is used, so PATH and
 * PELNODEX_STUB_LOG are set before the window can start a helper program. AnswerDialogs must be
 * called before the action that opens the dialogs, because that action blocks until they close.
 */
extern alias App;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DRADAVAN;
using PelnoDex;
using Xunit;
// The program's OLE DB stand-in, not System.Data's type of the same name.
using OleDbConnection = App::System.Data.OleDb.OleDbConnection;

namespace PelnoDex.Tests
{
	/// <summary>
	/// Creates the window as the program does, reaches its private parts and answers its dialogs.
	/// </summary>
	static class Fixture
	{
		/// <summary>
		/// The nearest folder at or above the test binaries' folder that contains a stubs folder.
		/// </summary>
		public static readonly string RepoRoot;
		/// <summary>
		/// One file in the temp folder that helper programs write to, as told through
		/// PELNODEX_STUB_LOG. ResetSettings deletes it and WaitForStub reads it.
		/// </summary>
		public static readonly string StubLog = Path.Combine(Path.GetTempPath(), "pelnodex-test-stubs.log");

		static Fixture()
		{
			// Walks up from the output folder. If no ancestor contains stubs, Parent becomes null
			// and the static constructor throws, which fails every test that touches Fixture.
			DirectoryInfo myDirectory = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (!Directory.Exists(Path.Combine(myDirectory.FullName, "stubs"))) myDirectory = myDirectory.Parent;
			RepoRoot = myDirectory.FullName;
			// The stand-ins for Notepad, Excel and the help browser, as the README's start puts them.
			Environment.SetEnvironmentVariable("PATH", Path.Combine(RepoRoot, "stubs", "bin") + Path.PathSeparator + Environment.GetEnvironmentVariable("PATH"));
			// Both variables are set on this process, so child processes it starts inherit the
			// PATH and the log location.
			Environment.SetEnvironmentVariable("PELNODEX_STUB_LOG", StubLog);
		}

		public static void ResetSettings()
		{
			// The new instance is discarded; only its constructor's effect on Globals' static
			// members matters. It runs before ConfigFile is reset.
			new Globals(0);
			Globals.ConfigFile.Reset();
			Globals.Journal.Filename = "";
			// Deleting the helper log means WaitForStub sees only lines from the current test.
			// File.Delete does nothing when the file is absent.
			File.Delete(StubLog);
		}

		public static LogConverter_Form Show()
		{
			LogConverter_Form myForm = new LogConverter_Form();
			myForm.Show();
			// Handles the messages queued by showing the window before the test reads or sets its
			// controls.
			Application.DoEvents();
			return myForm;
		}

		public static T Control<T>(Form theForm, string theName) where T : class
		{
			// Walks from the form's own type through its bases with DeclaredOnly, because GetField
			// does not return private fields declared on a base class. A name found nowhere throws
			// ArgumentException, and a field of another type fails the cast.
			for (Type myType = theForm.GetType(); myType != null; myType = myType.BaseType)
			{
				FieldInfo myField = myType.GetField(theName, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
				if (myField != null) return (T)myField.GetValue(theForm);
			}
			throw new ArgumentException(theName);
		}

		public static object Invoke(object theTarget, string theMethod, params object[] theArguments)
		{
			// A private method declared on a base class is not found here, and myMethod is then
			// null. An exception thrown by the method itself arrives wrapped in
			// TargetInvocationException.
			MethodInfo myMethod = theTarget.GetType().GetMethod(theMethod, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
			return myMethod.Invoke(theTarget, theArguments);
		}

		public static void Click(Form theForm, string theHandler)
		{
			// theHandler is the handler method's name, e.g. B_ExportADIF_Click, not the control's
			// name. The form is passed as sender.
			Invoke(theForm, theHandler, theForm, EventArgs.Empty);
		}

		public static string StatusText(Form theForm)
		{
			// Joins the two status labels with a space, so one Contains check covers either label.
			return Control<ToolStripStatusLabel>(theForm, "L_Status").Text + " " + Control<ToolStripStatusLabel>(theForm, "L_Error").Text;
		}

		public static string TempDirectory()
		{
			// The GUID in N form gives each call its own folder, so tests never share a log or
			// output file.
			string myDirectory = Path.Combine(Path.GetTempPath(), "PelnoDexTests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(myDirectory);
			return myDirectory;
		}

		/// <summary>
		/// Runs each statement on the log or workbook through the program's data layer.
		/// </summary>
		public static void Sql(string theFilename, params string[] theSQL)
		{
			OleDbConnection myConnection = new OleDbConnection();
			Assert.Equal(DatabaseError.OK, Database.Open_Connection_OLEDB(myConnection, theFilename));
			// The SQL text is the assertion message, so a failing statement is named in the
			// failure. Any count of zero or more passes.
			foreach (string mySQL in theSQL) Assert.True(Schema.SQL_Command(myConnection, mySQL) >= 0, mySQL);
			myConnection.Close();
		}

		/// <summary>
		/// Answers the modal dialogs that open next, in order, each with its action.
		/// </summary>
		public static void AnswerDialogs(params Action<Form>[] theAnswers)
		{
			Queue<Action<Form>> myAnswers = new Queue<Action<Form>>(theAnswers);
			// Remembers forms already answered, so a dialog still visible on the next tick, 100 ms
			// later, does not get a second answer.
			HashSet<Form> myAnswered = new HashSet<Form>();
			// A Windows Forms timer ticks on the UI thread. The modal dialog's own message loop
			// keeps dispatching those ticks while the action that opened it is blocked.
			System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer { Interval = 100 };
			myTimer.Tick += (sender, e) =>
			{
				// Picks the first visible modal form not yet answered. When none is open, the tick
				// does nothing.
				Form myDialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible && !myAnswered.Contains(f));
				if (myDialog == null) return;
				myAnswered.Add(myDialog);
				myAnswers.Dequeue()(myDialog);
				// The timer stops only once every answer is used, so callers pass one answer per
				// dialog. With no answers at all, the first modal form found makes Dequeue throw.
				if (myAnswers.Count == 0) myTimer.Stop();
			};
			myTimer.Start();
		}

		/// <summary>
		/// Answers a file dialog with a file name, or cancels it when the name is null.
		/// </summary>
		public static Action<Form> FileName(string theFilename)
		{
			return myDialog =>
			{
				// Searches only the dialog's direct child controls.
				List<Control> myControls = myDialog.Controls.Cast<Control>().ToList();
				if (theFilename == null)
				{
					// A null name presses Cancel, which the program sees as no file chosen.
					myControls.OfType<Button>().First(b => b.Text == "Cancel").PerformClick();
					return;
				}
				// The name goes into the topmost control whose exact type is ComboBox, so
				// subclasses are passed over. The Open or Save button then confirms it.
				myControls.OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).OrderBy(c => c.Top).First().Text = theFilename;
				myControls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
			};
		}

		/// <summary>
		/// Writes a one-sheet .xlsx workbook, as Excel would save the user's edits: the first row
		/// the column names; DateTime cells carry a date format, other values are text.
		/// </summary>
		public static void WriteWorkbook(string theFilename, string theSheet, string[] theHeader, params object[][] theRows)
		{
			const string c_Main = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";
			const string c_Relations = "http://schemas.openxmlformats.org/package/2006/relationships";
			const string c_Types = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/";
			// A DateTime becomes its OLE Automation date number with style 1, written in the
			// invariant culture so the decimal point is a dot; a time of noon gives a fraction of
			// .5. Any other value becomes an escaped inline string. A null value throws in
			// ToString.
			Func<object, string> myCell = v => v is DateTime
				? "<c s=\"1\"><v>" + ((DateTime)v).ToOADate().ToString(CultureInfo.InvariantCulture) + "</v></c>"
				: "<c t=\"inlineStr\"><is><t>" + SecurityElement.Escape(v.ToString()) + "</t></is></c>";
			// The header row comes first, then the data rows. Cells carry no reference, so each
			// takes the next column in order.
			string myRows = string.Concat(new[] { theHeader.Cast<object>().ToArray() }.Concat(theRows).Select(r => "<row>" + string.Concat(r.Select(myCell)) + "</row>"));

			// ZipFile.Open in Create mode fails when the file already exists, hence the delete
			// first.
			File.Delete(theFilename);
			using (ZipArchive myZip = ZipFile.Open(theFilename, ZipArchiveMode.Create))
			{
				// Each entry's writer is disposed before the next entry is made, because an
				// archive in Create mode allows only one open entry at a time.
				Action<string, string> myPart = (n, t) => { using (StreamWriter w = new StreamWriter(myZip.CreateEntry(n).Open())) w.Write(t); };
				myPart("[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\"><Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/><Default Extension=\"xml\" ContentType=\"application/xml\"/>"
					+ "<Override PartName=\"/xl/workbook.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml\"/><Override PartName=\"/xl/worksheets/sheet1.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml\"/>"
					+ "<Override PartName=\"/xl/styles.xml\" ContentType=\"application/vnd.openxmlformats-officedocument.spreadsheetml.styles+xml\"/></Types>");
				// The package root points at workbook.xml. The workbook's rId1 leads to the single
				// sheet and rId2 to the styles, so the sheet's r:id must stay rId1.
				myPart("_rels/.rels", "<Relationships xmlns=\"" + c_Relations + "\"><Relationship Id=\"rId1\" Type=\"" + c_Types + "officeDocument\" Target=\"xl/workbook.xml\"/></Relationships>");
				myPart("xl/workbook.xml", "<workbook xmlns=\"" + c_Main + "\" xmlns:r=\"" + c_Types.TrimEnd('/') + "\"><sheets><sheet name=\"" + theSheet + "\" sheetId=\"1\" r:id=\"rId1\"/></sheets></workbook>");
				myPart("xl/_rels/workbook.xml.rels", "<Relationships xmlns=\"" + c_Relations + "\"><Relationship Id=\"rId1\" Type=\"" + c_Types + "worksheet\" Target=\"worksheets/sheet1.xml\"/><Relationship Id=\"rId2\" Type=\"" + c_Types + "styles\" Target=\"styles.xml\"/></Relationships>");
				// Index 0 is the default style. Index 1 is the style date cells refer to with
				// s="1".
				myPart("xl/styles.xml", "<styleSheet xmlns=\"" + c_Main + "\"><cellXfs count=\"2\"><xf numFmtId=\"0\"/><xf numFmtId=\"22\" applyNumberFormat=\"1\"/></cellXfs></styleSheet>");
				myPart("xl/worksheets/sheet1.xml", "<worksheet xmlns=\"" + c_Main + "\"><sheetData>" + myRows + "</sheetData></worksheet>");
			}
		}

		/// <summary>
		/// Waits for a stand-in to log a line holding theText; returns the log.
		/// </summary>
		public static string WaitForStub(string theText)
		{
			// Polls up to 50 times, 100 ms apart, about five seconds in all, because the helper
			// program runs in its own process and writes its line later.
			for (int i = 0; i < 50; i++)
			{
				if (File.Exists(StubLog) && File.ReadAllText(StubLog).Contains(theText)) break;
				Thread.Sleep(100);
			}
			// Returns the log whether or not theText appeared, so a caller's assertion fails with
			// the whole log shown. A missing log gives an empty string.
			return File.Exists(StubLog) ? File.ReadAllText(StubLog) : "";
		}
	}
}
