/*
 * Row shape for an active program: description, start and end times, activity id and location.
 */
using System;

namespace CydaNix.Models.IbuttonProgram
{
    public class ActivePrograms
    {
        public string Description { get; set; }
        public DateTime Starts { get; set; }
        public DateTime Ends { get; set; }
        public int Activity { get; set; }
        public string Location { get; set; }
    }
}
