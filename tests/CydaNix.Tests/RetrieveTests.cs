/*
 * Tests how AuditsHelper reads records off a key, using a temporary facility database and a
 * simulated reader whose key memory LockKeys keeps as files in LockKeys.Folder. Facility builds
 * the database and clears the reader. The LockKeys calls write a key image, and Touch checks that
 * the reader sees it before reading. Each branch is judged by GetTransactions' return value: the
 * count of stored records, 0 when there is nothing to read, -1 for a failed read or store, -2 with
 * no programming key on file and -3 for another facility's key. The stored rows are then read back
 * through TransactionRepository and raw SQL.
 */
using System;
using System.Linq;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Models.Door;
using CydaNix.Models.Transaction;
using Xunit;

namespace CydaNix.Tests
{
    public class RetrieveTests
    {
        /// <summary>
        /// Address of the key being read; the work order's stored program is tied to it, so records
        /// read from it take that order's user and activity.
        /// </summary>
        private const string Vendor = "00000012AB34CD0A";
        /// <summary>
        /// Day of the work order; every record time in these tests is an offset from its midnight.
        /// </summary>
        private static readonly DateTime Day = new DateTime(2026, 3, 2);

        /// <summary>
        /// A facility with doors 1 (A-01) and 2 (A-02), the test programming key, and a work order
        /// of user 1, activity 3, on A-01 for the vendor key on Day from 08:00 to 17:00.
        /// </summary>
        private static TestDatabase Facility(bool progKey = true)
        {
            // Creating the TestDatabase first points the program at the new data folder, so the
            // repositories below write into it.
            var db = new TestDatabase();
            // Clearing the reader ensures no key image from an earlier test is still present.
            LockKeys.ClearReader();
            var doors = new DoorRepository();
            doors.AddDoor(new Door { DoorNumber = 1, DoorName = "A-01" });
            doors.AddDoor(new Door { DoorNumber = 2, DoorName = "A-02" });
            // With progKey false the column is emptied, and GetTransactions then returns -2.
            db.Execute("UPDATE Company SET ProgKey = ?", progKey ? LockKeys.ProgKey : "");
            db.Execute("INSERT INTO IbuttonPrograms (Employee, Starts, Ends, Activity, Location, AddedBy) VALUES (1, ?, ?, 3, 'A-01', 1)",
                Day.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"), Day.AddHours(17).ToString("yyyy-MM-dd HH:mm:ss"));
            // The stored program's Ends lies far in the future; the tests compare against it to
            // see whether an erase ended the program.
            db.Execute("INSERT INTO StoredIbuttons (IbuttonProgramId, IbuttonId, Location, Employee, AddedBy, Activity, Starts, Ends) VALUES (1, ?, 'A-01', 1, 1, 3, ?, '2099-01-01 00:00:00')",
                Vendor, Day.AddHours(8).ToString("yyyy-MM-dd HH:mm:ss"));
            return db;
        }

        private static int Touch(string address)
        {
            // A missing key image fails here, before GetTransactions runs, and the caller gets
            // GetTransactions' result code.
            Assert.Equal(address, iButton.GetAddress);
            return new AuditsHelper(new IbuttonWrapper()).GetTransactions(address);
        }

        [Fact]
        public void RetrieveStoresTheKeysRecordsWithTheirWorkOrderAndErasesTheKey()
        {
            using (var db = Facility())
            {
                // Two records on door 1 fall inside the 08:00–17:00 work order and one is on door
                // 2; a true third argument reads back as Out false.
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey,
                    LockKeys.Record(1, Day.AddHours(9), true, 10),
                    LockKeys.Record(1, Day.AddHours(10), false, 8),
                    LockKeys.Record(2, Day.AddHours(11), true, 5));

                Assert.Equal(3, Touch(Vendor));

                // GetAudits('F') returns the rows just retrieved, sorted by Clock so they line up
                // with the order written.
                var records = new TransactionRepository().GetAudits('F').OrderBy(r => r.Clock).ToList();
                Assert.Equal(new[] { "A-01", "A-01", "A-02" }, records.Select(r => r.Unit));
                Assert.Equal(new[] { false, true, false }, records.Select(r => r.Out));
                Assert.Equal(new[] { 10, 8, 5 }, records.Select(r => r.Battery));
                // Door 1 is A-01, the work order's location, and 09:00 and 10:00 fall within its
                // hours, so those rows take activity 3; the A-02 row gets 0.
                Assert.Equal(new[] { 3, 3, 0 }, records.Select(r => r.ActivityId));
                // LastName comes from user 1, the work order's employee.
                Assert.Equal("Administrator", records[0].LastName);
                // After every record is stored the key is erased and status byte 1 reads 0; when
                // records remain on the key it reads 1.
                Assert.Equal(0, LockKeys.ReadStatus(Vendor)[1]);
                // Erasing the key ends its stored programs.
                Assert.True(Convert.ToDateTime(db.Execute("SELECT Ends FROM StoredIbuttons")) <= DateTime.Now);

                new TransactionRepository().UpdateRecords('F');
                // After UpdateRecords('F'), GetNewlyRetrievedAudits returns none of these rows.
                Assert.Empty(new TransactionRepository().GetNewlyRetrievedAudits());
            }
        }

        /// <summary>
        /// Its AddTransaction always throws, which makes every store step fail as a lost connection
        /// would.
        /// </summary>
        private class LostConnection : TransactionRepository
        {
            public override int AddTransaction(Transaction transaction)
            {
                throw new InvalidOperationException("connection lost");
            }
        }

