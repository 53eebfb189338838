/*
 * Lets the operator type a name fragment, runs three repository searches and lists the merged
 * matches with duplicates removed. Choosing a match hands its Id to SelectInUsers, which finds
 * that user's row in the Users screen through the static Employees.EmployeesInstance and selects
 * it. EmployeesRepository is a settable property, so the search can run over another repository.
 * Search returns the list it shows as well as binding it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Models.Employee;
using CydaNix.Properties;

namespace CydaNix.Views
{
    /// <summary>
    /// Finds users by a part of the last or first name, or by the whole operator name, and
    /// selects the chosen one in the Users screen.
    /// </summary>
    public class FindEmployee : Form
    {
        private readonly TextBox _searchText = new TextBox { Left = 10, Top = 10, Width = 200 };
        /// <summary>
        /// Rows are EmployeeSearch objects shown by their Name property; SelectMatch reads the
        /// bound object back from SelectedItem.
        /// </summary>
        private readonly ListBox _matches = new ListBox { Left = 10, Top = 40, Width = 290, Height = 150, DisplayMember = "Name" };
        private readonly Label _status = new Label { Left = 10, Top = 195, Width = 290 };

        public IEmployeesRepository EmployeesRepository { get; set; }

        public FindEmployee()
        {
            EmployeesRepository = new EmployeesRepository();
            Text = Resources.ProgramName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(310, 250);
            var findButton = new Button { Text = "Find", Left = 220, Top = 8, Width = 80 };
            var selectButton = new Button { Text = "Select", Left = 130, Top = 218, Width = 80 };
            var closeButton = new Button { Text = "Close", Left = 220, Top = 218, Width = 80, DialogResult = DialogResult.Cancel };
            findButton.Click += (sender, e) => Search(_searchText.Text);
            selectButton.Click += (sender, e) => SelectMatch();
            _matches.DoubleClick += (sender, e) => SelectMatch();
            Controls.AddRange(new Control[] { _searchText, findButton, _matches, _status, selectButton, closeButton });
            // Enter runs a search rather than choosing a match; a double-click or the Select
            // button chooses one.
            AcceptButton = findButton;
            CancelButton = closeButton;
            Shown += (sender, e) => _searchText.Focus();
        }

        /// <summary>
        /// Lists the users whose last name, first name or operator name match the text. An empty
        /// text shows EnterLast, no match NoMatch.
        /// </summary>
        public List<EmployeeSearch> Search(string text)
        {
            // The previous result and status are cleared first, so an empty or failed search never
            // leaves old matches selectable.
            _matches.DataSource = null;
            _status.Text = "";
            text = text.Trim();
            if (text.Length < 1)
            {
                MessageBox.Show(Language.EnterLast, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                _searchText.Focus();
                return new List<EmployeeSearch>();
            }
            // Matches are gathered in last name, first name, operator name order and grouped by
            // Id, keeping the first of each group. A user found by both the last and first name
            // searches therefore appears once, at the place the last-name search gave them.
            var found = EmployeesRepository.GetEmployeesListByLastName(text)
                .Concat(EmployeesRepository.GetEmployeesListByFirstName(text))
                .Concat(EmployeesRepository.GetEmployeesListByUserName(text))
                .GroupBy(employee => employee.Id).Select(group => group.First()).ToList();
            if (found.Count < 1)
            {
                MessageBox.Show(string.Format(Language.NoMatch, text), Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return found;
            }
            _matches.DataSource = found;
            _status.Text = Language.SearchComplete;
            return found;
        }

        private void SelectMatch()
        {
            var match = _matches.SelectedItem as EmployeeSearch;
            if (match == null) return;
            SelectInUsers(match.Id);
            Close();
        }

        /// <summary>
        /// Selects the user in the Users screen, switching to the deactivated users when the user
        /// is not among the active ones.
        /// </summary>
        public static void SelectInUsers(int employeeId)
        {
            // With no Users screen instance there is nothing to select in, so the method returns.
            var users = Employees.EmployeesInstance;
            if (users == null) return;
            // Pass 0 searches the grid after ChangeSource(false) and pass 1 after
            // ChangeSource(true). The first matching row ends the search. A user found in neither
            // pass leaves the grid on the second source with nothing selected.
            for (var pass = 0; pass < 2; pass++)
            {
                users.ChangeSource(pass == 1);
                users.empGridView.ClearSelection();
                foreach (DataGridViewRow row in users.empGridView.Rows)
                {
                    // Equals compares the cell's boxed value with a boxed int, so it matches only
                    // when the cell holds an int of the same value.
                    if (!row.Cells["EmployeeId"].Value.Equals(employeeId)) continue;
                    row.Selected = true;
                    users.FormUpdate(employeeId);
                    Employees.SelectedRow = row;
                    return;
                }
            }
        }
    }
}
