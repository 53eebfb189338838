namespace CydaNix.Views
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Windows.Forms;
    using DatabaseAccess;
    using DatabaseAccess.Interfaces;
    using Helpers;
    using Helpers.Encryption;
    using Helpers.HelpFileHandler;
    using Models.Employee;
    using Properties;

    #endregion

    /// <summary>
    /// 
    /// </summary>
    public partial class Employees : Form
    {
        /// <summary>
        /// The employees repository
        /// </summary>
        public IEmployeesRepository EmployeesRepository { get; set; }

        /// <summary>
        /// The employees instance
        /// </summary>
        public static Employees EmployeesInstance;

        /// <summary>
        /// Gets or sets the current employee.
        /// </summary>
        /// <value>The current employee.</value>
        public static int CurrentEmployee { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="Employees"/> class.
        /// </summary>
        public Employees()
        {
            // The designer wires Group's SelectedIndexChanged, so later index changes in this
            // constructor reach ChangeSource through that handler.
            InitializeComponent();
            // Help files are looked up in the program folder. The file name comes from resources.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + Resources.HelpFileName;

            EmployeesRepository = new EmployeesRepository();
            // Mono makes the grid's columns again when the form is shown; the id stays hidden.
            empGridView.DataBindingComplete += (sender, e) => empGridView.Columns["EmployeeId"].Visible = false;
            // This is the first load and it shows active users. The combo starts with no
            // selection, so ChangeSource's index assignment raises SelectedIndexChanged and
            // re-enters ChangeSource once before this call finishes.
            ChangeSource(false);
            // This static is set only after the first load, so during that load it still points to
            // any earlier instance, or is null.
            EmployeesInstance = this;

            // ChangeSource has already set index 0, so this raises no event and causes no further
            // load.
            Group.SelectedIndex = 0;
        } 

        /// <summary>
        /// The selected row
        /// </summary>
        public static DataGridViewRow SelectedRow;

        /// <summary>
        /// Handles the Click event of the Newbutton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Newbutton_Click(object sender, EventArgs e)
        {
            // Zero marks that no existing row is chosen. Edit and double-click put a real id here
            // before opening the same dialog.
            CurrentEmployee = 0;
            using (var info = new EmployeeInfo())
                info.ShowDialog();
        }




        /// <summary>
        /// Handles the Activated event of the Employees control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Employees_Activated(object sender, EventArgs e)
        {
            // Closing a modal dialog reactivates this form, so the grid gets keyboard focus back
            // each time.
            empGridView.Focus();
        }

        /// <summary>
        /// Changes the source.
        /// </summary>
        /// <param name="inactive">if set to <c>true</c> [inactive].</param>
        public void ChangeSource(bool inactive)
        {
            try
            {
                // Setting the index raises SelectedIndexChanged only when it changes. The nested
                // call sees no change, so it does not recurse further.
                Group.SelectedIndex = inactive ? 1 : 0;

                var employees = EmployeesRepository.GetEmployees(inactive);
                empBindingSource.DataSource = employees;
                empGridView.DataSource = empBindingSource;
                // The id column is hidden, not removed. Edit, double-click and CellClick read the
                // id from the "EmployeeId" cell, so the column must stay bound.
                var idColumn = empGridView.Columns["EmployeeId"];
                if (idColumn != null) idColumn.Visible = false;
                empCountLabel.Text = employees.Count() + " " + Resources.Users;


                // Zero asks FormUpdate to show the first row of the new list.
                FormUpdate(0);
            }
            catch (Exception ex)
            {
                // Load failures are shown in a message box and not rethrown, so the grid keeps its
                // previous data source.
                MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Handles the Click event of the HelpButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic("Users.htm",BasHtmlHelp.HelpFile());
        }



        /// <summary>
        /// Forms the update.
        /// </summary>
        public void FormUpdate(int employeeId)
        {
            try
            {
                // With an empty list the details are cleared, but CurrentEmployee keeps its old
                // value.
                if (empGridView.Rows.Count < 1)
                {
                    personalinfo.Text = null;
                    infocred.Text = @"User" +Resources.InfoAndCredential;
                    return;
                }

                // The argument is treated as an employee id, not a grid index. Zero always falls
                // back to the first row's id.
                if (employeeId != 0)
                {
                    CurrentEmployee = employeeId;
                }
                else
                {
                    CurrentEmployee = (int)empGridView.Rows[0].Cells["EmployeeId"].Value;
                }

                // If the lookup returns null, the panel keeps whatever it showed before.
                var employee = EmployeesRepository.GetEmployee(CurrentEmployee);
                if (employee != null)
                {
                    //decrypt username
                    byte status = 0;
                    // A null status is shown with the description for 0.
                    if (employee.Status != null)
                            status= (byte) employee.Status;

                    // Usernames are stored encrypted with EncDec.Password and decrypted only for
                    // display.
                    personalinfo.Text = Resources.LastName + @": " + employee.LastName +
                                        @"
" + Resources.FirstName + @": " + employee.FirstName +
                                        @"
" + Resources.OperatorName + @": " + employee.Username.Decrypt(EncDec.Password) +
                                        @"
" + Resources.Function + @": " + status.StatusDescription();

                    // An empty first name shows the last name alone. A null first name throws here
                    // and ends in the message box below.
                    var name = employee.FirstName.Length < 1 ? employee.LastName :
                        (employee.FirstName + @" " + employee.LastName);
                    infocred.Text = name + Resources.InfoAndCredential;
                }
            } // try
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            } // catch
        } // FormUpdate


        /// <summary>
        /// Handles the KeyPress event of the personalinfo control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyPressEventArgs"/> instance containing the event data.</param>
        private void personalinfo_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.Handled = true; // Don't allow this textbox to accept input.
        }

        /// <summary>
        /// Handles the SelectedIndexChanged event of the Group control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Group_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Index 0 is "Active Users". Any other index loads deactivated users.
            ChangeSource(Group.SelectedIndex != 0);
        }

        /// <summary>
        /// Handles the Click event of the Editbutton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Editbutton_Click(object sender, EventArgs e)
        {
            // Needs a selected row. With FullRowSelect, the selected row's hidden id is the one to
            // edit.
            if (empGridView.SelectedRows.Count < 1) return;
            CurrentEmployee = (int)empGridView.SelectedRows[0].Cells["EmployeeId"].Value;
            using (var info = new EmployeeInfo())
                info.ShowDialog();
        }

        /// <summary>
        /// Handles the CellClick event of the empGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void empGridView_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // A header click has row index -1 and is ignored.
            if (e.RowIndex < 0) return;
            // The id comes from the selected row, which under full-row selection is the clicked
            // row by the time CellClick fires.
            FormUpdate((int)empGridView.SelectedRows[0].Cells["EmployeeId"].Value);
        }

        /// <summary>
        /// Handles the Down event of the Key control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="KeyEventArgs"/> instance containing the event data.</param>
        private void Key_Down(object sender, KeyEventArgs e)
        {
            // Attached to the Group combo. These keys are marked handled so they do not act on the
            // group selection.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Handles the CellDoubleClick event of the empGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="DataGridViewCellEventArgs"/> instance containing the event data.</param>
        private void empGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // This is the same path as the Edit button. A double-click on the header with nothing
            // selected does nothing.
            if (empGridView.SelectedRows.Count < 1) return;
            CurrentEmployee = (int)empGridView.SelectedRows[0].Cells["EmployeeId"].Value;
            using (var info = new EmployeeInfo())
                info.ShowDialog();
        }

        /// <summary>
        /// Handles the Click event of the Findbutton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void Findbutton_Click(object sender, EventArgs e)
        {
            using (var find = new FindEmployee())
                find.ShowDialog();
        }
    }
}
