/*
 * Declares storage operations for iButton programs: fetch one or all, add one and get back an int,
 * update, delete outright or mark as deleted, and list programs per employee or per iButton
 * address.
 */
using System.Collections.Generic;
using CydaNix.Models.Employee;
using CydaNix.Models.IbuttonProgram;

namespace CydaNix.DatabaseAccess.Interfaces
{
    public interface IIbuttonProgramRepository
    {
        IbuttonProgram GetIbuttonProgram(int id);
        void UpdateProgram(IbuttonProgram iButtonProgram);
        int AddNewProgramForIbuttons(IbuttonProgram iButtonProgram);
        IEnumerable<IbuttonProgram> GetProgramsForAUser(int employeeId);
        /// <summary>
        /// Returns EmployeeDetails items, not IbuttonProgram items, and needs both an employee id
        /// and an address.
        /// </summary>
        IEnumerable<EmployeeDetails> GetListOfProgramsForAnIbutton(int employeeId, string address);
        IEnumerable<ActivePrograms> GetListOfActiveProgramsForAUser(int employeeId);
        List<IbuttonProgram> GetAllIbuttonPrograms();
        void DeleteIbuttonProgram(int programId);
        IbuttonProgram GetIbuttonProgramForAUnit(IbuttonProgram ibuttonProgram);
        /// <summary>
        /// Takes an int id like DeleteIbuttonProgram, as a second removal path.
        /// </summary>
        void MarkProgramAsDeleted(int id);
    }
}
