/*
 * Audit detail row: employee, activity and adder as ints, a unit string and a start and end time.
 */
using System;

namespace CydaNix.Models.Transaction
{
    public class AuditDetails
    {
        public int Employee { get; set; }
        public int Id { get; set; }
        public string Unit { get; set; }
        public int Activity { get; set; }
        public int AddedBy { get; set; }
        public DateTime Ends { get; set; }
        public DateTime Starts { get; set; }
    }
}
