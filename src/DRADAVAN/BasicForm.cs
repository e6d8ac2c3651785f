using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRADAVAN
{
    public class BasicForm : Form
    {
        private IContainer components = null;
        private ToolStripStatusLabel L_Spacer1;
        private ToolTip toolTipBasicForm;

        protected StatusStrip SS_BasicStatus;
        protected ToolStripStatusLabel L_Function;
        //
        protected ToolStripStatusLabel L_Status;
        //
        protected ToolStripStatusLabel L_Error;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SS_BasicStatus = new System.Windows.Forms.StatusStrip();
            this.L_Function = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Status = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Error = new System.Windows.Forms.ToolStripStatusLabel();
            this.L_Spacer1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolTipBasicForm = new System.Windows.Forms.ToolTip(this.components);
            this.SS_BasicStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // SS_BasicStatus
            // 
            this.SS_BasicStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.L_Function,
            this.L_Status,
            this.L_Error,
            this.L_Spacer1});
            this.SS_BasicStatus.Location = new System.Drawing.Point(0, 261);
            this.SS_BasicStatus.Name = "SS_BasicStatus";
            this.SS_BasicStatus.Size = new System.Drawing.Size(531, 22);
            this.SS_BasicStatus.TabIndex = 0;
            this.SS_BasicStatus.Tag = "";
            this.SS_BasicStatus.Text = "Basic Status";
            this.toolTipBasicForm.SetToolTip(this.SS_BasicStatus, "Status Bar: Function, Status, Error");
            // 
            // L_Function
            // 
            this.L_Function.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Function.Name = "L_Function";
            this.L_Function.Size = new System.Drawing.Size(62, 17);
            this.L_Function.Tag = "";
            this.L_Function.Text = "Function=";
            this.L_Function.ToolTipText = "Current Function";
            // 
            // L_Status
            // 
            this.L_Status.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Status.Name = "L_Status";
            this.L_Status.Size = new System.Drawing.Size(47, 17);
            this.L_Status.Tag = "";
            this.L_Status.Text = "Status=";
            this.L_Status.ToolTipText = "Status of Current Function";
            // 
            // L_Error
            // 
            this.L_Error.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.L_Error.Name = "L_Error";
            this.L_Error.Size = new System.Drawing.Size(40, 17);
            this.L_Error.Tag = "";
            this.L_Error.Text = "Error=";
            this.L_Error.ToolTipText = "Error Condition for Function";
            // 
            // L_Spacer1
            // 
            this.L_Spacer1.Name = "L_Spacer1";
            this.L_Spacer1.Size = new System.Drawing.Size(0, 17);
            // 
            // BasicForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(531, 283);
            this.Controls.Add(this.SS_BasicStatus);
            this.KeyPreview = true;
            this.Name = "BasicForm";
            this.Tag = "";
            this.Text = "Basic Form";
            this.SS_BasicStatus.ResumeLayout(false);
            this.SS_BasicStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        //
        public Globals Globals { get { return m_Globals; } }

        //
        public Globals m_Globals = null;

        //
        // For Basic API Tests
        //
        private string[] myIncludedControlTypeNames = {
                        "MenuStrip",
                        "StatusStrip",
                        "ToolStrip",
                        "ToolStripContainer",
        };
        private string[] myIncludeControlNames = {
                        "BasicForm",
                        "SS_BasicStatus",
                        "L_Function",
                        "L_Status",
                        "L_Error",
        };

        //
        public BasicForm()
        {
            // The designer code must run before Initialize or any Display method, because those
            // write to the status labels it creates.
            InitializeComponent();
            //
        }

        //
        // Set Up Vars, Handlers
        //
        protected void Initialize()
        {
            // Globals is created only when none was assigned, so a caller can set m_Globals before
            // Initialize to share one instance.
            if (null == m_Globals)
                m_Globals = new Globals(0);
            //
            ActivateContextHelp();
            return;
        }

        protected void ResetControls()
        {
            // Clears every control, not just the status strip, and then rebuilds the designer
            // controls as new instances, so any references held to the old labels go stale. The
            // removed controls and the old container with its tooltip are disposed.
            Control[] myOldControls = new Control[Controls.Count];
            Controls.CopyTo(myOldControls, 0);
            Controls.Clear();
            foreach (Control myOldControl in myOldControls) myOldControl.Dispose();
            if (components != null) components.Dispose();
            InitializeComponent();
            return;
        }

        private void ActivateContextHelp()
        {
            // Context help is wired only for the names in myIncludeControlNames;
            // myIncludedControlTypeNames is not passed here.
            HTML_HelpFile.SetupContextHelp(this, new HelpEventHandler(ControlHelpRequested), new HelpEventHandler(ControlHelpNotRequested),
                                           null, myIncludeControlNames, null, "STD", "");
        }

        public virtual void ControlHelpRequested(object sender, HelpEventArgs hlpevent)
        {
            //
            // Generalized Control Help Requested: Invoked when using 'Context Help' methods. User clicks on a UI Element with context help enabled
            // and the HelpRequested event is invoked for the UI element. Ultimately, individual Tag fields provide a match for individual HTML target
            // files. Some control types have special methods and naming requirements, i.e., LinkLabel and it's requirement for consistent Tag naming
            // with the LinkedLabel.Links field value.
            //
            Control myControl = (Control)sender;
            string myName = myControl.Name;
            string myText;
            if (myControl.Text.Length > 30)
                myText = myControl.Text.Substring(0, 30);
            else
                myText = myControl.Text;
            // A null Tag becomes an empty string, so DisplayHelp always gets a non-null tag.
            string myTag; if (myControl.Tag == null) myTag = ""; else myTag = myControl.Tag.ToString();
            //
            DisplayFunction(String.Format("Context Help for [{0},{1}]={2}", myName, myTag, myText), null);
            //
            int myHelpReturnCode = Globals.HelpFile.DisplayHelp(myName, myTag, "");
            DisplayHelpError(myHelpReturnCode);
            return;
        }

        public virtual void ControlHelpNotRequested(object sender, HelpEventArgs hlpevent)
        {
            return;
        }

        public void DisplayHelpError(int theHelpReturnCode)
        {
            switch (theHelpReturnCode)
            {
                case 0: // "Complete Success"
                    DisplayStatusError();
                    break;
                case 1: // "Specified Browser Not Found, Using Default"
                    DisplayStatusError("Specified Browser Not Available, Using Default");
                    break;
                case 2: // "Help File Not Found"
                // Any unknown return code gets the same message as code 2.
                default:
                    DisplayStatusError("Help File Not Available");
                    break;
            }
        }

        /// <summary>
        /// Resets the error label to a pending state each time, so a later DisplayStatusError call
        /// is expected to settle the outcome.
        /// </summary>
        public void DisplayFunction(String theFunction, String theStatus = null)
        {
            L_Function.Text = String.Format("Function: {0}  ", theFunction);
            //
            if (null == theStatus)
            {
                //
                // Pending
                //
                L_Status.Text = "Status: Waiting ... ";
                L_Status.ForeColor = Color.DarkOrange;
                //
                L_Error.Text = "Error: Pending ... ";
                L_Error.ForeColor = Color.Green;
            }
            else
            {
                L_Status.Text = String.Format("Status: {0}", theStatus);
                L_Status.ForeColor = Color.DarkOrange;
                //
                L_Error.Text = "Error: Pending ... ";
                L_Error.ForeColor = Color.Green;
            }
            // Repaints at once so the text shows even if the UI thread stays busy before the next
            // message loop pass.
            Update();
            return;
        }

        /// <summary>
        /// Null and empty count as the same for both arguments. No error text means green and
        /// "Error: None"; any error text turns both labels red. With no status, the status text
        /// becomes Succeeded or Failed to match.
        /// </summary>
        public void DisplayStatusError(string theStatus = null, string theError = null)
        {
            string myStatus;
            string myError;
            //
            if (null == theError)
            {
                myError = "";
            }
            else if (false == (theError.Length > 0))
            {
                myError = "";
            }
            else
            {
                myError = theError;
            }
            //
            if (null == theStatus)
            {
                // A null status and an empty status lead to the same output, as in the branch
                // below.
                if (false == (myError.Length > 0))
                {
                    myError = "None";
                    myStatus = "Succeeded";
                    //
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Green;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else
                {
                    myStatus = "Failed";
                    //
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Red;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }
            else if (false == (theStatus.Length > 0))
            {
                if (false == (myError.Length > 0))
                {
                    myError = "None";
                    myStatus = "Succeeded";
                    //
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Green;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else
                {
                    myStatus = "Failed";
                    //
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Red;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }
            else
            {
                myStatus = theStatus;
                //
                if (false == (myError.Length > 0))
                {
                    myError = "None";
                    //
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Green;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Green;
                }
                else
                {
                    L_Error.Text = String.Format("Error: {0}  ", myError);
                    L_Error.ForeColor = Color.Red;
                    //
                    L_Status.Text = String.Format("Status: {0}  ", myStatus);
                    L_Status.ForeColor = Color.Red;
                }
            }

            return;
        }

        /// <summary>
        /// The result is 100*column + row, counting from zero at the top left. For example, with
        /// partitions=2 on a 100x40 button, a click at (75,10) gives 75/50=1 and 10/20=0, so it
        /// returns 100.
        /// </summary>
        public int GetButtonPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions=2)
        {
            //
            // Partition Simple Button instance into horizontal and vertical lists, then
            // return value with horizontal number in hundreds column and vertical number
            // in ones column, i.e., mouse over upper right partition returns: 
            // 1 hundreds column, 0 ones column = 100 [hundred] + 0 [ones] = 100
            //
            Button myButton = (Button)theSender; 
            // The position is scaled by thePartitions before dividing by the size, so a click on
            // the right or bottom edge still gives the last index, thePartitions - 1.
            int myXpartition = theMouseEvent.X * thePartitions / myButton.Width;
            int myYpartition = theMouseEvent.Y * thePartitions / myButton.Height;
            int myPartition = ((100 * myXpartition) + myYpartition);

            return myPartition;
        }

        public int GetButtonHorizontalPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions=2)
        {
            //
            // Partition Simple Button instance into horizontal list, then
            // return the horizontal number under the mouse
            //
            Button myButton = (Button)theSender; 
            // On a 100-pixel-wide button with 3 partitions, x=99 returns 2, the last index.
            int myXpartition = theMouseEvent.X * thePartitions / myButton.Width;
            return myXpartition;
        }

        public int GetButtonVerticalPartition(Object theSender, MouseEventArgs theMouseEvent, int thePartitions=2)
        {
            //
            // Partition Simple Button instance into vertical list, then
            // return the vertical number under the mouse
            //
            Button myButton = (Button)theSender; 
            // Scaled as in the horizontal case, so the bottom edge gives the last index.
            int myYpartition = theMouseEvent.Y * thePartitions / myButton.Height;
            return myYpartition;
        }


        public bool ClickIsValid(object sender, MouseEventArgs e)
        {
            //
            // Limit Drag Activations to Inside Control Area
            //
            Control myControl = (Control)sender;
            // The last pixel is at Width - 1 and Height - 1, so Width and Height are outside.
            // Negative coordinates appear when a drag is released outside the control while it
            // still holds the mouse capture.
            if (e.X < 0)
                return false;
            else if (e.Y < 0)
                return false;
            else if (e.X >= myControl.Width)
                return false;
            else if (e.Y >= myControl.Height)
                return false;
            else
                return true;
        }

        public String GetMouseClickProperties(object sender, MouseEventArgs e)
        {
            //
            // Get Information Regarding Mouse Click Event for Debugging
            //
            String myInfo = "";

            // Throws InvalidCastException unless the sender is a Button.
            Button myButton = (Button)sender;
            myInfo += "\r\n";
            myInfo += String.Format("Name={0}\r\n", myButton.Name);
            myInfo += String.Format("Text={0}\r\n", myButton.Text);
            myInfo += String.Format("Size={0}\r\n", myButton.Size);

            myInfo += "\r\n";
            myInfo += String.Format("Button={0}\r\n", e.Button);
            myInfo += String.Format("Clicks={0}\r\n", e.Clicks);
            myInfo += String.Format("Delta={0}\r\n", e.Delta);
            myInfo += String.Format("Location={0}\r\n", e.Location);
            myInfo += String.Format("X={0}\r\n", e.X);
            myInfo += String.Format("Y={0}\r\n", e.Y);
            myInfo += "\r\n";

            return myInfo;
        }
    }
}
