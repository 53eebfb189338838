/*
 * Declares the data-access contract for employee records: list queries returning EmployeeDetails
 * or EmployeeSearch items, lookups of a full Employee by id or by credentials, and create, save
 * and delete operations. Nothing in the contract requires calls in a set order.
 */
using System.Collections.Generic;
using CydaNix.Models.Employee;

namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface IEmployeesRepository
    {
        IEnumerable<EmployeeDetails> GetEmployees(bool inactive);
        IEnumerable<EmployeeDetails> GetEmployeesListSortedByLastName();
        Models.Employee.Employee GetEmployee(int employeeId);
        Models.Employee.Employee GetEmployeeWithSameUsername(string username, string password, int id);
        Models.Employee.Employee GetEmployeeWithAdminRights(int employeeId);
        Models.Employee.Employee SaveEmployee(Models.Employee.Employee employee, int id);
        /// <summary>
        /// Returns an int, while SaveEmployee returns an Employee.
        /// </summary>
        int CreateEmployee(Models.Employee.Employee employee);
        Models.Employee.Employee GetLoggedInEmployee(string username, string pin);
        List<Models.Employee.Employee> GetAllEmployees();
        /// <summary>
        /// Deletes by username rather than by the numeric id the lookups use.
        /// </summary>
        void DeleteEmployee(string username);
        List<EmployeeSearch> GetEmployeesListByLastName(string lastName);
        List<EmployeeSearch> GetEmployeesListByFirstName(string firstName);
        List<EmployeeSearch> GetEmployeesListByUserName(string userName);
    }
}
