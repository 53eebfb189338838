/*
 * Transaction models. Transaction stores a Clock time with employee, Ibutton id, unit, activity,
 * an Out flag, a battery value, the adder, and upload and new-read flag characters.
 * TransactionRecords is a display row that replaces ids with activity text and employee and adder
 * names, while still keeping the activity id.
 */
using System;

namespace CydaNix.Models.Transaction
{
    public class Transaction
    {
        public int TransactionId { get; set; }
        public DateTime Clock { get; set; }
        public int Employee { get; set; }
        public string IbuttonId { get; set; }
        public string Unit { get; set; }
        public int Activity { get; set; }
        public bool Out { get; set; }
        public char Uploaded { get; set; }
        public int Battery { get; set; }
        public int AddedBy { get; set; }
        public char NewRead { get; set; }
    }

    public class TransactionRecords
    {
        public int Employee { get; set; }
        public int Battery { get; set; }
        public string Unit { get; set; }
        public string Activity { get; set; }
        public int ActivityId { get; set; }
        public DateTime Clock { get; set; }
        public bool Out { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string AddedByFirstName { get; set; }
        public string AddedByLastName { get; set; }
    }
}
