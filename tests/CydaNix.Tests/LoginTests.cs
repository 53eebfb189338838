/*
 * Checks when the login accepts or refuses an operator, how the repositories bind parameters and
 * read back identities and dates, and how the login form picks and loads a facility database at
 * startup. Tests that open the form first call Install to place facility files and a windir folder
 * under the test database's folder. They also wrap the form in Dialogs, whose Shown list holds the
 * messages the form displayed, in order, so each test compares the exact sequence.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers.Encryption;
using CydaNix.Helpers.FenlefenExpressHandler;
using CydaNix.Views;
using Xunit;

namespace CydaNix.Tests
{
    public class LoginTests
    {
        /// <summary>
        /// Name and PIN are both encrypted with EncDec under EncDec.Password before the lookup, the
        /// same form in which WrongPinAndInactiveOperatorAreRefused stores a row; a null result
        /// means the credentials were refused.
        /// </summary>
        private static Models.Employee.Employee LogIn(string name, string pin)
        {
            // This constructor takes the repositories directly; the parameterless one used by the
            // form tests runs the facility startup on construction.
            var login = new Login(new CompanyRepository(), new EmployeesRepository(), null);
            return login.GetDetailsOfLoggedInEmployee(EncDec.Encrypt(name, EncDec.Password), EncDec.Encrypt(pin, EncDec.Password));
        }

        [Fact]
        public void TemplateOperatorLogsInWithStatus40()
        {
            using (new TestDatabase())
            {
                // The template database's operator admin with PIN 1234 is employee 1 at status 40,
                // the level MainMenuTests treats as full access.
                var employee = LogIn("admin", "1234");
                Assert.Equal(1, employee.EmployeeId);
                Assert.Equal((byte)40, employee.Status);
            }
        }

        [Fact]
        public void JetStandInBindsByPositionAndReadsIdentity()
        {
            using (var db = new TestDatabase())
            {
                // Bracketed names and Select @@Identity.
                var id = new EmployeesRepository().CreateEmployee(new Models.Employee.Employee { FirstName = "Joe", LastName = "Smith", Status = 10, Username = "u", Pin = "p" });
                // The template holds only employee 1, so the first created employee is expected to
                // get identity 2.
                Assert.Equal(2, id);
                // AddDoor is expected to return the DoorNumber it was given, 7.
                Assert.Equal(7, new DoorRepository().AddDoor(new Models.Door.Door { DoorNumber = 7, DoorName = "A-07" }));
                // The second value is added as @doorNumber but fills @existingLocation.
                db.Execute("INSERT INTO IbuttonPrograms (Employee, Starts, Ends, Activity, Location) VALUES (2, '2026-01-01 08:00:00', '2026-01-01 17:00:00', 1, 'A-07')");
                new DoorRepository().UpdateDoorName("B-07", "A-07");
                // There is one program row, so the scalar read returns its Location; B-07 shows
                // that renaming the door reached the program located at A-07.
                Assert.Equal("B-07", db.Execute("SELECT Location FROM IbuttonPrograms"));
                // Dates are stored so that they compare and read back as dates.
                Assert.Single(new IbuttonProgramRepository().GetProgramsForAUser(2), p => p.Starts == new System.DateTime(2026, 1, 1, 8, 0, 0));
            }
        }

        /// <summary>
        /// The sample facilities Harbor (newest) and Maple in a facility folder, and the WinUSB
        /// driver file where the login looks for it, if it is to be there. Without MONO_IOMAP the
        /// backslashes of the login's paths are part of the file names.
        /// </summary>
        private static void Install(TestDatabase db, bool usbDriver)
        {
            // Files go in a sites folder under the test database folder, which is also where the
            // login's own files are placed.
            var sites = db.Folder + "sites/";
            Directory.CreateDirectory(sites);
            foreach (var site in new[] { "Maple", "Harbor" })
            {
                File.Copy(Path.Combine(TestDatabase.SourceFolder, "stubs/FenlefenExpress/Facilities/" + site + ".lld"), sites + site + ".lld");
                // Harbor is stamped now and Maple a day earlier, so Harbor is the newest facility
                // file, and the form test expects Harbor's database to be chosen first.
                File.SetLastWriteTime(sites + site + ".lld", site == "Harbor" ? DateTime.Now : DateTime.Now.AddDays(-1));
            }
            FenlefenExpressLocator.FenlefenExpressFacilityFolder = sites;
            FenlefenExpressLocator.FenlefenExpressInstalled = true;
            // SelectedLld is static, so it is cleared in case an earlier test in the same process
            // left a facility selected.
            FenlefenExpressLocator.SelectedLld = null;
            // Pointing windir at the test folder means the presence of winusb.dll there depends
            // only on usbDriver.
            Environment.SetEnvironmentVariable("windir", db.Folder + "windows");
            if (usbDriver) File.WriteAllText(db.Folder + @"windows\system32\winusb.dll", "");
        }

        [Fact]
        public void WithoutTheUsbDriverTheLoginStopsBeforeChoosingAFacility()
        {
            using (var db = new TestDatabase())
            using (var dialogs = new Dialogs())
            {
                Install(db, false);
                var login = new Login();
                // With no driver, the constructor disposes its own form after showing only the
                // PlugIn message, and Database.DbName stays on the test database.
                Assert.True(login.IsDisposed);
                Assert.Equal(db.File, Database.DbName);
                Assert.Equal(new[] { Properties.Resources.PlugIn }, dialogs.Shown);
            }
        }

        [Fact]
        public void OlderFacilityDatabaseIsKeptAndAFacilityWhoseDoorsDoNotLoadIsRefused()
        {
            using (var db = new TestDatabase())
            using (var dialogs = new Dialogs())
            {
                Install(db, true);
                // The template is newer than Harbor's database, as after a restore or a copy.
                File.Copy(db.File, db.Folder + @"\VAM-Empty-DB\VAM-DB.mdb");
                db.Execute("INSERT INTO Employees (FirstName, LastName, Status) VALUES ('Joe', 'Smith', 10)");
                // Harbor.mdb gets the extra employee and an older date than the template; the
                // count of 2 employees below shows it was kept, not replaced.
                File.Copy(db.File, db.Folder + "Harbor.mdb");
                File.SetLastWriteTime(db.Folder + "Harbor.mdb", new DateTime(2020, 1, 1));
                // Maple's file is plain text with the same old date, so it fails only when its
                // doors are read.
                File.WriteAllText(db.Folder + "Maple.mdb", "not a database");
                File.SetLastWriteTime(db.Folder + "Maple.mdb", new DateTime(2020, 1, 1));
                using (var login = new Login())
                {
                    // Facility loading runs on the form's background worker, so its results are
                    // only checked once the worker has finished.
                    Dialogs.WaitFor(login, "_backgroundWorker");
                    Assert.Equal(db.Folder + "Harbor.mdb", Database.DbName);
                    Assert.Equal(2, new EmployeesRepository().GetEmployeesListSortedByLastName().Count());

                    // Maple's database cannot be read, so its doors are not loaded.
                    Dialogs.Find<ComboBox>(login, "facility").SelectedIndex = 1;
                    // Setting SelectedIndex in code does not raise SelectionChangeCommitted, so
                    // the handler is called directly, and the worker is awaited again before
                    // logging in.
                    Dialogs.Call(login, "facility_SelectionChangeCommitted", login, EventArgs.Empty);
                    Dialogs.WaitFor(login, "_backgroundWorker");
                    Dialogs.Find<TextBox>(login, "credential").Text = "admin";
                    Dialogs.Find<TextBox>(login, "pin").Text = "1234";
                    // The credentials are valid, and the only message is the doors error, so the
                    // refusal comes from Maple's unreadable database.
                    Dialogs.Call(login, "CheckLogin");
                    Assert.Equal(new[] { "Error occurred in getting doors" }, dialogs.Shown);
                }
            }
        }

        [Fact]
        public void WrongPinAndInactiveOperatorAreRefused()
        {
            using (var db = new TestDatabase())
            {
                Assert.Null(LogIn("admin", "4321"));
                // Status 0 with correctly encrypted credentials; the null result below shows that
                // matching name and PIN alone is not enough.
                db.Execute("INSERT INTO Employees (FirstName, LastName, Status, Username, PIN) VALUES ('Old', 'Hand', 0, ?, ?)",
                    EncDec.Encrypt("old", EncDec.Password), EncDec.Encrypt("1111", EncDec.Password));
                Assert.Null(LogIn("old", "1111"));
            }
        }
    }
}
