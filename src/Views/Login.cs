/*
 * Sets up and runs the login dialog for choosing a facility and an operator. The parameterless
 * constructor first prepares the program data folder, then stops early if another copy of this
 * program or the checked external process is running, or if winusb.dll is missing. It then lists
 * facility .lld files newest first, binds the first one's database name, and starts a
 * BackgroundWorker that tests the connection and stores the door-loading result in _doorsResult.
 * Pressing OK runs CheckLogin; if the worker is still busy, CompleteLogin first waits behind a
 * progress window. Changing the facility replaces the worker and clears the stored result.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Helpers.FenlefenExpressHandler;
using CydaNix.Helpers.FenlefenExpressHandler.Interfaces;
using CydaNix.Models.Company;
using CydaNix.Models.Employee;
using CydaNix.Properties;
using CydaNix.Views.Interfaces;

namespace CydaNix.Views
{
    public partial class Login : Form
    {
        /// <summary>
        /// The parameterless constructor creates concrete repositories only after a facility has
        /// been bound; the other constructor takes them from the caller.
        /// </summary>
        public IEmployeesRepository EmployeesRepository { get; set; }
        public ICompanyRepository CompanyRepository { get; set; }
        public IFenlefenExpressDataRetriever FenlefenExpressDataRetriever { get; set; }

        /// <summary>
        /// Set only by a successful CheckLogin, and only when the employee's status is not null, so
        /// it can stay 0.
        /// </summary>
        public byte Status { get; private set; }
        public int User { get; private set; }

        /// <summary>
        /// The parameterless constructor and each facility change replace this instance with one
        /// wired to backgroundWorker_DoWork; the injecting constructor keeps this unwired one.
        /// </summary>
        BackgroundWorker _backgroundWorker = new BackgroundWorker();
        /// <summary>
        /// CheckLogin accepts only a value equal to Resources.Success; empty means no result has
        /// been stored for the current facility.
        /// </summary>
        private string _doorsResult = "";
        /// <summary>
        /// Set while OK waits for a busy worker, so that CompleteLogin knows to run CheckLogin once
        /// the wait ends.
        /// </summary>
        private bool _okClicked;

        /// <summary>
        /// Only stores the three dependencies: no startup checks, file setup or InitializeComponent
        /// run, so controls stay unset.
        /// </summary>
        public Login(ICompanyRepository companyRepository, IEmployeesRepository employeesRepository, IFenlefenExpressDataRetriever fenlefenExpressDataRetriever)
        {
            EmployeesRepository = employeesRepository;
            CompanyRepository = companyRepository;
            FenlefenExpressDataRetriever = fenlefenExpressDataRetriever;
        }
        public Login()
        {
            // Must exist before GetLldFileNamesForFacilityComboBox runs, because that method asks
            // it for the last used .lld file.
            FenlefenExpressDataRetriever = new FenlefenExpressDataRetriever();

            Process[] processes;

            try
            {
                var dirInfo = new DirectoryInfo(GlobalHelper.ProgPath());

                if (!dirInfo.Exists)
                    dirInfo.Create();

                var emptyDb = new DirectoryInfo(GlobalHelper.ProgPath() + @"VAM-Empty-DB");

                if (!emptyDb.Exists)
                    emptyDb.Create();

                // The template database is copied from the install folder only when absent, and an
                // existing copy is never replaced here. Per-facility databases are later copied
                // from this template.
                if (!File.Exists(GlobalHelper.ProgPath() + @"VAM-Empty-DB\VAM-DB.mdb"))
                {
                    File.Copy(Application.StartupPath + @"\VAM-Database\VAM-Empty-DB\VAM-DB.mdb", GlobalHelper.ProgPath() + @"\VAM-Empty-DB\VAM-DB.mdb");
                }

                if (!File.Exists(GlobalHelper.ProgPath() + @"\Fenlefen_Vendor_Key.chm"))
                {
                    File.Copy(Application.StartupPath + @"\Helpers\HelpFileHandler\Fenlefen_Vendor_Key.chm", GlobalHelper.ProgPath() + @"\Fenlefen_Vendor_Key.chm");
                }
            }
            catch (Exception ex)
            {
                // A failure here is logged and startup continues, so later steps that need these
                // files may fail in turn.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }

            try
            {
                // This process is counted too if its name matches, so more than one means another
                // copy is already running. A relaunch for a new login ("Relog") starts while the
                // closing copy still runs.
                processes = Process.GetProcessesByName(@"CydaNix System");
                if (processes.Length > 1 && !Environment.GetCommandLineArgs().Contains("Relog"))
                {
                    // Returning skips InitializeComponent and all later setup.
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }

            try
            {
                // Builds the system32 path from the windir variable. If winusb.dll is absent, the
                // PlugIn message is shown and startup stops.
                if (!File.Exists(Environment.GetEnvironmentVariable(@"windir") + @"\system32\winusb.dll"))
                {
                    MessageBox.Show(Resources.PlugIn, Resources.ProgramName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Close();
                    return;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }

            // do not start if SE is running
            try
            {
                // The warning repeats while Fenlefen Express is running. Acknowledging it closes
                // the form and ends the start.
                do
                {
                    processes = Process.GetProcessesByName(@"Fenlefen Express");
                    if (processes.Length > 0)
                    {
                        if (MessageBox.Show(Resources.Running, Resources.ProgramName,
                            MessageBoxButtons.OK, MessageBoxIcon.Hand) == DialogResult.OK)
                        {
                            Close();
                            return;
                        }
                    }
                } while (processes.Length > 0);
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }

            // Controls exist only once every check above has passed.
            InitializeComponent();

            // A null list means Fenlefen Express is not installed and the form aborts without a
            // message. An empty list means no facility files were found.
            var comboBoxItems = GetLldFileNamesForFacilityComboBox();

            if (comboBoxItems == null)
            {
                // Abort marks a failed start. The Close button only calls Close.
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            if (comboBoxItems.Count < 1)
            {
                MessageBox.Show(Resources.NoFacility, Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
                DialogResult = DialogResult.Abort;
                Close();
                return;
            }

            // Binding selects the first item, which is the newest .lld file. Choosing a facility
            // sets its write time to now, so that facility is listed and selected first on the
            // next start.
            facility.DataSource = comboBoxItems;

            // For example, an item named "North" gives "North.mdb". This is set before the
            // repositories are created and the worker starts.
            Database.DbName = ((GlobalHelper.ComboBoxItem)facility.SelectedItem).Name + ".mdb";

            EmployeesRepository = new EmployeesRepository();
            CompanyRepository = new CompanyRepository();

            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + Resources.HelpFileName;

            GlobalHelper.ErrorLog("Database", Database.DbName);
            GlobalHelper.ErrorLog(@"TempPath", Path.GetTempPath());

            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            try
            {
                // If the start throws, the error is only logged, _doorsResult stays empty and
                // CheckLogin refuses every login.
                _backgroundWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }
        }

        private void HelpButton_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic(@"Login.htm", BasHtmlHelp.HelpFile());
        }

        /// <summary>
        /// Returns null when the Express locator reports no installation. Otherwise it returns
        /// items of name (without extension) and full path, newest first, and makes sure each
        /// facility has its own .mdb. If the last used file is null, the list stays empty and the
        /// constructor shows NoFacility.
        /// </summary>
        public List<object> GetLldFileNamesForFacilityComboBox()
        {
            List<object> comboBoxItems = new List<object>();

            try
            {
                var lastUsedLldFile = FenlefenExpressDataRetriever.GetLastUsedLldFile();
                
                if (!FenlefenExpressLocator.FenlefenExpressInstalled)
                    return null;

                if (lastUsedLldFile != null)
                {
                    DirectoryInfo dirInfo = new DirectoryInfo(FenlefenExpressLocator.FenlefenExpressFacilityFolder);

                    FileInfo[] lldFiles = dirInfo.GetFiles(@"*.lld");

                    var newestFirst = lldFiles.OrderByDescending(r => r.LastWriteTime);

                    foreach (FileInfo info in newestFirst)
                    {
                        // Only the last extension is removed: "site.v2.lld" gives "site.v2".
                        var name = info.Name.Substring(0, info.Name.LastIndexOf(@".", StringComparison.Ordinal));

                        comboBoxItems.Add(new GlobalHelper.ComboBoxItem(name, info.FullName));

                        // A facility without a database gets a fresh copy of the template.
                        if (!File.Exists(GlobalHelper.ProgPath() + name + @".mdb"))
                        {
                            File.Copy(GlobalHelper.ProgPath() + @"\VAM-Empty-DB\VAM-DB.mdb",
                                GlobalHelper.ProgPath() + name + @".mdb", true);
                        }
                        else
                        {
                            //check for latest updated

                            FileInfo template = new FileInfo(GlobalHelper.ProgPath() + @"\VAM-Empty-DB\VAM-DB.mdb");
                            FileInfo facilityDatabase = new FileInfo(GlobalHelper.ProgPath() + name + @".mdb");

                            // A facility database older than the template is replaced by a fresh
                            // template copy only when it holds nothing (an empty file left by a
                            // failed copy); one with data, e.g. restored or copied, is kept.
                            if (template.LastWriteTime > facilityDatabase.LastWriteTime && facilityDatabase.Length == 0)
                            {

                                // Deleting first is needed because File.Copy without overwrite
                                // throws when the target exists.
                                facilityDatabase.Delete();

                                File.Copy(template.FullName, facilityDatabase.FullName);

                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // An exception partway through returns the items gathered so far, possibly none.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }

            return comboBoxItems;
        }

        /// <summary>
        /// Also reached from the form's Enter event and from Key_Down on Return. When the worker is
        /// busy, the queued CompleteLogin waits on a pool thread while the modal progress window
        /// keeps the form blocked.
        /// </summary>
        private void OKbutton_Click(object sender, EventArgs e)
        {

            _okClicked = true;

            if (_backgroundWorker.IsBusy)
            {
                using (var progressWindow = new ProgressWindow { Text = Resources.LoginProgressMsg })
                {
                    ThreadPool.QueueUserWorkItem(CompleteLogin, progressWindow);
                    // ShowDialog returns only when the window closes; the using block then
                    // disposes it.
                    progressWindow.ShowDialog();
                }
            }
            else
            {
                _okClicked = false;

                CheckLogin();
            }
        }

        /// <summary>
        /// Lets CompleteLogin marshal CheckLogin back onto the UI thread through BeginInvoke.
        /// </summary>
        public delegate void CheckLoginDelegate();

        /// <summary>
        /// Runs on a thread-pool thread and needs an IProgressCallback argument. Any other argument
        /// gets only the LoginError message, with no wait and no CheckLogin.
        /// </summary>
        public virtual void CompleteLogin(Object progressStatus)
        {
            var progressCallback = progressStatus as IProgressCallback;

            if (progressCallback != null)
            {
                progressCallback.Begin(0, 100);

                // The empty loop polls IsBusy over and over until the worker finishes.
                do
                {
                } while (_backgroundWorker.IsBusy);

                progressCallback.End();

                if (_okClicked)
                {
                    // CheckLogin reads controls and sets DialogResult, so it is posted to the UI
                    // thread rather than called here.
                    BeginInvoke(new CheckLoginDelegate(CheckLogin));
                }

                _okClicked = false;

                return;
            }

            
            MessageBox.Show(Resources.LoginError, Resources.LoginError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            
        }

        /// <summary>
        /// Checks run in this order: a facility is selected, doors were loaded, an operator name is
        /// present, then the credential lookup. An empty password is passed on unchanged.
        /// </summary>
        private void CheckLogin()
        {

            if (facility.SelectedItem == null)
            {
                MessageBox.Show(Resources.Select, Resources.LoginError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            //make sure doors exist

            if (string.IsNullOrEmpty(_doorsResult) || _doorsResult != Resources.Success)
            {

                // Storing the fallback text keeps later OK presses failing with the same message
                // until a facility change clears it and reloads.
                if (string.IsNullOrEmpty(_doorsResult))
                    _doorsResult = "Error occurred in getting doors";

                MessageBox.Show(_doorsResult, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            if (credential.Text.Length < 1)
            {
                MessageBox.Show(Resources.EnterOp, Resources.LoginError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            // Both values are encrypted with the same key, and the lookup compares these encrypted
            // forms.
            var encryptedUsername = EncDec.Encrypt(credential.Text, EncDec.Password);

            var encryptedPin = EncDec.Encrypt(pin.Text, EncDec.Password);

            var employee = GetDetailsOfLoggedInEmployee(encryptedUsername, encryptedPin);

            // A null result covers both wrong credentials and ten failed lookup attempts.
            if (employee == null)
            {
                MessageBox.Show(Resources.LoginFailed, Resources.LoginError, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                credential.Text = "";
                pin.Text = "";
                credential.Focus();
                return;
            }

            User = employee.EmployeeId;

            if (employee.Status != null)
                Status = (byte)employee.Status;

            
            // The company record takes the facility name, cut to 25 characters: a 30-character
            // name keeps its first 25.
            var company = CompanyRepository.GetCompanyInformation();

            company.Name = ((GlobalHelper.ComboBoxItem)facility.SelectedItem).Name;

            if (company.Name.Length > 25)
                company.Name = company.Name.Substring(0, 25);

            CompanyRepository.UpdateCompanyRecord(company);

            // Setting DialogResult closes the modal form and hands User and Status to the caller.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Retries only when the lookup throws, sleeping 100 ms each time, for up to 10 tries. The
        /// first call that returns, even with null, ends the loop. If all ten throw, the result is
        /// null.
        /// </summary>
        public Employee GetDetailsOfLoggedInEmployee(string username, string pin)
        {
            Employee employee = null;
            for (var count = 0; count < 10; count++)
            {
                try
                {
                    employee = EmployeesRepository.GetLoggedInEmployee(username, pin);
                }
                catch (Exception ex)
                {
                    GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                    Thread.Sleep(100);
                    continue;
                }
                break;
            }

            return employee;
        }

        private void cancelbutton_Click(object sender, EventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Runs on a worker thread. Each run replaces FenlefenExpressDataRetriever with a new
        /// instance, including one injected by the constructor.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // When the connection test fails, _doorsResult stays unset and CheckLogin refuses the
                // login.
                if (!CompanyRepository.TryConnection()) return;

                GlobalHelper.ErrorLog("Login", "GetDoors");

                FenlefenExpressDataRetriever = new FenlefenExpressDataRetriever();

                var doors = FenlefenExpressDataRetriever.GetDoors();
                // A load for a facility that is no longer chosen does not count.
                if (sender == _backgroundWorker) _doorsResult = doors;
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
            }
        }

        /// <summary>
        /// Shift+Alt+M opens the AccessCode dialog modally; the pin box and the form share this
        /// handler.
        /// </summary>
        private void credential_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Shift && (e.Alt && e.KeyCode == Keys.M))
            {
                var accessCode = new AccessCode();
                accessCode.ShowDialog();
            }
        }

        private void facility_SelectionChangeCommitted(object sender, EventArgs e)
        {

            // Disposing does not stop a DoWork that is already running; the sender check there
            // discards its result.
            _backgroundWorker.Dispose();


            _backgroundWorker = new BackgroundWorker();
            _backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            _backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);

            Database.DbName = ((GlobalHelper.ComboBoxItem)facility.SelectedItem).Name + ".mdb";

            var fileInfo = new FileInfo(((GlobalHelper.ComboBoxItem)facility.SelectedItem).Value);
            {
                try
                {
                    // A locked or read-only file only loses the newest-first ordering, so the
                    // error is logged and ignored.
                    fileInfo.LastWriteTime = DateTime.Now;
                }
                catch (Exception ex)
                {
                    GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                }
            }

            // Set before RunWorkerAsync so it is in place when the new worker's retriever runs.
            FenlefenExpressLocator.SelectedLld = ((GlobalHelper.ComboBoxItem)facility.SelectedItem).Name + ".lld";
            // The last facility's result does not stand for this one.
            _doorsResult = "";

            _backgroundWorker.RunWorkerAsync();
        }

        private void facility_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Passes each keypress to the helper that completes the typed text from the list.
            GlobalHelper.AutoComplete((ComboBox)sender, e, true);
        }

        private void Login_Activated(object sender, EventArgs e)
        {
            // Runs on every activation, including after message boxes and dialogs close.
            credential.Focus();
        }

        /// <summary>
        /// Nothing happens on completion; callers poll IsBusy and read _doorsResult instead.
        /// </summary>
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void Key_Down(object sender, KeyEventArgs e)
        {
            if ((e.KeyCode == Keys.Delete) || (e.KeyCode == Keys.Back))
            {
                // Delete and Backspace are marked handled, so the combo box ignores them while
                // keypress autocompletion is in use.
                e.Handled = true;
            }

            if (e.KeyCode == Keys.Return)
            {
                // Return starts the same login path as the OK button.
                OKbutton_Click(sender, e);
            }

            if (e.Shift && (e.Alt && e.KeyCode == Keys.M))
            {
                var accessCode = new AccessCode();
                accessCode.ShowDialog();
            }
        }

    }

}
