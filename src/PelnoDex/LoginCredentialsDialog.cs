/*
 * Builds a fixed-size dialog in code with a user id box and a masked password box, which the
 * UserID and Password properties read and set, and OK and Cancel buttons that close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PelnoDex
{
	/// <summary>
	/// Asks for a user id and a password, with OK and Cancel.
	/// </summary>
	public class LoginCredentialsDialog : Form
	{
		private Label L_UserID;
		private Label L_Password;
		private TextBox T_UserID;
		private TextBox T_Password;
		private Button B_OK;
		private Button B_Cancel;

		/// <summary>
		/// Both properties read and write the text boxes directly, so a value set before the dialog
		/// is shown appears as its starting text.
		/// </summary>
		public string UserID { get { return T_UserID.Text; } set { T_UserID.Text = value; } }
		public string Password { get { return T_Password.Text; } set { T_Password.Text = value; } }

		public LoginCredentialsDialog()
		{
			L_UserID = new Label { Name = "L_UserID", Text = "UserID", Location = new Point(12, 15), Size = new Size(70, 20) };
			T_UserID = new TextBox { Name = "T_UserID", Location = new Point(90, 12), Size = new Size(180, 20) };
			L_Password = new Label { Name = "L_Password", Text = "Password", Location = new Point(12, 45), Size = new Size(70, 20) };
			T_Password = new TextBox { Name = "T_Password", Location = new Point(90, 42), Size = new Size(180, 20), UseSystemPasswordChar = true };
			// Giving each button a DialogResult closes a dialog shown with ShowDialog and returns
			// that result, with no click handler needed.
			B_OK = new Button { Name = "B_OK", Text = "OK", Location = new Point(110, 75), Size = new Size(75, 25), DialogResult = DialogResult.OK };
			B_Cancel = new Button { Name = "B_Cancel", Text = "Cancel", Location = new Point(195, 75), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };

			Controls.AddRange(new Control[] { L_UserID, T_UserID, L_Password, T_Password, B_OK, B_Cancel });
			// Enter presses OK and Escape presses Cancel.
			AcceptButton = B_OK;
			CancelButton = B_Cancel;
			ClientSize = new Size(284, 112);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "LoginCredentialsDialog";
			Text = "Login Credentials";
		}
	}
}
