/*
 * Drives the main window after login. The constructor stores the operator id and access level in
 * static fields, greys out actions below each level and fills the status bar. Each picture, label
 * or menu click then opens another form modally or runs a backup, restore, logout or hand-off. The
 * static level is read again when the form closes, so paths that close for a hand-off set it to 0
 * first. A one-second timer watches for a running Fenlefen Express process and for the inactivity
 * flag, while a background worker reports whether a newer version exists.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UserInactivityMonitoring;

namespace CydaNix
{
    public partial class MainMenu : Form
    {
        /// <summary>
        /// Timer-based inactivity monitor. TimeElapsed below has the System.Timers elapsed
        /// signature and only sets CloseForm, leaving the close itself to timer1_Tick on the UI
        /// thread.
        /// </summary>
        private IInactivityMonitor inactivityMonitor =
                UserInactivityMonitoring.MonitorCreator.CreateInstance(MonitorType.Timer);
        /// <summary>
        /// The operator id and access level are static, so every MainMenu instance shares them and
        /// other forms can read them through User and Status. Each constructor call overwrites
        /// both.
        /// </summary>
        private static int user;
        private static byte status;
        private static bool isonline;
        /// <summary>
        /// Parameterless delegate types that let EnableMain and MinimizeMain call themselves again
        /// through Control.Invoke.
        /// </summary>
        private delegate void EnableMe();
        private delegate void MinimizeMe();
        /// <summary>
        /// TimeElapsed sets this to true; timer1_Tick then closes the form, and FormClosing checks
        /// the flag to choose which prompt to show.
        /// </summary>
        private bool CloseForm = false;
        /// <summary>
        /// Assigned at the end of the constructor, so it holds the most recently constructed menu.
        /// </summary>
        public static MainMenu MainMenuInstance;

        public static bool IsOnline
        {
            set { isonline = value; }
            get { return isonline; }
        }

        public static int User
        {
            get { return user; }
        }

        public static byte Status
        {
            get { return status; }
        }

        /// <summary>
        /// userIn is matched against employee ids in UpdateStatus. statusIn is the access level
        /// that the checks below compare with 10, 20 and 40.
        /// </summary>
        public MainMenu(int userIn, byte statusIn)
        {
            InitializeComponent();

            // Replaces the help file name set in the designer with a path under the program
            // folder.
            CNetHelpProvider.HelpNamespace = Common.ProgPath() + "Fenlefen_Vendor_Key.chm";
            user = userIn;
            status = statusIn;
            UpdateStatus();
            // Menu items are looked up by their Name strings and indexed at [0], so renaming an
            // item in the designer makes Find return an empty array and this line throw.
            ToolStripMenuItem fm = (ToolStripMenuItem)this.menuStrip1.Items.Find("facilityToolStripMenuItem", false)[0];
            ToolStripMenuItem ad = (ToolStripMenuItem)this.menuStrip1.Items.Find("auditsToolStripMenuItem", false)[0];
            // The three checks are independent and add up. Level 5 loses everything listed below.
            // Level 15 keeps iButton programming but loses backup and the level-40 items. Level 25
            // also gets backup but still cannot restore, manage users, open reports or tools,
            // launch Express, program iButtons for audits or view audits. Level 40 or more keeps
            // everything enabled.
            if (status < 40)
            {
                empPic.Image = CydaNix.Properties.Resources.Gusers;
                empPic.Enabled = false;
                empLabel.Enabled = false;
                reportPic.Image = CydaNix.Properties.Resources.Greports;
                reportPic.Enabled = false;
                reportLabel.Enabled = false;
                toolPic.Image = CydaNix.Properties.Resources.Gtools;
                toolPic.Enabled = false;
                toolLabel.Enabled = false;
                SMSPic.Image = CydaNix.Properties.Resources.Gsms;
                SMSPic.Enabled = false;
                SMSLabel.Enabled = false;
                ad.DropDownItems.Find("programIButtonForAuditRetrievalToolStripMenuItem", false)[0].Enabled = false;
                ad.DropDownItems.Find("viewAuditsToolStripMenuItem", false)[0].Enabled = false;
                fm.DropDownItems.Find("restoreBackupToolStripMenuItem", false)[0].Enabled = false;
            }
            if (status < 10)
            {
                programPic.Image = CydaNix.Properties.Resources.Gprogram;
                programPic.Enabled = false;
                programLabel.Enabled = false;
            }
            if (status < 20)
            {
                fm.DropDownItems.Find("backupFacilityToolStripMenuItem", false)[0].Enabled = false;
            }
            MainMenuInstance = this;
        }

        public void UpdateStatus()
        {
            try
            {
                // Takes the first company row with no filter. If the table is empty, comp is null,
                // so reading comp.name throws and the catch below logs and shows the error.
                company comp = (from p in DB.VendorKey.companies
                                where (true)
                                select p).FirstOrDefault();
                FacilityLabel.Text = Language.Facility + ": " + comp.name;
                employee emp = DB.VendorKey.employees.Where(p => p.id == user).FirstOrDefault();
                // An empty first name shows the last name alone. For example, "" and "Smith" give
                // "Smith", while "Ann" and "Lee" give "Ann Lee".
                string name = (emp.first_name.Length < 1 ? emp.last_name : emp.first_name + " " + emp.last_name);
                OperatorLabel.Text = Language.Operator + ": " + name;
                // Uses a fixed month/day/four-digit-year format with slashes, whatever the
                // machine's culture.
                DateLabel.Text = DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                // After a failure, any label not yet set keeps its designer text. For example, a
                // missing employee leaves "OperatorLabel" showing, while the facility name is
                // already filled in.
                Common.ErrorLog(e.Message,e.StackTrace);
                MessageBox.Show(e.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void programPic_Click(object sender, EventArgs e)
        {
            try
            {
                // Programming needs at least one door whose uploaded flag is not 'D'. With no such
                // door, only a warning is shown.
                door d = DB.VendorKey.doors.Where(dr => dr.uploaded != 'D').FirstOrDefault();
                if (d == null)
                {
                    MessageBox.Show(Language.NoPED500, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // The progress window goes to a pool thread as its state object and is then
                    // shown modally here, so this handler blocks until that window closes.
                    ProgressWindow p = new ProgressWindow();
                    p.Text = Language.Opening;
                    ThreadPool.QueueUserWorkItem(new WaitCallback(Do_Program), p);
                    p.ShowDialog();
                }
            }
            catch (Exception ie)
            {
                Common.ErrorLog(ie.Message,ie.StackTrace);
                MessageBox.Show(ie.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void Do_Program(object status)
        {
            // The state object is the ProgressWindow from programPic_Click, used through
            // IProgressCallback. Begin sets its range to 0..100 before Program_Keys receives it.
            IProgressCallback pc = status as IProgressCallback;
            pc.Begin(0, 100);
            Program_Keys pk = new Program_Keys(pc);
            // ShowDialog blocks this pool thread until Program_Keys closes, and only then is the
            // main form restored.
            pk.ShowDialog();
            // This call runs on the pool thread, so EnableMain marshals itself onto the UI thread.
            EnableMain();
        }

        public void MinimizeMain()
        {
            // When called from a thread that does not own the form, the method runs itself again
            // through Invoke, so the form is only changed on its own thread.
            if (this.InvokeRequired)
            {
                this.Invoke(new MinimizeMe(MinimizeMain), new object[] { });
            }
            else
            {
                WindowState = FormWindowState.Minimized;
                // Sets the taskbar flag through the static instance, while the window state and
                // the Enabled flag are set on this form.
                MainMenuInstance.ShowInTaskbar = false;
                // A disabled form takes no input until EnableMain turns it back on.
                this.Enabled = false;
            }
        }

        private void EnableMain()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new EnableMe(EnableMain), new object[] { });
            }
            else
            {
                // Reverses what MinimizeMain changed, then gives the form focus.
                this.Enabled = true;
                WindowState = FormWindowState.Normal;
                ShowInTaskbar = true;
                this.Focus();
            }
        }

        /// <summary>
        /// Each picture and its label share one pair of hover handlers, which switch the label
        /// between bold and regular through Common.BoldFont and Common.RegularFont.
        /// </summary>
        private void programPic_Enter(object sender, EventArgs e)
        {
            programLabel.Font = Common.BoldFont(programLabel.Font);
        }

        private void programPic_Leave(object sender, EventArgs e)
        {
            programLabel.Font = Common.RegularFont(programLabel.Font);
        }

        private void empPic_Click(object sender, EventArgs e)
        {
            // The users, reports, tools and audit windows open modally, so the main menu waits
            // until they close.
            Employees employees = new Employees();
            employees.ShowDialog();
        }

        private void empPic_Enter(object sender, EventArgs e)
        {
            empLabel.Font = Common.BoldFont(empLabel.Font);
        }

        private void empPic_Leave(object sender, EventArgs e)
        {
            empLabel.Font = Common.RegularFont(empLabel.Font);
        }

        private void reportPic_Click(object sender, EventArgs e)
        {
            Reports r = new Reports();
            r.ShowDialog();
        }

        private void reportPic_Enter(object sender, EventArgs e)
        {
            reportLabel.Font = Common.BoldFont(reportLabel.Font);
        }

        private void reportPic_Leave(object sender, EventArgs e)
        {
            reportLabel.Font = Common.RegularFont(reportLabel.Font);
        }

        private void toolPic_Click(object sender, EventArgs e)
        {
            Tools t = new Tools();
            t.ShowDialog();
        }

        private void toolPic_Enter(object sender, EventArgs e)
        {
            toolLabel.Font = Common.BoldFont(toolLabel.Font);
        }

        private void toolPic_Leave(object sender, EventArgs e)
        {
            toolLabel.Font = Common.RegularFont(toolLabel.Font);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox1 AboutForm = new AboutBox1();
            AboutForm.ShowDialog();
        }

        private void troubleshootingContactToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutBox2 AboutForm = new AboutBox2();
            AboutForm.ShowDialog();
        }

        /// <summary>
        /// Handles clicks on both the Fenlefen Express picture and its label.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(Language.ExitVA, Language.Closing, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                status = 0;
                Close();
                // Close runs FormClosing synchronously with status already 0, so no backup
                // question appears. The external program starts afterwards, from
                // Facility.GetFenlefenExeFolder.
                Process.Start(Facility.GetFenlefenExeFolder+"Fenlefen Express.exe");
            }
        }

        private void SMSPic_Enter(object sender, EventArgs e)
        {
            SMSLabel.Font = Common.BoldFont(SMSLabel.Font);
        }

        private void SMSPic_Leave(object sender, EventArgs e)
        {
            SMSLabel.Font = Common.RegularFont(SMSLabel.Font);
        }

        /// <summary>
        /// Shared by the Log out menu item, picture and label.
        /// </summary>
        private void logOutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Starts a new copy of this program with the "Relog" argument. The status reset
                // and Close that follow sit after the catch, so they run even if the start failed.
                Process.Start(Application.StartupPath + "\\CydaNix System.exe", "Relog");
            }
            catch (Exception ie)
            {
                Common.ErrorLog(ie.Message,ie.StackTrace);
                MessageBox.Show(ie.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            status = 0;
            Close();
        }

        private void exitProgramToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Used by the Exit menu item, picture and label. Unlike the other close paths it keeps
            // status, so operators at level 20 or more get the backup question.
            Close();
        }

        /// <summary>
        /// Returns true only when the user picks a file and DB.BackupDatabase reports no error. A
        /// failed company lookup, a cancelled dialog or a reported error all give false.
        /// </summary>
        private bool Backup()
        {
            company comp;
            try
            {
                comp = (from p in DB.VendorKey.companies
                        where (true)
                        select p).FirstOrDefault();
                // Pre-fills the dialog with the path last stored on the company row.
                saveFileDialog.FileName = comp.backuppath;
            }
            catch (Exception ex)
            {
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return false;
            }
            saveFileDialog.Title = Language.Backup;
            saveFileDialog.Filter = "Backup files (*.bak)|*.bak";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    // The chosen path and the current time are written to the company row and
                    // submitted before the backup itself runs.
                    comp.backuppath = saveFileDialog.FileName;
                    comp.backedup = DateTime.Now;
                    DB.VendorKey.SubmitChanges();
                    // DB.BackupDatabase signals failure with a non-empty message. Turning that
                    // message into an IOException sends it to the same log-and-show handler as
                    // file errors.
                    string ret = DB.BackupDatabase(saveFileDialog.FileName);
                    if (ret.Length > 0)
                    {
                        throw new IOException(ret);
                    }
                    else
                    {
                        MessageBox.Show(Language.BackedUp, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return true;
                    }
                }
                catch (IOException ie)
                {
                    Common.ErrorLog(ie.Message,ie.StackTrace);
                    MessageBox.Show(ie.Message, Language.BackupFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            return false;
        }

        private void backupFacilityToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The return value is not needed here, because Backup shows its own success and
            // failure messages.
            Backup();
        }

        private void restoreBackupToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Same first-company lookup as in Backup, used only to pre-fill the file name.
                company comp = (from p in DB.VendorKey.companies
                                where (true)
                                select p).FirstOrDefault();
                openFileDialog.FileName = comp.backuppath;
            }
            catch (Exception ex)
            {
                Common.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            openFileDialog.Title = Language.Restore;
            openFileDialog.Filter = "Backup files (*.bak)|*.bak";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // Restoring replaces the current data, so a second confirmation is needed; Cancel
                // leaves everything untouched.
                if (MessageBox.Show(Language.Overwrite, Language.Restore, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                {
                    try
                    {
                        string ret = DB.RestoreBackup(openFileDialog.FileName);
                        if (ret.Length > 0)
                        {
                            throw new IOException(ret);
                        }
                        else
                        {
                            MessageBox.Show(Language.Restored, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            // On success the program relaunches with "Relog" and this form closes
                            // without the backup prompt, because status is cleared before Close.
                            Process.Start(Common.ProgPath() + "CydaNix System.exe", "Relog");
                            status = 0;
                            Close();
                        }
                    }
                    catch (IOException ie)
                    {
                        Common.ErrorLog(ie.Message,ie.StackTrace);
                        MessageBox.Show(ie.Message, Language.RestoreFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// When CloseForm is set, the close came from inactivity, so only the relogin-or-exit
        /// choice is offered and no backup prompt. Otherwise operators who may back up (level 20
        /// and up) are asked to back up first; Cancel keeps the form open, Yes backs up and then closes, No just closes.
        /// Callers set status to 0 before Close() so this prompt is skipped.
        /// </summary>
        private void MainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (CloseForm == true)
            {
                // QuestionBox shows the inactivity message with Login and Exit choices. OK starts
                // a new copy for relogin, and any other result simply lets the close continue.
                // This branch never cancels the close.
                QuestionBox qb = new QuestionBox(Language.Inactivity, Language.Login, Language.Exit);
                DialogResult dr = qb.ShowDialog();
                if (dr == DialogResult.OK)
                {
                    Process.Start(Common.ProgPath() + "CydaNix System.exe", "Relog");
                }
            }
            else
            {
                if (status >= 20)
                {
                    DialogResult dr = MessageBox.Show(Language.BackupClosing, Language.Backup, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error);
                    if (dr == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                    }
                    if (dr == DialogResult.Yes)
                    {
                        Backup();
                    }
                }
            }
        }

        private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Runs on a worker thread. The boolean result is read in RunWorkerCompleted, on the UI
            // thread.
            e.Result = Online.UpgradeCheck();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // A true result means a newer version is available.
            if ((bool)e.Result)
            {
                DialogResult dr = MessageBox.Show(Language.NewVersion, Language.SofwareUpdate, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                if (dr == DialogResult.Yes)
                {
                    // If the download dialog returns OK, the form closes with status 0 and the
                    // installer FenlefenSetup.msi starts from the temp folder. A failure to start
                    // it is logged and shown.
                    Download d = new Download();
                    if(d.ShowDialog() == DialogResult.OK)
                    {
                        status = 0;
                        this.Close();
                        try
                        {
                            Process.Start(Path.GetTempPath() + "FenlefenSetup.msi");
                        }
                        catch (Exception ie)
                        {
                            Common.ErrorLog(ie.Message,ie.StackTrace);
                            MessageBox.Show(ie.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        }
                    }
                }
            }
        }

        private void AuditPic_MouseEnter(object sender, EventArgs e)
        {
            Auditlabel.Font = Common.BoldFont(Auditlabel.Font);
        }

        private void AuditPic_MouseLeave(object sender, EventArgs e)
        {
            Auditlabel.Font = Common.RegularFont(Auditlabel.Font);
        }

        private void AuditPic_Click(object sender, EventArgs e)
        {
            Retrieve r = new Retrieve();
            r.ShowDialog();
        }

        private void logout_MouseEnter(object sender, EventArgs e)
        {
            logoutlabel.Font = Common.BoldFont(logoutlabel.Font);
        }

        private void logout_MouseLeave(object sender, EventArgs e)
        {
            logoutlabel.Font = Common.RegularFont(logoutlabel.Font);
        }

        private void exit_MouseEnter(object sender, EventArgs e)
        {
            exitlabel.Font = Common.BoldFont(exitlabel.Font);
        }

        private void exit_MouseLeave(object sender, EventArgs e)
        {
            exitlabel.Font = Common.RegularFont(exitlabel.Font);
        }

        private void TimeElapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // Only sets the flag. The actual close waits for the next timer1_Tick, normally within
            // about a second.
            CloseForm = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The designer enables timer1 at 1000 ms, so this runs once a second and looks for a
            // process named "Fenlefen Express".
            Process[] p = Process.GetProcessesByName("Fenlefen Express");
            if (p.Length > 0)
            {
                // The timer stops while the message box is open, so later ticks do not stack more
                // boxes. OK restarts polling; Cancel clears status and closes.
                this.timer1.Stop();
                DialogResult dR = MessageBox.Show(Language.Running, Language.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
                if (dR == DialogResult.Cancel)
                {
                    status = 0;
                    this.Close();
                }
                else
                {
                    this.timer1.Start();
                }
            }
            // Checked on every tick, after the Express check. Closing here goes through
            // FormClosing with CloseForm set, so the inactivity prompt appears.
            if (CloseForm == true)
            {
                this.timer1.Stop();
                this.Close();
            }
        }

        private void MainMenu_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void MainMenu_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+Alt+C opens the CustomerNumber dialog.
            if (e.Shift == true && e.Alt == true && e.KeyCode == Keys.C)
            {
                CustomerNumber cn = new CustomerNumber();
                cn.ShowDialog();
            }
        }

        private void contentsAndIndexToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the help table of contents, passing the form's window handle converted to an
            // int.
            basHtmlHelp.HTMLHelp.OpenTOC(basHtmlHelp.HelpFile(), this.Handle.ToInt32());
        }

        private void retrieveAuditsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the same Retrieve form as the Retrieve Audits picture and label.
            Retrieve r = new Retrieve();
            r.ShowDialog();
        }

        private void viewAuditsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Transactions t = new Transactions();
            t.ShowDialog();
        }

        private void programIButtonForAuditRetrievalToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ProgramForAudit p = new ProgramForAudit();
            p.ShowDialog();
        }
    }
}
