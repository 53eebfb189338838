/*
 * Checks the report queries behind ViewReports: the audit filter by user, dates, activities and
 * units, the date filter form that counts the whole of its last day, the active and pending key
 * lists, and the low-battery list. Audit adds transaction rows that all use one key, and Items
 * builds checkbox selections whose Text and Value are the same string. Filters can therefore be
 * given as plain activity ids or unit names. Each test fills its own TestDatabase, where the
 * administrator is employee 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Models.Transaction;
using CydaNix.Views;
using Xunit;

namespace CydaNix.Tests
{
    public class ReportsTests
    {
        /// <summary>
        /// A fixed day keeps the audit times and filter ranges the same whenever the tests run.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 2);

        private static ViewReports Reports()
        {
            return new ViewReports(new TransactionRepository(), new StoredIbuttonRepository());
        }

        /// <summary>
        /// Only employee, unit, activity, time and battery vary between rows; every row is marked
        /// neither uploaded nor newly read.
        /// </summary>
        private static void Audit(int employee, string unit, int activity, DateTime clock, int battery)
        {
            new TransactionRepository().AddTransaction(new Transaction
                { Clock = clock, Employee = employee, IbuttonId = "00000012AB34CD0A", Unit = unit, Activity = activity, Battery = battery, Uploaded = 'F', NewRead = 'F' });
        }

        private static List<GlobalHelper.CheckBoxItem> Items(params string[] values)
        {
            return values.Select(v => new GlobalHelper.CheckBoxItem { Text = v, Value = v }).ToList();
        }

        [Fact]
        public void AuditReportFiltersByUserDatesActivitiesAndUnits()
        {
            using (var db = new TestDatabase())
            {
                db.Execute("INSERT INTO Employees (FirstName, LastName, Status) VALUES ('Joe', 'Smith', 10)");
                Audit(1, "A-01", 1, Day.AddHours(9), 10);
                Audit(2, "A-01", 2, Day.AddHours(10), 10);
                Audit(2, "A-02", 1, Day.AddDays(3), 10);
                var none = new List<GlobalHelper.CheckBoxItem>();
                var view = Reports();

                // With the last flag false, the dates are ignored, so the row three days after Day
                // still counts, giving 3; with the flag true and a one-day range, only the two
                // rows on Day remain.
                Assert.Equal(3, view.GetTransactionRecords("", 0, none, none, Day, Day, false).Count);
                // User 2 matches Joe Smith's two rows, one of them outside the dates that are
                // ignored here.
                Assert.Equal(2, view.GetTransactionRecords("", 2, none, none, Day, Day, false).Count);
                Assert.Equal(2, view.GetTransactionRecords("", 0, none, none, Day, Day.AddDays(1), true).Count);
                // Activity 1 selects the administrator's row and Joe Smith's A-02 row.
                Assert.Equal(2, view.GetTransactionRecords("", 0, Items("1"), none, Day, Day, false).Count);
                Assert.Single(view.GetTransactionRecords("", 0, none, Items("A-02"), Day, Day, false));
                // All filters together leave Joe Smith's A-01 row, whose activity 2 reads back as
                // Maintenance.
                var match = view.GetTransactionRecords("", 2, Items("1", "2"), Items("A-01"), Day, Day.AddDays(1), true).Single();
                Assert.Equal("Smith", match.LastName);
                Assert.Equal("Maintenance", match.Activity);
                // The administrator has no activity 2 row, so nothing is returned.
                Assert.Empty(view.GetTransactionRecords("", 1, Items("2"), none, Day, Day, false));
            }
        }

        [Fact]
        public void AuditFilterCountsTheWholeToDay()
        {
            using (new TestDatabase())
            using (var dialogs = new Dialogs())
            using (var filter = new Transactions())
            {
                // The only audit is at 23:59 on the day three days after Day.
                Audit(1, "A-01", 1, Day.AddDays(3).AddHours(23).AddMinutes(59), 10);
                filter.alldates.Checked = false;
                filter.from.Value = Day;
                filter.to.Value = Day.AddDays(3).AddHours(10);
                // A range ending at 10:00 that day still finds it, so the filter counts the whole
                // to-day and no message appears.
                using (var report = new ViewReports("TRANS", "", false))
                    Assert.Empty(dialogs.Shown);
                // Ending the range a day earlier leaves nothing, so the report shows NoAudits.
                filter.to.Value = Day.AddDays(2).AddHours(10);
                using (var report = new ViewReports("TRANS", "", false))
                    Assert.Equal(new[] { Properties.Resources.NoAudits }, dialogs.Shown);
            }
        }

        [Fact]
        public void ActiveAndPendingReportsSplitProgramsByStoredKeys()
        {
            using (var db = new TestDatabase())
            {
                var view = Reports();
                Assert.Empty(view.GetIbuttonRecords("ACTIVE"));
                Assert.Empty(view.GetIbuttonRecords("PENDING"));
                // Start and end are written as text, a day and two days ahead, so both programs
                // are current.
                var starts = DateTime.Now.AddDays(1).ToString("yyyy-MM-dd 08:00:00");
                var ends = DateTime.Now.AddDays(2).ToString("yyyy-MM-dd 17:00:00");
                db.Execute("INSERT INTO IbuttonPrograms (Employee, Starts, Ends, Activity, Location, AddedBy) VALUES (1, ?, ?, 3, 'A-01', 1)", starts, ends);
                db.Execute("INSERT INTO IbuttonPrograms (Employee, Starts, Ends, Activity, Location, AddedBy) VALUES (1, ?, ?, 4, 'A-02', 1)", starts, ends);
                // Only program 2, at A-02, gets a stored key, so it is listed as active, while
                // program 1 at A-01 stays pending.
                db.Execute("INSERT INTO StoredIbuttons (IbuttonProgramId, IbuttonId, Location, Employee, AddedBy, Activity, Uploaded, Starts, Ends) VALUES (2, '00000012AB34CD0A', 'A-02', 1, 1, 4, 'F', ?, ?)", starts, ends);

                var active = view.GetIbuttonRecords("ACTIVE").Single();
                Assert.Equal("A-02", active.Unit);
                Assert.Equal("Cleaning", active.ActivityDescription);
                // AddedBy 1 resolves to the administrator's last name.
                Assert.Equal("Administrator", active.AddedByLastName);
                var pending = view.GetIbuttonRecords("PENDING").Single();
                Assert.Equal("A-01", pending.Unit);
                // The pending end time equals the inserted text converted back to a date.
                Assert.Equal(Convert.ToDateTime(ends), pending.IbuttonProgramEndTime);
            }
        }

        [Fact]
        public void BatteryReportListsUnitsWhoseNewestRecordIsLow()
        {
            using (new TestDatabase())
            {
                // Only each unit's newest record counts: A-01 fell to 5 earlier but ends at 10 and
                // is not listed, while A-02 ends at 8 and is.
                Audit(1, "A-01", 1, Day.AddHours(9), 5);
                Audit(1, "A-01", 1, Day.AddHours(10), 10);
                Audit(1, "A-02", 1, Day.AddHours(9), 10);
                Audit(1, "A-02", 1, Day.AddHours(10), 8);
                var low = Reports().GetBatteryRecords().Single();
                Assert.Equal("A-02", low.Unit);
                Assert.Equal(8, low.Battery);
            }
        }
    }
}
