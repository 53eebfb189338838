/*
 * Employee models: the full employee record with login details, nullable status and upload flag,
 * plus two slim shapes that pair a name with an id for details and search results.
 */
namespace CydaNix.Models.Employee
{
    public class Employee
    {
        public int EmployeeId { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public byte? Status { get; set; }
        public string Username { get; set; }
        public string Pin { get; set; }
        public char Uploaded { get; set; }
    }

    public class EmployeeDetails
    {
        public string Name { get; set; }
        public string OperatorName { get; set; }
        public int EmployeeId { get; set; }
    }

    public class EmployeeSearch
    {
        public string Name { get; set; }
        public int Id { get; set; }
    }
}
