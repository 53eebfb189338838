/*
 * Runs the main menu of the CydaNix System: the constructor builds the controls, loads the static
 * repositories and backup handler, and greys out features below the operator's level, and the
 * event handlers then open modal child screens, run backup and restore, or relaunch the program
 * with "Relog". Close goes through MainMenu_FormClosing, which either offers a re-login after an
 * idle close or asks for a backup; handlers that relaunch or hand off set Status to 0 before Close
 * to skip that backup prompt. A one-second timer watches for user inactivity and for a running
 * Fenlefen Express process. The constructor ends by storing the form in MainMenuInstance, which
 * MinimizeMain uses.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.DatabaseBackupHandler;
using CydaNix.Helpers.DatabaseBackupHandler.Interface;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Helpers.FenlefenExpressHandler;
using CydaNix.Models.Company;
using CydaNix.Models.Employee;
using CydaNix.Properties;
using CydaNix.Views.Interfaces;

namespace CydaNix.Views
{
	public partial class MainMenu : Form
	{
		/// <summary>
		/// Win32 call that fills the struct with the tick count, in milliseconds, of the last
		/// keyboard or mouse input in the session; timer_Tick compares it with
		/// Environment.TickCount.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern bool GetLastInputInfo(ref TagLastinputinfo plii);

		public delegate void TakeBackUpDelegate(object sender, EventArgs e);

		private delegate void EnableMe();

		private delegate void MinimizeMe();

		/// <summary>
		/// Mirrors the Win32 LASTINPUTINFO layout, a 32-bit size followed by a 32-bit tick count,
		/// so Marshal.SizeOf gives 8 for CbSize.
		/// </summary>
		public struct TagLastinputinfo
		{
			public uint CbSize;
			public int DwTime;
		}


		/// <summary>
		/// Set by timer_Tick when the idle limit is passed, and read by MainMenu_FormClosing to
		/// tell an idle close from one the user asked for.
		/// </summary>
		private bool _closeForm;

		public static ICompanyRepository CompanyRepository { get; set; }
		public static IDoorRepository DoorRepository { get; set; }
		public static IEmployeesRepository EmployeesRepository { get; set; }
		public static IBackUpHandler BackUpHandler { get; set; }

		/// <summary>
		/// Set at the end of the two-argument constructor; MinimizeMain changes ShowInTaskbar
		/// through it.
		/// </summary>
		public static MainMenu MainMenuInstance;
		public static int User { get; private set; }
		/// <summary>
		/// Access level of the logged-in operator. The constructor compares it with 10, 20 and 40
		/// to enable features, and the closing handler compares it with 20; setting it to 0 before
		/// Close skips the backup prompt.
		/// </summary>
		public static byte Status { get; private set; }

		/// <summary>
		/// Stores the user, level, company repository and backup handler in the static properties
		/// only; it does not call InitializeComponent or set DoorRepository and
		/// EmployeesRepository.
		/// </summary>
		public MainMenu(int loggedInUser, byte statusOfLoggedInUser, ICompanyRepository companyRepository, IBackUpHandler backUpHandler)
		{
			User = loggedInUser;
			Status = statusOfLoggedInUser;
			CompanyRepository = companyRepository;
			BackUpHandler = backUpHandler;
		}

		public MainMenu(int loggedInUser, byte statusOfLoggedInUser)
		{
			InitializeComponent();
			// The help provider points at the help file beside the executable, built from the
			// program path and the file name resource.
			CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + Resources.HelpFileName;
			CompanyRepository = new CompanyRepository();
			DoorRepository = new DoorRepository();
			EmployeesRepository = new EmployeesRepository();
			BackUpHandler = new BackupHandler();
			User = loggedInUser;
			Status = statusOfLoggedInUser;
			// Called after User and the repositories are set, because it reads both.
			UpdateStatus();
		    // Find with false searches only the top-level items, and [0] throws if no item has
		    // that Name, so these strings must match the Name values set in InitializeComponent.
		    var facilitiesMenuStripItem = (ToolStripMenuItem) mainMenuStrip.Items.Find("facilityToolStripMenuItem", false)[0];
		    var auditMenuStripItem = (ToolStripMenuItem)mainMenuStrip.Items.Find("auditsToolStripMenuItem", false)[0];
			// The levels are cumulative. Below 40, users, reports, tools, Fenlefen Express, audit
			// programming, audit viewing and restore are disabled. Below 20, backup is also
			// disabled, and below 10, key programming too. For example, level 15 can program keys
			// but cannot back up.
			if (Status < 40)
			{
				usersPicBox.Image = Resources.Gusers;
				usersPicBox.Enabled = false;
				usersLabel.Enabled = false;
				reportsPicBox.Image = Resources.Greports;
				reportsPicBox.Enabled = false;
				reportsLabel.Enabled = false;
				toolsPicBox.Image = Resources.Gtools;
				toolsPicBox.Enabled = false;
				toolsLabel.Enabled = false;
				fenlefenExpressPicBox.Image = Resources.Gsms;
				fenlefenExpressPicBox.Enabled = false;
				fenlefenExpressLabel.Enabled = false;
                auditMenuStripItem.DropDownItems.Find("programIButtonForAuditRetrievalToolStripMenuItem", false)[0].Enabled = false;
			    auditMenuStripItem.DropDownItems.Find("viewAuditsToolStripMenuItem", false)[0].Enabled = false;
                facilitiesMenuStripItem.DropDownItems.Find("restoreVendorAccessDataToolStripMenuItem", false)[0].Enabled = false;
			}

			if (Status < 10)
			{
				programIbuttonsPicBox.Image = Resources.KeyProgDisabled;
				programIbuttonsPicBox.Enabled = false;
				programIbuttonLabel.Enabled = false;
			}
            if (Status < 20)
            {
                facilitiesMenuStripItem.DropDownItems.Find("backupVendorAccessDataToolStripMenuItem", false)[0].Enabled = false;
            }

			MainMenuInstance = this;
		}

		/// <summary>
		/// Fills the three status-strip panels. Any repository failure is logged and shown, and the
		/// panels keep their earlier text.
		/// </summary>
		public void UpdateStatus()
		{
			try
			{
				var company = CompanyRepository.GetCompanyInformation();
				facilityName.Text = Resources.Facility + ": " + company.Name;

				var employee = EmployeesRepository.GetEmployee(User);
				// An empty first name shows only the last name; otherwise first and last are
				// joined by one space, so "X" and "Y" give "X Y".
				string name = employee.FirstName.Length < 1 ? employee.LastName : employee.FirstName + " " + employee.LastName;
				operatorName.Text = Resources.Operator + ": " + name;
				// The invariant culture gives two-digit month and day and a four-digit year
				// separated by slashes, whatever the user's regional settings.
				currentDate.Text = DateTime.Today.ToString("MM/dd/yyyy", CultureInfo.InvariantCulture);
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		/// <summary>
		/// Can be called from any thread; Invoke reruns it on the UI thread. It hides and disables
		/// the form, and EnableMain undoes the three changes.
		/// </summary>
		public void MinimizeMain()
		{
			if (InvokeRequired)
			{
				Invoke(new MinimizeMe(MinimizeMain), null);
				return;
			}
			WindowState = FormWindowState.Minimized;
			MainMenuInstance.ShowInTaskbar = false;
			Enabled = false;
		}

		private void FenlefenExpress_Click(object sender, EventArgs e)
		{
			// Yes hands over to Fenlefen Express: Status 0 skips the backup prompt during Close,
			// and the external program is then started from the folder given by
			// FenlefenExpressLocator.
			if (MessageBox.Show(Resources.ExitVA, Resources.Closing, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
			{
				Status = 0;
				Close();
				Process.Start(FenlefenExpressLocator.FenlefenExeFolder + "Fenlefen Express.exe");
			}
		}

		/// <summary>
		/// If reading the company record fails, the error is shown and a new empty Company is used,
		/// so the dialog opens without a preset path and the backup still runs on the chosen file.
		/// </summary>
		private void backupFacilityToolStripMenuItem_Click(object sender, EventArgs e)
		{
			var company = new Company();
			try
			{
				company = CompanyRepository.GetCompanyInformation();
				saveFileDialog.FileName = company.BackUpPath;
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			saveFileDialog.Title = Resources.Backup;
			saveFileDialog.Filter = @"Backup files (*.bak)|*.bak";

			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				// The chosen path is written to the company object, and Backup saves it in the
				// record so the next backup offers the same file.
				company.BackUpPath = saveFileDialog.FileName;
				string error = Backup(company);
				if (string.IsNullOrEmpty(error))
				{
					MessageBox.Show(Resources.BackedUp, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
				}
				else
				{
					MessageBox.Show(error, Resources.BackupFailed, MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}

		/// <summary>
		/// Returns null on success, the handler's text when BackupDatabase reports a non-empty
		/// error, or the exception message when anything throws (also logged).
		/// </summary>
		public string Backup(Company company)
		{
			string error;
			try
			{
				company.BackedUp = DateTime.Now;
				// The record with the new BackedUp time and path is saved before the database copy
				// runs, so it is updated even when BackupDatabase then reports an error.
				CompanyRepository.UpdateCompanyRecord(company);
				error = BackUpHandler.BackupDatabase(company.BackUpPath);
				if (error.Length > 0)
				{
					return error;
				}
				return null;
			}
			catch (Exception ex)
			{
				error = ex.Message;
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
			}
			return error;
		}

		/// <summary>
		/// Requires both a chosen .bak file and OK on the overwrite warning; leaving either dialog
		/// returns without changes.
		/// </summary>
		private void restoreBackupToolStripMenuItem_Click(object sender, EventArgs e)
		{
			try
			{
				Company company = CompanyRepository.GetCompanyInformation();
				openFileDialog.FileName = company.BackUpPath;
				openFileDialog.Title = Resources.Restore;
				openFileDialog.Filter = @"Backup files (*.bak)|*.bak";

				if (openFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				if (MessageBox.Show(Resources.Overwrite, Resources.Restore, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				{
					return;
				}

				string errorMessage = RestoreBackUp(company, openFileDialog.FileName);
				if (string.IsNullOrEmpty(errorMessage))
				{
					MessageBox.Show(Resources.Restored, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
					// After a successful restore a new instance starts with the "Relog" argument,
					// and this form closes with Status 0 so no backup is offered on the restored
					// data.
					System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CydaNix System.exe"), "Relog");
					Status = 0;
					Close();
				}
				else
				{
					MessageBox.Show(errorMessage, Resources.BackupFailed, MessageBoxButtons.OK, MessageBoxIcon.Hand);
				}
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		public string RestoreBackUp(Company company, string fileName)
		{
			try
			{
				// A failed copy, or any exception, is logged and reported as the generic
				// RestoreFailed text rather than the exception message.
				string error = BackUpHandler.RestoreBackup(fileName);
				if (error.Length > 0)
				{
					return Resources.RestoreFailed;
				}
				return null;
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				return Resources.RestoreFailed;
			}
		}

		/// <summary>
		/// Each feature's label and picture box share one Enter/Leave pair, so hovering either one
		/// bolds the label and leaving either one sets it back to regular.
		/// </summary>
		private void programPic_Enter(object sender, EventArgs e)
		{
			programIbuttonLabel.Font = GlobalHelper.BoldFont(programIbuttonLabel.Font);
		}

		private void programPic_Leave(object sender, EventArgs e)
		{
			programIbuttonLabel.Font = GlobalHelper.RegularFont(programIbuttonLabel.Font);
		}

		private void usersPic_Enter(object sender, EventArgs e)
		{
			usersLabel.Font = GlobalHelper.BoldFont(usersLabel.Font);
		}

		private void usersPic_Leave(object sender, EventArgs e)
		{
			usersLabel.Font = GlobalHelper.RegularFont(usersLabel.Font);
		}

		private void reportPic_Enter(object sender, EventArgs e)
		{
			reportsLabel.Font = GlobalHelper.BoldFont(reportsLabel.Font);
		}

		private void reportPic_Leave(object sender, EventArgs e)
		{
			reportsLabel.Font = GlobalHelper.RegularFont(reportsLabel.Font);
		}

		private void toolPic_Enter(object sender, EventArgs e)
		{
			toolsLabel.Font = GlobalHelper.BoldFont(toolsLabel.Font);
		}

		private void toolPic_Leave(object sender, EventArgs e)
		{
			toolsLabel.Font = GlobalHelper.RegularFont(toolsLabel.Font);
		}

		private void retrieveAuditsPic_Enter(object sender, EventArgs e)
		{
			retrieveAuditsLabel.Font = GlobalHelper.BoldFont(retrieveAuditsLabel.Font);
		}

		private void retrieveAuditsPic_Leave(object sender, EventArgs e)
		{
			retrieveAuditsLabel.Font = GlobalHelper.RegularFont(retrieveAuditsLabel.Font);
		}

		private void fenlefenExpressPic_Enter(object sender, EventArgs e)
		{
			fenlefenExpressLabel.Font = GlobalHelper.BoldFont(fenlefenExpressLabel.Font);
		}

		private void fenlefenExpressPic_Leave(object sender, EventArgs e)
		{
			fenlefenExpressLabel.Font = GlobalHelper.RegularFont(fenlefenExpressLabel.Font);
		}

		private void logoutPic_Enter(object sender, EventArgs e)
		{
			logoutLabel.Font = GlobalHelper.BoldFont(logoutLabel.Font);
		}

		private void logoutPic_Leave(object sender, EventArgs e)
		{
			logoutLabel.Font = GlobalHelper.RegularFont(logoutLabel.Font);
		}

		private void exitPic_Enter(object sender, EventArgs e)
		{
			exitLabel.Font = GlobalHelper.BoldFont(exitLabel.Font);
		}

		private void exitPic_Leave(object sender, EventArgs e)
		{
			exitLabel.Font = GlobalHelper.RegularFont(exitLabel.Font);
		}

		/// <summary>
		/// Bound to the Exit label, the Exit picture box and the Exit Program menu item; the close
		/// still passes through MainMenu_FormClosing.
		/// </summary>
		private void exitProgramToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void MainMenu_FormClosing(object sender, FormClosingEventArgs e)
		{
			// After an idle close the backup prompt is skipped; OK in the question box relaunches
			// with "Relog", and either answer lets the close continue.
			if (_closeForm)
			{
				var questionBox =
					new QuestionBox(Resources.Inactivity,
						Resources.Login,
						Resources.ExitString
						);
				using (questionBox)
					if (questionBox.ShowDialog() == DialogResult.OK)
					{
						System.Diagnostics.Process.Start(System.IO.Path.Combine(Application.StartupPath, "CydaNix System.exe"), "Relog");
					}
				return;
			}
			// Operators who may back up (level 20 and up) are asked to back up on close. Cancel keeps
			// the form open, and Yes runs the backup before the close continues. Callers set Status
			// to 0 before Close() to skip this prompt.
			if (Status >= 20)
			{
				DialogResult result = MessageBox.Show(Resources.BackupClosing,
													  Resources.Backup,
													  MessageBoxButtons.YesNoCancel,
													  MessageBoxIcon.Hand);
				if (result == DialogResult.Cancel)
				{
					e.Cancel = true;
				}
				if (result == DialogResult.Yes)
				{
					// Runs the same save-dialog backup flow as the menu item; the close proceeds
					// afterwards whatever that backup returns.
					backupFacilityToolStripMenuItem_Click(sender, e);
				}
			}
		}

		/// <summary>
		/// A failure to start the new instance is logged and shown, and the form still closes with
		/// Status 0.
		/// </summary>
		private void LogOutPicBox_Click(object sender, EventArgs e)
		{
			try
			{
				Process.Start(System.IO.Path.Combine(Application.StartupPath, "CydaNix System.exe"), "Relog");
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
			Status = 0;
			Close();
		}

		/// <summary>
		/// Runs once a second while the timer is enabled, as set in InitializeComponent.
		/// </summary>
		private void timer_Tick(object sender, EventArgs e)
		{
			_closeForm = false;
			var plii = new TagLastinputinfo();
			plii.CbSize = (uint) Marshal.SizeOf(plii);
			plii.DwTime = 0;
			if (GetLastInputInfo(ref plii))
			{
				// Both values are millisecond tick counts: a current count of 500000 and last
				// input at 200000 give 300000 ms idle, which closes the form only if IdleTime is
				// below 300000.
				int elapsedTime = Environment.TickCount - plii.DwTime;
				// The IdleTime app setting is in milliseconds; if it is absent, Convert.ToInt32 of
				// null gives 0, so any idle time above 0 counts as inactive.
				var maxInactivePeriod = Convert.ToInt32(ConfigurationManager.AppSettings["IdleTime"]);

				if (elapsedTime > maxInactivePeriod) // logged in, not doing anything
				{
					_closeForm = true;
				}
			}

			Process[] processName = Process.GetProcessesByName("Fenlefen Express");
			if (processName.Length > 0)
			{
				// The timer is stopped while the message box is open so that later ticks do not
				// open more boxes; OK restarts it, and the next tick asks again if the process is
				// still running.
				timerForFenlefenExpress.Stop();
				DialogResult result = MessageBox.Show(Resources.Running, Resources.ProgramName, MessageBoxButtons.OKCancel, MessageBoxIcon.Error);
				if (result == DialogResult.Cancel)
				{
					Status = 0;
					Close();
				}
				else
				{
					timerForFenlefenExpress.Start();
				}
			}
			// The idle close runs after the process check, so it still applies when the user
			// answered OK there.
			if (_closeForm)
			{
				timerForFenlefenExpress.Stop();
				Close();
			}
		}

		/// <summary>
		/// Each child screen below is opened modally and disposed when its dialog returns.
		/// </summary>
		private void usersPicBox_Click(object sender, EventArgs e)
		{
			using (var employees = new Employees())
				employees.ShowDialog();
		}

		private void EnableMain()
		{
			if (InvokeRequired)
			{
				Invoke(new EnableMe(EnableMain), null);
				return;
			}
			Enabled = true;
			WindowState = FormWindowState.Normal;
			ShowInTaskbar = true;
			Focus();
		}

		/// <summary>
		/// ProgramKeys shows its dialog on the calling thread. EnableMain marshals to the UI thread
		/// when needed, and it runs even when no callback was passed.
		/// </summary>
		private void Do_Program(object progressWindow)
		{
			var progressCallback = progressWindow as IProgressCallback;
			if (progressCallback != null)
			{
				// Sets the progress range to 0 to 100 before ProgramKeys receives the callback.
				progressCallback.Begin(0, 100);
				using (var programKeys = new ProgramKeys(progressCallback))
					programKeys.ShowDialog();
			}
			EnableMain();
		}

		private void programIbuttonsPicBox_Click(object sender, EventArgs e)
		{
			try
			{
				IEnumerable<Models.Door.Door> doors = DoorRepository.GetAllDoors();
				// Only a null door list stops here with the no-devices message; an empty list goes
				// on to the programming screen.
				if (doors == null)
				{
					MessageBox.Show(Resources.NoPED500, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return;
				}

				var progressWindow = new ProgressWindow
				{
					Text = Resources.Opening
				};

				// Under Mono, forms on a pool thread share the modal state and the drawing library
				// with this thread, which loses the progress window's close and crashes; so the
				// screen loads and opens here, and closes the progress window when it is ready.
				progressWindow.Show();
				progressWindow.Refresh();
				Do_Program(progressWindow);
			}
			catch (Exception ex)
			{
				GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
				MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			}
		}

		private void toolsPicBox_Click(object sender, EventArgs e)
		{
			using (var tools = new Tools())
				tools.ShowDialog();
		}

		private void auditPicBox_Click(object sender, EventArgs e)
		{
			using (var retrieveAudits = new Retrieve())
				retrieveAudits.ShowDialog();
		}

		private void programIButtonForAuditRetrievalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var programForAudit = new ProgramForAudit())
				programForAudit.ShowDialog();
		}

		private void reportsPicBox_Click(object sender, EventArgs e)
		{
			using (var reports = new Reports())
				reports.ShowDialog();
		}

		private void viewAuditsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var transactions = new Transactions())
				transactions.ShowDialog();
		}

		private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var about = new About())
				about.ShowDialog();
		}

		private void troubleshootingContactToolStripMenuItem_Click(object sender, EventArgs e)
		{
			using (var contact = new Contact())
				contact.ShowDialog();
		}

		private void contentsAndIndexToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Opens the table of contents of the help file, passing this window's handle as the
			// owner.
			BasHtmlHelp.HtmlHelp.OpenTOC(BasHtmlHelp.HelpFile(), Handle.ToInt32());
		}
	}
}
