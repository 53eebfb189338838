/*
 * Keeps a vendor's work orders in the program table and writes them onto the vendor's key. The
 * constructor fills the vendor, activity and unit lists and starts a BackgroundWorker that reads
 * the address on the reader. ReaderCompleted handles each read on the UI thread and restarts the
 * worker until the form closes. Save, Delete and a vendor change alter or reload the listed
 * programs through ListPrograms. The first read of a new address ending in 0A runs ProgramKey,
 * which builds the pages from the vendor's unexpired programs, writes them, then records what was
 * written in the stored keys table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Models.IbuttonProgram;
using CydaNix.Models.StoredIbutton;
using CydaNix.Properties;
using CydaNix.Views.Interfaces;

namespace CydaNix.Views
{
    /// <summary>
    /// Programs vendors' keys with work orders: the operator saves programs (a vendor, an
    /// activity, up to 5 units, a start and an end), then touches the vendor's key to write the
    /// vendor's valid programs on it.
    /// Key layout: page 0 the units' door numbers, their CRC and junk; from page 1 8-byte records
    /// scrambled with iButton.tranOrder, each ending in its CRC: a header (customer number, number
    /// of programs), then for each program a start record (door, start, activity) and an end
    /// record (door, end); page 63 the status (number of units, record count 0, the programming
    /// key's four bytes, CRC) encrypted with the key's address. Locks add their records from page 10.
    /// </summary>
    public class ProgramKeys : Form
    {
        /// <summary>
        /// Records go on pages 1 to 9: nine 32-byte pages of four 8-byte records each, so 36
        /// records at most.
        /// </summary>
        private const int FirstRecordPage = 1;
        private const int LastRecordPage = 9;

        private readonly IProgressCallback _progressCallback;
        private readonly IIbuttonProgramRepository _programRepository = new IbuttonProgramRepository();
        private readonly IStoredIbuttonRepository _storedIbuttonRepository = new StoredIbuttonRepository();
        private readonly ICompanyRepository _companyRepository = new CompanyRepository();
        /// <summary>
        /// Doors are read once, when the form is built. The unit list and the door numbers written
        /// to keys both come from this snapshot.
        /// </summary>
        private readonly List<Models.Door.Door> _doors = new DoorRepository().GetAllDoors().ToList();

        // Mono's drop-down calendar draws no days at the default 8.25 pt font; it does at 8 pt.
        private static readonly Font CalendarDays = new Font(DefaultFont.FontFamily, 8f);

        private readonly ComboBox _vendor = new ComboBox { Left = 90, Top = 90, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ComboBox _activity = new ComboBox { Left = 90, Top = 120, Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly CheckedListBox _units = new CheckedListBox { Left = 90, Top = 150, Width = 220, Height = 100, CheckOnClick = true };
        private readonly DateTimePicker _starts = new DateTimePicker { Left = 90, Top = 258, Width = 220, Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy hh:mm tt", ShowCheckBox = true, CalendarFont = CalendarDays };
        private readonly DateTimePicker _ends = new DateTimePicker { Left = 90, Top = 288, Width = 220, Format = DateTimePickerFormat.Custom, CustomFormat = "MM/dd/yyyy hh:mm tt", ShowCheckBox = true, CalendarFont = CalendarDays };
        private readonly ListView _programs = new ListView { Left = 330, Top = 90, Width = 420, Height = 190, View = View.Details, FullRowSelect = true, HideSelection = false };
        private readonly Label _keyLabel = new Label { Left = 330, Top = 330, Width = 420, Text = Language.NotSelected };
        private readonly Label _status = new Label { Left = 330, Top = 355, Width = 420 };
        private readonly BackgroundWorker _reader = new BackgroundWorker();
        /// <summary>
        /// Turns false when the form starts closing, which stops ReaderCompleted from starting
        /// another read.
        /// </summary>
        private bool _runworker = true;
        /// <summary>
        /// Set by the worker thread and read in ReaderCompleted and EraseKey. Only a 16-character
        /// value is treated as a key on the reader.
        /// </summary>
        private string _address = "";
        /// <summary>
        /// Holds the address of the touch already handled; it is cleared when a read returns no
        /// 16-character address.
        /// </summary>
        private string _handledKey = "";

        public ProgramKeys(IProgressCallback progressCallback)
        {
            _progressCallback = progressCallback;
            Text = Resources.ProgramName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(770, 430);
            var save = new Button { Text = "Save", Left = 90, Top = 325, Width = 105, Height = 40, Image = Resources.program, TextImageRelation = TextImageRelation.ImageBeforeText };
            var delete = new Button { Text = "Delete", Left = 205, Top = 325, Width = 105, Height = 40, Image = Resources.kedit, TextImageRelation = TextImageRelation.ImageBeforeText };
            var erase = new Button { Text = "Erase iButton", Left = 90, Top = 375, Width = 220, Height = 40, Image = Resources.Erase, TextImageRelation = TextImageRelation.ImageBeforeText };
            var close = new Button { Text = "Close", Left = 650, Top = 385, Width = 100, DialogResult = DialogResult.Cancel };
            save.Click += (sender, e) => SavePrograms();
            delete.Click += (sender, e) => DeleteSelectedProgram();
            erase.Click += (sender, e) => EraseKey();
            _vendor.SelectedIndexChanged += (sender, e) => ListPrograms();
            _units.MouseUp += (sender, e) => CheckedUnits();
            _units.KeyUp += (sender, e) => CheckedUnits();
            _programs.Columns.Add(Language.Unit, 80);
            _programs.Columns.Add(Language.Activity, 120);
            _programs.Columns.Add(Language.Starts, 105);
            _programs.Columns.Add(Language.Ends, 105);
            Controls.AddRange(new Control[]
                {
                    new PictureBox { Left = 20, Top = 15, Width = 48, Height = 48, Image = Resources.KeyProg, SizeMode = PictureBoxSizeMode.StretchImage },
                    new PictureBox { Left = 700, Top = 15, Width = 48, Height = 48, Image = Resources.ProgramKey, SizeMode = PictureBoxSizeMode.StretchImage },
                    new Label { Left = 80, Top = 20, Width = 600, Height = 50, Text = "Save the vendor's programs, then touch the vendor's iButton to the reader to program it." },
                    new Label { Left = 10, Top = 93, Width = 80, Text = Language.User }, _vendor,
                    new Label { Left = 10, Top = 123, Width = 80, Text = Language.Activity }, _activity,
                    new Label { Left = 10, Top = 150, Width = 80, Text = Language.Unit }, _units,
                    new Label { Left = 10, Top = 261, Width = 80, Text = Language.Starts }, _starts,
                    new Label { Left = 10, Top = 291, Width = 80, Text = Language.Ends }, _ends,
                    _programs, new Label { Left = 330, Top = 285, Width = 420, Height = 40, Text = Language.ValidEnd },
                    _keyLabel, _status, save, delete, erase, close
                });
            CancelButton = close;

            _vendor.DataSource = new EmployeesRepository().GetEmployees(false)
                .Select(e => new GlobalHelper.ComboBoxItem(e.Name, e.EmployeeId.ToString(CultureInfo.InvariantCulture))).ToList();
            _activity.DataSource = new ActivityRepository().GetActivities().Where(a => a.ActivityId > 0)
                .Select(a => new GlobalHelper.ComboBoxItem(a.ActivityId.ToString().PadLeft(2, '0') + " - " + a.Description, a.ActivityId.ToString(CultureInfo.InvariantCulture))).ToList();
            // No activity is preselected, so SavePrograms makes the operator pick one. Activities
            // with an ActivityId of 0 or below are left out, and ActivityId 5 shows as "05 - "
            // followed by its description.
            _activity.SelectedIndex = -1;
            _units.DataSource = _doors.Select(d => new GlobalHelper.CheckBoxItem { Text = d.DoorName, Value = d.DoorNumber.ToString(CultureInfo.InvariantCulture) }).ToList();
            _units.DisplayMember = "Text";

            // New programs start tomorrow at the facility's default hours (Tools).
            var company = _companyRepository.GetCompanyInformation();
            var tomorrow = DateTime.Today.AddDays(1);
            // A company Starts value of "07:30" gives tomorrow at 07:30. A missing row or an
            // unparsable value falls back to 8:00 for the start and 17:00 for the end.
            _starts.Value = tomorrow.Add(Hour(company == null ? null : company.Starts, 8));
            _ends.Value = tomorrow.Add(Hour(company == null ? null : company.Ends, 17));

            FormClosing += (sender, e) => _runworker = false;
            // DoWork runs on a pool thread and only stores the address. Everything that touches
            // controls happens in ReaderCompleted, which BackgroundWorker raises through the
            // synchronization context that was current when RunWorkerAsync was called.
            _reader.DoWork += (sender, e) => _address = iButton.GetAddress;
            _reader.RunWorkerCompleted += ReaderCompleted;
            _reader.RunWorkerAsync();
            // Loaded: the progress window closes before this screen opens.
            if (_progressCallback != null) _progressCallback.End();
        }

        private static TimeSpan Hour(string time, int fallback)
        {
            TimeSpan value;
            // TryParse returns false on null, so a missing company row or an empty column gives
            // the fallback hours.
            return TimeSpan.TryParse(time, CultureInfo.InvariantCulture, out value) ? value : TimeSpan.FromHours(fallback);
        }

        private int SelectedVendor
        {
            // Returns 0 when no vendor is selected; otherwise returns the EmployeeId stored as the
            // item's value.
            get { return _vendor.SelectedItem == null ? 0 : Convert.ToInt32(((GlobalHelper.ComboBoxItem)_vendor.SelectedItem).Value, CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// Counts the checked units; a sixth is unchecked with NoMore5.
        /// </summary>
        private int CheckedUnits()
        {
            var checkedCount = _units.CheckedIndices.Count;
            // Only the sixth checked index is unchecked, and the count returned is the one from
            // before that, so a caller sees 6 and can refuse the save.
            if (checkedCount > 5)
            {
                _units.SetItemChecked(_units.CheckedIndices[5], false);
                MessageBox.Show(Language.NoMore5, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            return checkedCount;
        }

        /// <summary>
        /// Lists the vendor's programs; those that have ended are highlighted, as ValidEnd says.
        /// </summary>
        private void ListPrograms()
        {
            _programs.Items.Clear();
            // The list is rebuilt from the repository each time. Each item keeps its
            // ActivePrograms object in Tag for DeleteSelectedProgram.
            foreach (var program in _programRepository.GetListOfActiveProgramsForAUser(SelectedVendor))
            {
                var item = new ListViewItem(new[]
                    {
                        program.Location, program.Activity.ToString().PadLeft(2, '0') + " - " + program.Description,
                        program.Starts.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture),
                        program.Ends.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture)
                    }) { Tag = program };
                // Ended means Ends is before the current local time. Such programs stay listed,
                // but ProgramKey leaves them off the key.
                if (program.Ends < DateTime.Now) item.BackColor = Color.Yellow;
                _programs.Items.Add(item);
            }
        }

        /// <summary>
        /// Saves a program for each checked unit; the rules are checked first, each with its
        /// message. Returns false when nothing is saved.
        /// </summary>
        public bool SavePrograms()
        {
            // With no vendor there is nothing to save, and no message is shown.
            if (_vendor.SelectedItem == null) return false;
            if (_activity.SelectedItem == null)
            {
                MessageBox.Show(Language.SelectAct, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (!_starts.Checked)
            {
                MessageBox.Show(Language.SelectStart, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            if (!_ends.Checked)
            {
                MessageBox.Show(Language.SelectEnd, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            var units = CheckedUnits();
            if (units < 1)
            {
                MessageBox.Show(Language.AtLeast1, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Reached only when six units were checked. CheckedUnits has already unchecked the
            // sixth and shown NoMore5, so a second save runs with five.
            if (units > 5) return false;
            // Seconds are dropped from both times, so 08:00:37 is stored as 08:00:00.
            var starts = _starts.Value.AddSeconds(-_starts.Value.Second);
            var ends = _ends.Value.AddSeconds(-_ends.Value.Second);
            if (ends <= starts)
            {
                MessageBox.Show(Language.EndOrder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // One program is made per checked unit, all with the same vendor, activity and times.
            // It is added only when GetIbuttonProgramForAUnit returns null for it, so an existing
            // match is left as it is.
            foreach (GlobalHelper.CheckBoxItem unit in _units.CheckedItems)
            {
                var program = new IbuttonProgram
                    {
                        Employee = SelectedVendor,
                        Activity = Convert.ToInt32(((GlobalHelper.ComboBoxItem)_activity.SelectedItem).Value, CultureInfo.InvariantCulture),
                        Location = unit.Text,
                        Starts = starts,
                        Ends = ends,
                        Uploaded = 'F',
                        AddedBy = MainMenu.User
                    };
                if (_programRepository.GetIbuttonProgramForAUnit(program) == null)
                    _programRepository.AddNewProgramForIbuttons(program);
            }
            ListPrograms();
            return true;
        }

        private void DeleteSelectedProgram()
        {
            if (_programs.SelectedItems.Count < 1) return;
            // The Tag holds the listed ActivePrograms row. The program to delete is looked up
            // again by vendor, unit, activity and times, and is only marked as deleted.
            var listed = (ActivePrograms)_programs.SelectedItems[0].Tag;
            var program = _programRepository.GetIbuttonProgramForAUnit(new IbuttonProgram
                { Employee = SelectedVendor, Location = listed.Location, Activity = listed.Activity, Starts = listed.Starts, Ends = listed.Ends });
            if (program != null) _programRepository.MarkProgramAsDeleted(program.Id);
            ListPrograms();
        }

        private void EraseKey()
        {
            // Nothing is erased unless the last read gave a 16-character address ending in 0A, the
            // same test ReaderCompleted applies before programming.
            if (_address.Length != 16 || !_address.Substring(14, 2).Equals("0A")) return;
            if (!iButton.EraseIB())
                MessageBox.Show(Language.RemoveIb, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void ReaderCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A read that is not 16 characters long counts as no key on the reader.
            if (_address.Length == 16)
            {
                // Each touch is handled once; taking the key off the reader ends the touch.
                if (!_address.Equals(_handledKey))
                {
                    _handledKey = _address;
                    if (!_address.Substring(14, 2).Equals("0A"))
                        MessageBox.Show(Language.NotVK, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    else
                        ProgramKey(_address);
                }
                _keyLabel.Text = Language.Selected + ": " + _address;
            }
            else
            {
                _handledKey = "";
                _keyLabel.Text = Language.NotSelected;
            }
            _status.Text = _address;
            // The next read starts only from here, so reads never overlap, and none starts once
            // the form has begun closing.
            if (_runworker) _reader.RunWorkerAsync();
        }

        /// <summary>
        /// Reads the records on the vendor's key, then writes the vendor's valid programs on it
        /// and stores a StoredIbuttons row for each. Returns false when nothing is written.
        /// </summary>
        public bool ProgramKey(string address)
        {
            var company = _companyRepository.GetCompanyInformation();
            // ProgKey must be present and exactly 64 characters long before it is decrypted
            // further down.
            if (company == null || company.ProgKey == null || company.ProgKey.Length != 64)
            {
                MessageBox.Show(Language.NoProg, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Runs before any page is written, on the key as it was touched.
            new AuditsHelper(new IbuttonWrapper()).GetTransactions(address);

            // The programs come from the vendor selected on the form, not from the key touched.
            // Only programs whose end is still ahead are used. Units are the distinct Location
            // names among them, in the order first met.
            var programs = _programRepository.GetProgramsForAUser(SelectedVendor).Where(p => p.Ends > DateTime.Now).ToList();
            var units = programs.Select(p => p.Location).Distinct().ToList();
            if (programs.Count < 1)
            {
                MessageBox.Show(Language.AtLeast1, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Both the unit limit and the record room end in NoMore5. One header plus 2 records
            // per program must fit in 36, so 17 programs fit (35 records) and 18 do not (37).
            if (units.Count > 5 || 1 + programs.Count * 2 > (LastRecordPage - FirstRecordPage + 1) * 4)
            {
                MessageBox.Show(Language.NoMore5, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }
            // Maps a unit name to its door number through the door snapshot; First throws when no
            // door of that name is in it.
            Func<string, short> doorNumber = unit => (short)_doors.First(d => d.DoorName == unit).DoorNumber;

            var page0 = new byte[32];
            // Door numbers take 2 bytes each, in BitConverter's machine byte order. With 3 units,
            // bytes 0 to 5 hold them, byte 6 holds their CRC, and FillJunk fills from byte 7.
            for (var i = 0; i < units.Count; i++) BitConverter.GetBytes(doorNumber(units[i])).CopyTo(page0, i * 2);
            page0[units.Count * 2] = GlobalHelper.GetCrc(page0, 0, units.Count * 2);
            GlobalHelper.FillJunk(ref page0, units.Count * 2 + 1);

            var records = new List<byte[]>();
            var header = new byte[8];
            // Header layout: customer number in bytes 0 to 3, program count in byte 4, bytes 5 and
            // 6 left zero, and the CRC in byte 7, added below.
            BitConverter.GetBytes(company.CustomerNumber).CopyTo(header, 0);
            header[4] = (byte)programs.Count;
            records.Add(header);
            foreach (var program in programs)
            {
                var start = new byte[8];
                BitConverter.GetBytes(doorNumber(program.Location)).CopyTo(start, 0);
                // Start record layout: door in bytes 0 and 1, start as seconds from the Unix epoch
                // in bytes 2 to 5, activity in byte 6. The end record has the same layout with the
                // end time and byte 6 left zero.
                BitConverter.GetBytes(UnixTime(program.Starts)).CopyTo(start, 2);
                start[6] = (byte)program.Activity;
                records.Add(start);
                var end = new byte[8];
                BitConverter.GetBytes(doorNumber(program.Location)).CopyTo(end, 0);
                BitConverter.GetBytes(UnixTime(program.Ends)).CopyTo(end, 2);
                records.Add(end);
            }
            // Rounds up to whole 32-byte pages. For 2 programs there are 5 records, so (5 + 3) / 4
            // = 2 pages, or 64 bytes, with records in bytes 0 to 39 and junk after them.
            var recordPages = new byte[(records.Count + 3) / 4 * 32];
            for (var i = 0; i < records.Count; i++)
            {
                var record = records[i];
                // The CRC is taken over the plain 7 bytes before the record is scrambled, so it
                // only checks out after unscrambling.
                record[7] = GlobalHelper.GetCrc(record, 0, 7);
                GlobalHelper.Scramble(ref record, iButton.tranOrder, 0);
                record.CopyTo(recordPages, i * 8);
            }
            GlobalHelper.FillJunk(ref recordPages, records.Count * 8);

            int discarded;
            // The stored ProgKey is decrypted, then hex-decoded into the key's bytes.
            var key = GlobalHelper.HexEncoding.GetBytes(EncDec.Decrypt(company.ProgKey, EncDec.Password), out discarded);
            var status = new byte[32];
            status[0] = (byte)units.Count;
            // Status bytes 2 to 5 take the key's bytes from the second-to-last backwards:
            // status[2] = key[len - 2] and status[5] = key[len - 5]. Byte 1, the record count,
            // stays 0.
            for (var i = 0; i < 4; i++) status[i + 2] = key[key.Length - i - 2];
            status[6] = GlobalHelper.GetCrc(status, 0, 6);
            // The CRC covers the plain status bytes 0 to 5; only after that is the page encrypted
            // with the address of the key being written.
            GlobalHelper.EncryptStatus(ref status, address);

            // Page 0 is written first, then the record pages from page 1 in order, and the status
            // page 63 last. The loop stops at the first failed write, and page 63 is then not
            // written.
            var written = iButton.WritePage(0, page0, true);
            for (var page = 0; written && page < recordPages.Length / 32; page++)
                written = iButton.WritePage(FirstRecordPage + page, recordPages.Skip(page * 32).Take(32).ToArray(), true);
            if (!written || !iButton.WritePage(63, status, true))
            {
                MessageBox.Show(Language.RemoveIb, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return false;
            }

            // The key now carries exactly these programs.
            _storedIbuttonRepository.MarkIbuttonAsNotProgrammed(address);
            // Each written program gets a row tying it to this key's address, then is saved with
            // Loaded set to true.
            foreach (var program in programs)
            {
                _storedIbuttonRepository.AddIbutton(new StoredIbutton
                    {
                        IbuttonProgramId = program.Id, IbuttonId = address, Location = program.Location, Employee = program.Employee,
                        AddedBy = program.AddedBy, Activity = program.Activity, Uploaded = 'F', Starts = program.Starts, Ends = program.Ends
                    });
                program.Loaded = true;
                _programRepository.UpdateProgram(program);
            }
            ListPrograms();
            MessageBox.Show(Language.AuditProgrammed, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return true;
        }

        private static uint UnixTime(DateTime time)
        {
            // The DateTime's Kind is ignored, so a local time is counted as it stands; a time one
            // day after the epoch gives 86400.
            return (uint)(time - new DateTime(1970, 1, 1)).TotalSeconds;
        }
    }
}
