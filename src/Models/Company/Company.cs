/*
 * Company record with facility name, dates, backup details and customer number, plus the name and
 * write time of the last synced .lld file, which the door sync compares to skip unchanged files.
 */
using System;

namespace CydaNix.Models.Company
{
    public class Company
    {
        public int CompanyId { get; set; }
        public string Name { get; set; }
        public string Starts { get; set; }
        public string Ends { get; set; }
        public DateTime? BackedUp { get; set; }
        public string ProgKey { get; set; }
        public string BackUpPath { get; set; }
        public int CustomerNumber { get; set; }
        public char Uploaded { get; set; }
        public DateTime? LldTime { get; set; }
        public DateTime? LldUploaded { get; set; }
        public string LldFile { get; set; }
    }
}
