using CydaNix.DatabaseAccess;
using CydaNix.Helpers.Encryption;
using CydaNix.Views;
using Xunit;

namespace CydaNix.Tests
{
    public class LoginTests
    {
        private static Models.Employee.Employee LogIn(string name, string pin)
        {
            var login = new Login(new CompanyRepository(), new EmployeesRepository(), null);
            return login.GetDetailsOfLoggedInEmployee(EncDec.Encrypt(name, EncDec.Password), EncDec.Encrypt(pin, EncDec.Password));
        }

        [Fact]
        public void TemplateOperatorLogsInWithStatus40()
        {
            using (new TestDatabase())
            {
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
                Assert.Equal(2, id);
                Assert.Equal(7, new DoorRepository().AddDoor(new Models.Door.Door { DoorNumber = 7, DoorName = "A-07" }));
                // The second value is added as @doorNumber but fills @existingLocation.
                db.Execute("INSERT INTO IbuttonPrograms (Employee, Starts, Ends, Activity, Location) VALUES (2, '2026-01-01 08:00:00', '2026-01-01 17:00:00', 1, 'A-07')");
                new DoorRepository().UpdateDoorName("B-07", "A-07");
                Assert.Equal("B-07", db.Execute("SELECT Location FROM IbuttonPrograms"));
                // Dates are stored so that they compare and read back as dates.
                Assert.Single(new IbuttonProgramRepository().GetProgramsForAUser(2), p => p.Starts == new System.DateTime(2026, 1, 1, 8, 0, 0));
            }
        }

        [Fact]
        public void WrongPinAndInactiveOperatorAreRefused()
        {
            using (var db = new TestDatabase())
            {
                Assert.Null(LogIn("admin", "4321"));
                db.Execute("INSERT INTO Employees (FirstName, LastName, Status, Username, PIN) VALUES ('Old', 'Hand', 0, ?, ?)",
                    EncDec.Encrypt("old", EncDec.Password), EncDec.Encrypt("1111", EncDec.Password));
                Assert.Null(LogIn("old", "1111"));
            }
        }
    }
}
