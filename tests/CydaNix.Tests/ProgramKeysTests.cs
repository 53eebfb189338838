/*
 * Checks the iButton programming screen from start to finish: validation before saving, pending
 * and active stored-key records, the bytes written to a key file, the audit read back from it,
 * erasing, and date updates in StoredIbuttonRepository under a day-first culture. Facility builds
 * a database with six doors, the programming key and the vendor user. Screen builds a ProgramKeys
 * form on that database with the user, activity and units chosen, so a test opens Facility before
 * Screen. Unscrambled reverses the scrambling of a record with iButton.tranOrder and checks the
 * record's CRC, so the tests can compare decoded fields rather than raw bytes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Models.Door;
using CydaNix.Models.StoredIbutton;
using CydaNix.Views;
using Xunit;

namespace CydaNix.Tests
{
    public class ProgramKeysTests
    {
        /// <summary>
        /// The vendor's key address; LockKeys names the key file in its folder after it.
        /// </summary>
        private const string Vendor = "0000003344AA550A";
        /// <summary>
        /// The asserts expect the saved programs to run on this day from 08:00 to 17:00.
        /// </summary>
        private static readonly DateTime Tomorrow = DateTime.Today.AddDays(1);

        /// <summary>
        /// A facility with six doors, the test programming key, customer number 4711 and the
        /// vendor Joe Smith (user 2).
        /// </summary>
        private static TestDatabase Facility()
        {
            var db = new TestDatabase();
            // The reader is emptied before the screen exists, so its first read finds no key from
            // an earlier test.
            LockKeys.ClearReader();
            // Doors 1 to 6 are named A-01 to A-06, the unit names the later asserts compare.
            for (var door = 1; door <= 6; door++)
                new DoorRepository().AddDoor(new Door { DoorNumber = door, DoorName = "A-0" + door });
            // Customer number 4711 is the value the key's header record must carry.
            db.Execute("UPDATE Company SET ProgKey = ?, CustomerNumber = 4711", LockKeys.ProgKey);
            db.Execute("INSERT INTO Employees (FirstName, LastName, Status) VALUES ('Joe', 'Smith', 10)");
            return db;
        }

        /// <summary>
        /// The screen for Joe Smith with activity 3 and the given units checked, after its first
        /// read of the empty reader.
        /// </summary>
        private static ProgramKeys Screen(params int[] units)
        {
            var screen = new ProgramKeys(null);
            // The form's first read of the empty reader is finished before any selection is made.
            Dialogs.EndReading(screen, "_runworker", "_reader");
            var combos = screen.Controls.OfType<ComboBox>().ToList();
            // Users are listed as "Last, First"; the index is found by name because the order
            // comes from the database.
            combos[0].SelectedIndex = combos[0].Items.Cast<GlobalHelper.ComboBoxItem>().ToList().FindIndex(i => i.Name == "Smith, Joe");
            // Index 2 of the activity list gives activity 3, the value later decoded from the key
            // and stored with the audit.
            combos[1].SelectedIndex = 2;
            var list = screen.Controls.OfType<CheckedListBox>().Single();
            // Units are list indexes, so 0 and 1 check A-01 and A-02.
            foreach (var unit in units) list.SetItemChecked(unit, true);
            return screen;
        }

        /// <summary>
        /// Records are 8 bytes each from offset 32, so record 2 spans bytes 48 to 55; the copy is
        /// unscrambled in place and its last byte must equal the CRC of the first seven.
        /// </summary>
        private static byte[] Unscrambled(byte[] memory, int record)
        {
            var bytes = new byte[8];
            Array.Copy(memory, 32 + record * 8, bytes, 0, 8);
            GlobalHelper.Unscramble(ref bytes, iButton.tranOrder, 0);
            Assert.Equal(GlobalHelper.GetCrc(bytes, 0, 7), bytes[7]);
            return bytes;
        }

        [Fact]
        public void SavedProgramsArePendingUntilTheKeyIsWrittenThenActive()
        {
            using (Facility())
            using (var dialogs = new Dialogs())
            using (var screen = Screen(0, 1))
            {
                var stored = new StoredIbuttonRepository();
                // Saving leaves the stored-key rows pending, since no key has been written yet.
                Assert.True(screen.SavePrograms());
                Assert.Equal(new[] { "A-01", "A-02" }, stored.GetPendingRecords().Select(r => r.Unit).OrderBy(u => u));

                // A blank 2048-byte key with the vendor's address is put on the reader.
                LockKeys.Write(Vendor, new byte[2048]);
                Assert.Equal(Vendor, iButton.GetAddress);
                // Writing the key moves both units from pending to active and links two programs
                // to user 2 and this key.
                Assert.True(screen.ProgramKey(Vendor));
                Assert.Empty(stored.GetPendingRecords());
                Assert.Equal(new[] { "A-01", "A-02" }, stored.GetActiveRecords().Select(r => r.Unit).OrderBy(u => u));
                Assert.Equal(2, new IbuttonProgramRepository().GetListOfProgramsForAnIbutton(2, Vendor).Count());

                // The key read back with the program's own code.
                var memory = File.ReadAllBytes(Path.Combine(LockKeys.Folder, Vendor));
                Assert.Equal(new short[] { 1, 2 }, new[] { BitConverter.ToInt16(memory, 0), BitConverter.ToInt16(memory, 2) });
                Assert.Equal(GlobalHelper.GetCrc(memory, 0, 4), memory[4]);
                // Record 0 is the header: the customer number as a 32-bit value, then the number
                // of units programmed, 2.
                var header = Unscrambled(memory, 0);
                Assert.Equal(4711, BitConverter.ToInt32(header, 0));
                Assert.Equal(2, header[4]);
                // Records 1 and 2 hold start and end: the door number in bytes 0 and 1, seconds
                // counted from 1970 in bytes 2 to 5, and the activity in byte 6.
                var start = Unscrambled(memory, 1);
                var end = Unscrambled(memory, 2);
                Assert.Equal(1, BitConverter.ToInt16(start, 0));
                Assert.Equal(Tomorrow.AddHours(8), new DateTime(1970, 1, 1).AddSeconds(BitConverter.ToUInt32(start, 2)));
                Assert.Equal(3, start[6]);
                Assert.Equal(Tomorrow.AddHours(17), new DateTime(1970, 1, 1).AddSeconds(BitConverter.ToUInt32(end, 2)));
                // The status page must carry a CRC of its first six bytes in byte 6.
                var status = LockKeys.ReadStatus(Vendor);
                Assert.Equal(new byte[] { 2, 0, 0x56, 0x34, 0x12, 0x00 }, status.Take(6));
                Assert.Equal(GlobalHelper.GetCrc(status, 0, 6), status[6]);
                Assert.Equal(new[] { Language.AuditProgrammed }, dialogs.Shown);

                // A lock's record on that key is the vendor's, with the program's activity.
                LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey, LockKeys.Record(2, Tomorrow.AddHours(9), true, 10));
                Assert.Equal(Vendor, iButton.GetAddress);
                // Exactly one transaction is imported, and the stored audit takes its name and
                // activity from the vendor's program.
                Assert.Equal(1, new AuditsHelper(new IbuttonWrapper()).GetTransactions(Vendor));
                var record = new TransactionRepository().GetAudits('F').Single();
                Assert.Equal("Smith", record.LastName);
                Assert.Equal(3, record.ActivityId);

                // Erasing the key ends its programs.
                LockKeys.Write(Vendor, new byte[2048]);
                Assert.Equal(Vendor, iButton.GetAddress);
                Assert.True(iButton.EraseIB());
                Assert.Empty(stored.GetActiveRecords());
            }
        }

        [Fact]
        public void StoredKeyUpdatesKeepTheirRowAndDatesWhateverTheCulture()
        {
            // The culture is saved so that the finally block restores it for later tests on this
            // thread.
            var culture = Thread.CurrentThread.CurrentCulture;
            using (var db = Facility())
            using (new Dialogs())
            try
            {
                // Day before month, as on a British machine.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
                var stored = new StoredIbuttonRepository();
                // Next year keeps every date in the future; day 5 of month 1 would read as day 1
                // of month 5 if day and month were swapped.
                var next = Tomorrow.Year + 1;
                var id = stored.AddIbutton(new StoredIbutton { IbuttonProgramId = 1, IbuttonId = Vendor, Location = "A-01", Employee = 2, AddedBy = 1, Activity = 3, Uploaded = 'F', Starts = Tomorrow.AddHours(8), Ends = Tomorrow.AddHours(17) });
                // An update carrying only Id and Ends changes the end of that row, read straight
                // back from the table.
                stored.Update(new StoredIbutton { Id = id, Ends = new DateTime(next, 1, 5, 17, 0, 0) });
                Assert.Equal(new DateTime(next, 1, 5, 17, 0, 0), db.Execute("SELECT Ends FROM StoredIbuttons WHERE ID = ?", id));
                // UpdateIbutton rewrites the same row and marks it uploaded; GetIbuttons still
                // returns only that Id, so no row was added.
                stored.UpdateIbutton(new StoredIbutton { Id = id, IbuttonProgramId = 1, IbuttonId = Vendor, Uploaded = 'T', Starts = new DateTime(next, 3, 1, 8, 0, 0), Ends = new DateTime(next, 3, 2, 17, 0, 0) });
                Assert.Equal(new DateTime(next, 3, 2, 17, 0, 0), db.Execute("SELECT Ends FROM StoredIbuttons WHERE ID = ?", id));
                Assert.Equal(id, stored.GetIbuttons(Vendor).Single().Id);

                // The id is formatted invariantly, so the en-GB culture has no effect on the
                // string.
                stored.MarkIbuttonAsDeleted(id.ToString(CultureInfo.InvariantCulture));
                Assert.Empty(stored.GetIbuttons(Vendor));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void ProgramRulesAndDeletedPrograms()
        {
            using (var db = Facility())
            using (var dialogs = new Dialogs())
            {
                using (var screen = Screen())
                {
                    // A bound list takes two clears to show no activity.
                    screen.Controls.OfType<ComboBox>().ToList()[1].SelectedIndex = -1;
                    screen.Controls.OfType<ComboBox>().ToList()[1].SelectedIndex = -1;
                    // With no activity selected, the save is refused with SelectAct.
                    Assert.False(screen.SavePrograms());
                    screen.Controls.OfType<ComboBox>().ToList()[1].SelectedIndex = 2;
                    // An activity but no checked unit is refused with AtLeast1.
                    Assert.False(screen.SavePrograms());
                }
                // All six units exceed the limit and are refused with NoMore5.
                using (var screen = Screen(0, 1, 2, 3, 4, 5))
                    Assert.False(screen.SavePrograms());
                using (var screen = Screen(0))
                {
                    var pickers = screen.Controls.OfType<DateTimePicker>().ToList();
                    // An end an hour before the start is refused with EndOrder; two hours after
                    // the start, the save succeeds.
                    pickers[1].Value = pickers[0].Value.AddHours(-1);
                    Assert.False(screen.SavePrograms());
                    pickers[1].Value = pickers[0].Value.AddHours(2);
                    Assert.True(screen.SavePrograms());
                    // A second save of the same program also succeeds, and the check below shows
                    // one program remains.
                    Assert.True(screen.SavePrograms());
                    // With an empty ProgKey, writing the key fails with NoProg.
                    db.Execute("UPDATE Company SET ProgKey = ''");
                    Assert.False(screen.ProgramKey(Vendor));
                }
                // Messages come one per refusal in the order the checks ran; the successful saves
                // add none.
                Assert.Equal(new[] { Language.SelectAct, Language.AtLeast1, Language.NoMore5, Language.EndOrder, Language.NoProg }, dialogs.Shown);

                // Saving twice keeps one program; deleting it takes it off the lists.
                var programs = new IbuttonProgramRepository();
                var program = programs.GetProgramsForAUser(2).Single();
                // The program is found again by its unit until it is marked deleted, after which
                // the lookup returns null.
                Assert.Equal(program.Id, programs.GetIbuttonProgramForAUnit(program).Id);
                programs.MarkProgramAsDeleted(program.Id);
                Assert.Empty(programs.GetListOfActiveProgramsForAUser(2));
                // Deleting the program also removes its pending stored key.
                Assert.Empty(new StoredIbuttonRepository().GetPendingRecords());
                Assert.Null(programs.GetIbuttonProgramForAUnit(program));
            }
        }
    }
}
