/*
 * Drives the program's forms directly against a TestDatabase. Dialogs records the messages the
 * forms show and reaches their private members by name. The tests cover saving default hours and
 * the programming key, an activity edit showing up in the audit filter, and writing an audit
 * program to a key on the simulated reader. Results are read back through repositories, raw SQL or
 * the key's memory file.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Models.Door;
using Xunit;

namespace CydaNix.Tests
{
    public class ToolsTests
    {
        private const string Vendor = "00000012AB34CD0A";

        [Fact]
        public void ToolsSavesDefaultHoursAndRefusesAnEndBeforeTheStart()
        {
            using (new TestDatabase())
            using (var dialogs = new Dialogs())
            {
                var tools = new Tools();
                tools.Show();
                Dialogs.Find<ComboBox>(tools, "starts").SelectedIndex = 2;  // 08:00
                Dialogs.Find<ComboBox>(tools, "ends").SelectedIndex = 1;    // 07:00
                tools.Close();
                // DoEvents lets the close request run, so the refusal message is recorded before
                // the assertions.
                Application.DoEvents();
                Assert.Equal(new[] { Language.EndOrder }, dialogs.Shown);
                Assert.False(tools.IsDisposed);

                Dialogs.Find<ComboBox>(tools, "ends").SelectedIndex = 11;   // 17:00
                var button = new ProgrammingButton();
                // The button's reading worker is ended, so the test can set the key id itself.
                Dialogs.EndReading(button, "runworker", "backgroundWorker");
                Dialogs.Find<Label>(button, "newid").Text = "7700000012345604";
                // SaveChanges stores the id encrypted in Company.ProgKey, which reads back as 64
                // characters and decrypts to the same id.
                Dialogs.Call(button, "SaveChanges");
                button.Dispose();
                // Closing with valid hours saves them and sets Uploaded to 'F'.
                tools.Close();
                var company = new CompanyRepository().GetCompanyInformation();
                Assert.Equal("08:00", company.Starts);
                Assert.Equal("17:00", company.Ends);
                Assert.Equal('F', company.Uploaded);
                Assert.Equal(64, company.ProgKey.Length);
                Assert.Equal("7700000012345604", EncDec.Decrypt(company.ProgKey, EncDec.Password));
                // A new Tools form reads the saved start back and shows it in 12-hour form.
                using (var again = new Tools())
                    Assert.Equal("08:00 AM", Dialogs.Find<ComboBox>(again, "starts").Text);
            }
        }

        [Fact]
        public void EditedActivityShowsInTheAuditFilter()
        {
            using (var db = new TestDatabase())
            {
                // Every activity is marked uploaded first, so the 'F' afterwards shows that the
                // edit reset the flag.
                db.Execute("UPDATE Activities SET Uploaded = 'T'");
                using (var change = new ChangeActivities())
                    change.SaveDescription(7, "Vacancy check ");
                Assert.Equal("F", db.Execute("SELECT Uploaded FROM Activities WHERE ActivityId = 7"));
                using (var filter = new Transactions())
                    Assert.Contains("07 - Vacancy check", filter.activities.Items.Cast<GlobalHelper.CheckBoxItem>().Select(i => i.Text));
            }
        }

        private static ProgramForAudit AuditForm()
        {
            var form = new ProgramForAudit();
            // Ends the form's reading worker, puts an empty key carrying the facility's
            // programming key on the reader and fills in its address as the worker would.
            Dialogs.EndReading(form, "runworker", "backgroundWorker");
            LockKeys.Transactions(Vendor, LockKeys.ProgrammingKey);
            Assert.Equal(Vendor, iButton.GetAddress);
            Dialogs.Set(form, "address", Vendor);
            return form;
        }

        [Fact]
        public void KeyProgrammedForAuditHoldsTheUnitsAndTheAuditCommand()
        {
            using (var db = new TestDatabase())
            using (var dialogs = new Dialogs())
            {
                LockKeys.ClearReader();
                db.Execute("UPDATE Company SET ProgKey = ?", LockKeys.ProgKey);
                // Six units numbered 100 to 600.
                for (var door = 1; door <= 6; door++)
                    new DoorRepository().AddDoor(new Door { DoorNumber = door * 100, DoorName = "U" + door });
                var form = AuditForm();
                var units = Dialogs.Find<CheckedListBox>(form, "units");
                for (var i = 0; i < 6; i++) units.SetItemChecked(i, true);
                Assert.Equal(6, Dialogs.Call(form, "CheckedUnits"));
                // Checking all six undoes the sixth check and shows NoMore5.
                Assert.False(units.GetItemChecked(5));
                units.SetItemChecked(3, false);
                units.SetItemChecked(4, false);

                Dialogs.Call(form, "LoadIb");
                var memory = File.ReadAllBytes(Path.Combine(LockKeys.Folder, Vendor));
                // Three units remain checked, and their numbers 100, 200 and 300 fill bytes 0–5 of
                // the memory as 16-bit values, with their CRC in byte 6.
                Assert.Equal(new short[] { 100, 200, 300 }, Enumerable.Range(0, 3).Select(i => BitConverter.ToInt16(memory, i * 2)));
                Assert.Equal(GlobalHelper.GetCrc(memory, 0, 6), memory[6]);
                var status = LockKeys.ReadStatus(Vendor);
                // The status block's byte 0 holds 128 plus the unit count, 131 here, and byte 6
                // holds a CRC of bytes 0–5.
                Assert.Equal(128 + 3, status[0]);
                Assert.Equal(new byte[] { 0x56, 0x34, 0x12, 0x00 }, status.Skip(2).Take(4));
                Assert.Equal(GlobalHelper.GetCrc(status, 0, 6), status[6]);

                // With the programming key removed, LoadIb refuses with NoProg.
                db.Execute("UPDATE Company SET ProgKey = ''");
                Dialogs.Call(form, "LoadIb");
                Assert.Equal(new[] { Language.NoMore5, Language.AuditProgrammed, Language.NoProg }, dialogs.Shown);
                form.Dispose();
            }
        }
    }
}
