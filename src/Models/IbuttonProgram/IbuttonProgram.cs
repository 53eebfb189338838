/*
 * Models for Ibutton programs. IbuttonProgram stores employee, activity and adder as int ids,
 * along with a start and end time, location, and loaded and upload flags. IbuttonProgramRecords
 * carries program and Ibutton times alongside text such as the activity description, unit, and the
 * employee's and adder's first and last names.
 */
using System;

namespace CydaNix.Models.IbuttonProgram
{
    public class IbuttonProgram
    {
        public int Id { get; set; }
        public int Employee { get; set; }
        public DateTime Starts { get; set; }
        public DateTime Ends { get; set; }
        public int Activity { get; set; }
        public string Location { get; set; }
        public bool Loaded { get; set; }
        public char Uploaded { get; set; }
        public int AddedBy { get; set; }
    }

    public class IbuttonProgramRecords
    {
        public string ActivityDescription { get; set; }
        public DateTime IbuttonProgramStartTime { get; set; }
        public DateTime IbuttonProgramEndTime { get; set; }
        public DateTime IbuttonStartTime { get; set; }
        public DateTime IbuttonEndTime { get; set; }
        public string Unit { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AddedByFirstName { get; set; }
        public string AddedByLastName { get; set; }
        public int ActivityId { get; set; }
    }
}
