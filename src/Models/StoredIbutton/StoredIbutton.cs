/*
 * Stored Ibutton record linking an Ibutton id string to a program id, with start and end times,
 * location, employee, activity and adder ids, and an upload flag.
 */
using System;

namespace CydaNix.Models.StoredIbutton
{
    public class StoredIbutton
    {
        public int Id { get; set; }
        public int IbuttonProgramId { get; set; }
        public string IbuttonId { get; set; }
        public char Uploaded { get; set; }
        public DateTime Ends { get; set; }
        public DateTime Starts { get; set; }
        public string Location { get; set; }
        public int Employee { get; set; }
        public int Activity { get; set; }
        public int AddedBy { get; set; }
    }
}
