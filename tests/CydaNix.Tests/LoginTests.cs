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