        [Fact]
        public void KeyStatusBranches()
        {
            using (var db = Facility())
            {
                // Records that cannot be stored stay on the key.
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey, LockKeys.Record(1, Day.AddHours(9), true, 10));
                Assert.Equal(Vendor, iButton.GetAddress);
                // When storing fails, GetTransactions returns -1 and leaves the key unerased.
                Assert.Equal(-1, new AuditsHelper(new IbuttonWrapper(), new DoorRepository(), new StoredIbuttonRepository(), new LostConnection(), new CompanyRepository()).GetTransactions(Vendor));
                Assert.Equal(1, LockKeys.ReadStatus(Vendor)[1]);

                // A key taken off before its erase is written keeps its stored programs.
                System.IO.File.Delete(LockKeys.Folder + "/" + Vendor);
                // With the image file gone the key is off the reader, so EraseIB returns false and
                // Ends keeps its 2099 value.
                Assert.False(iButton.EraseIB());
                Assert.Equal(new DateTime(2099, 1, 1), db.Execute("SELECT Ends FROM StoredIbuttons"));

                // A blank key has nothing to read.
                var blank = new byte[2048];
                var status = Enumerable.Repeat((byte)0x55, 32).ToArray();
                GlobalHelper.EncryptStatus(ref status, Vendor);
                Array.Copy(status, 0, blank, 63 * 32, 32);
                LockKeys.Write(Vendor, blank);
                // A blank key reads as 0 records, not as an error.
                Assert.Equal(0, Touch(Vendor));

                // A bad CRC is an invalid read.
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey, LockKeys.Record(1, Day.AddHours(9), true, 10));
                var memory = System.IO.File.ReadAllBytes(LockKeys.Folder + "/" + Vendor);
                // Flipping every bit of byte 6 of the stored status block makes the read fail with
                // -1.
                memory[63 * 32 + 6] ^= 0xFF;
                LockKeys.Write(Vendor, memory);
                Assert.Equal(-1, Touch(Vendor));

                // No records: the key's stored programs are removed.
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey);
                Assert.Equal(0, Touch(Vendor));
                // Unlike the erase case, which only ends the stored program, an empty key deletes
                // its StoredIbuttons row.
                Assert.Equal(0L, db.Execute("SELECT COUNT(*) FROM StoredIbuttons"));

                // Another facility's programming key.
                LockKeys.Transactions(Vendor, "5A00000099999904", LockKeys.Record(1, Day.AddHours(9), true, 10));
                // The records were written under a programming key that differs from the
                // facility's, so they are refused with -3.
                Assert.Equal(-3, Touch(Vendor));

                // A key programmed for audits holds the locks' records of other keys.
                LockKeys.Audits(Vendor, LockKeys.ProgrammingKey, "0000009988776610",
                    LockKeys.Record(1, Day.AddHours(7), true, 10), LockKeys.Record(2, Day.AddHours(8), false, 10), LockKeys.Record(2, Day.AddHours(9), true, 10));
                Assert.Equal(3, Touch(Vendor));
                var audits = new TransactionRepository().GetAudits('R');
                Assert.Equal(3, audits.Count);
                // The records are stored under the other key's id with NewRead 'R', not under the
                // address that was read.
                Assert.Equal("0000009988776610", db.Execute("SELECT DISTINCT IbuttonId FROM Transactions WHERE NewRead = 'R'"));
            }
            // A fresh database with an empty programming key, so any read returns -2.
            using (Facility(false))
            {
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey, LockKeys.Record(1, Day.AddHours(9), true, 10));
                Assert.Equal(-2, Touch(Vendor));
            }
        }

        [Fact]
        public void StoreTransactionBranches()
        {
            using (var db = Facility())
            {
                // StoreTransaction is called with one record at a time and returns 0 when nothing
                // is stored, otherwise the TransactionId.
                var helper = new AuditsHelper(new IbuttonWrapper());
                // Door 9 is not in the facility, so nothing is stored.
                Assert.Equal(0, helper.StoreTransaction(LockKeys.Record(9, Day.AddHours(9), true, 10), 0, Vendor, false));
                // The same record with battery 7 instead of 10 is not stored either.
                Assert.Equal(0, helper.StoreTransaction(LockKeys.Record(1, Day.AddHours(9), true, 7), 0, Vendor, false));

                var id = helper.StoreTransaction(LockKeys.Record(1, Day.AddHours(9), true, 10), 0, Vendor, false);
                Assert.True(id > 0);
                // Storing an identical record again returns the existing row's id rather than
                // adding a row; with the last argument true, that row then reads NewRead 'R'.
                Assert.Equal(id, helper.StoreTransaction(LockKeys.Record(1, Day.AddHours(9), true, 10), 0, Vendor, true));
                Assert.Equal("R", db.Execute("SELECT NewRead FROM Transactions WHERE TransactionId = ?", id));

                // Outside the work order's period: the vendor stays, the activity does not.
                var late = new TransactionRepository().GetTransactionById(helper.StoreTransaction(LockKeys.Record(1, Day.AddHours(20), true, 10), 0, Vendor, false));
                Assert.Equal(1, late.Employee);
                Assert.Equal(0, late.Activity);
                // An Out record counts until the end of the work order's last day.
                var outLate = new TransactionRepository().GetTransactionById(helper.StoreTransaction(LockKeys.Record(1, Day.AddHours(21), false, 10), 0, Vendor, false));
                Assert.Equal(3, outLate.Activity);
            }
        }
    }
}
