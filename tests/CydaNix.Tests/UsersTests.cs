/*
 * Tests saving, checking, listing and finding users through EmployeeInfo, Employees, FindEmployee
 * and Login. The TestDatabase template already holds user 1, the administrator, with operator name
 * admin. Save follows the dialog's flow by setting the edited id before calling SaveValidUser,
 * whose returned resource string shows which check passed or failed. Operator names and PINs are
 * compared in their stored, encrypted form.
 */
using System.Linq;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers.Encryption;
using CydaNix.Models.Employee;
using System.Windows.Forms;
using CydaNix.Views;
using Xunit;

namespace CydaNix.Tests
{
    public class UsersTests
    {
        private static string Save(Employee employee)
        {
            // An id of 0 saves a new user; any other id edits that user.
            Employees.CurrentEmployee = employee.EmployeeId;
            return new EmployeeInfo(new EmployeesRepository()).SaveValidUser(employee);
        }

        [Fact]
        public void NewUserIsSavedEncryptedEditedAndLogsIn()
        {
            using (var db = new TestDatabase())
            {
                var repository = new EmployeesRepository();
                Assert.Equal(Properties.Resources.Success,
                    Save(new Employee { LastName = "Smith", FirstName = "Joe", Username = "jsmith", Pin = "5555", Status = 10 }));
                var id = repository.GetEmployeesListByLastName("Smith").Single().Id;
                // The operator name is stored encrypted with EncDec.Password, so the raw column
                // equals Encrypt of jsmith.
                Assert.Equal(EncDec.Encrypt("jsmith", EncDec.Password), db.Execute("SELECT Username FROM Employees WHERE EmployeeId = ?", id));

                // Keeping the same operator name is accepted because the match is the user's own
                // row.
                Assert.Equal(Properties.Resources.Success,
                    Save(new Employee { EmployeeId = id, LastName = "Smith", FirstName = "Joseph", Username = "jsmith", Pin = "6666", Status = 20 }));
                var saved = repository.GetEmployee(id);
                Assert.Equal("Joseph", saved.FirstName);
                Assert.Equal((byte)20, saved.Status);

                var login = new Login(new CompanyRepository(), repository, null);
                // Login finds the user by encrypted operator name and PIN, and only the edited PIN
                // 6666 is used here.
                Assert.Equal(id, login.GetDetailsOfLoggedInEmployee(EncDec.Encrypt("jsmith", EncDec.Password), EncDec.Encrypt("6666", EncDec.Password)).EmployeeId);
            }
        }

        [Fact]
        public void DuplicateOperatorNameAndLastFullAccessUserAreRefused()
        {
            using (new TestDatabase())
            {
                // admin is already user 1's operator name, so a new user cannot take it.
                Assert.Equal(Properties.Resources.AnotherUsername,
                    Save(new Employee { LastName = "Other", Username = "admin", Pin = "9999", Status = 10 }));
                // Lowering user 1 to status 20 is refused, while status 40 below is accepted.
                Assert.Equal(Properties.Resources.AtLeastOne,
                    Save(new Employee { EmployeeId = 1, LastName = "Administrator", Username = "admin", Pin = "1234", Status = 20 }));
                // The admin keeps its own operator name when edited.
                Assert.Equal(Properties.Resources.Success,
                    Save(new Employee { EmployeeId = 1, LastName = "Administrator", Username = "admin", Pin = "1234", Status = 40 }));
            }
        }

        [Fact]
        public void EntriesAreCheckedBeforeSaving()
        {
            using (new TestDatabase())
            using (var dialogs = new Dialogs())
            {
                // 0 opens the dialog for a new user.
                Employees.CurrentEmployee = 0;
                using (var info = new EmployeeInfo())
                {
                    // Each SaveChanges returns false and shows one message for the first failing
                    // field: an empty last name, then a two-letter operator name, then a two-digit
                    // PIN.
                    Assert.False((bool)Dialogs.Call(info, "SaveChanges"));
                    Dialogs.Find<TextBox>(info, "last_name").Text = "Smith";
                    Dialogs.Find<TextBox>(info, "username").Text = "js";
                    Assert.False((bool)Dialogs.Call(info, "SaveChanges"));
                    Dialogs.Find<TextBox>(info, "username").Text = "jsmith";
                    Dialogs.Find<TextBox>(info, "pin").Text = "55";
                    Assert.False((bool)Dialogs.Call(info, "SaveChanges"));
                }
                Assert.Equal(new[] { Properties.Resources.EnterLast, Properties.Resources.AtLeast5, Properties.Resources.AtLeast4 }, dialogs.Shown);
            }
        }

        [Fact]
        public void FunctionsAreNamedOnTheUsersScreenAndInTheUserDialog()
        {
            using (new TestDatabase())
            {
                using (var users = new Employees())
                {
                    users.FormUpdate(0);
                    // The personal-info text ends with the administrator's function name.
                    Assert.EndsWith(Properties.Resources.Function + ": Administrator", Dialogs.Find<TextBox>(users, "personalinfo").Text);
                }
                using (var info = new EmployeeInfo())
                    Assert.Equal(new[] { "Administrator", "Full Access Supervisor", "Self-Programming Employee", "Employee", "Removed" },
                        new[] { 40, 30, 20, 10, 0 }.Select(level => Dialogs.Find<RadioButton>(info, "function" + level).Text));
            }
        }

        [Fact]
        public void FindListsMatchesByLastFirstAndOperatorName()
        {
            using (new TestDatabase())
            {
                Save(new Employee { LastName = "Smith", FirstName = "Joe", Username = "jsmith", Pin = "5555", Status = 10 });
                using (var find = new FindEmployee())
                {
                    // Search matches part of a last name, first name or operator name, and each
                    // term here finds exactly one user.
                    Assert.Equal("Smith, Joe", find.Search("mit").Single().Name);
                    Assert.Equal("Smith, Joe", find.Search("jo").Single().Name);
                    Assert.Equal("Administrator, System", find.Search("admin").Single().Name);
                }
            }
        }
    }
}
