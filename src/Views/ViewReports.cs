/*
 * Shows one of four reports in a fixed dialog and sends the same report to a printer: active or
 * pending iButton program records, filtered audit transactions, or battery records. The
 * constructor renders the chosen report twice. A first pass into a panel-sized bitmap learns the
 * full height, and a second pass fills a bitmap that tall, which Inpanel_Paint draws at the scroll
 * offset. Each Generate method accepts either a Bitmap or PrintPageEventArgs, so screen and paper
 * share one layout. When printing, the shared _skipped counter carries how many rows earlier pages
 * used, and it is reset to 0 once a report finishes.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Models.IbuttonProgram;
using CydaNix.Models.Transaction;
using CydaNix.Properties;

namespace CydaNix.Views
{
    public partial class ViewReports : Form
    {
        /// <summary>
        /// The rendered report at full height, drawn by Inpanel_Paint. It stays null when no rows
        /// matched.
        /// </summary>
        private readonly Bitmap _reportBitmap;
        /// <summary>
        /// The report kind, compared against "ACTIVE", "PENDING", "TRANS" and "BATTERY". Any other
        /// value draws nothing and leaves _reportHeight at 0.
        /// </summary>
        private readonly string _report;
        /// <summary>
        /// A value of exactly 16 characters switches the audit report to GetAudits and skips the
        /// filter controls. The same test in View_Report_FormClosing triggers UpdateRecords.
        /// </summary>
        private readonly string _ibuttonId;
        /// <summary>
        /// Pixel height returned by the first drawing pass. A value of 0 means there is nothing to
        /// show, and Inpanel_Paint closes the dialog.
        /// </summary>
        private readonly int _reportHeight;
        /// <summary>
        /// Comma-separated unit list built at the end of GenerateAuditReport and shown in the
        /// constructor's warning. It is reset at the start of each audit pass.
        /// </summary>
        private string _lowbat = string.Empty;
        /// <summary>
        /// Collects units with a battery reading below 10. It is only added to, never cleared, so
        /// units found on the screen passes remain in it when printing.
        /// </summary>
        readonly List<string> _listOfLowBatteryUnits;
        /// <summary>
        /// Rows already printed on earlier pages. Only the print path increments it, and every
        /// Generate method sets it back to 0 when it finishes or finds no rows.
        /// </summary>
        private int _skipped;
        /// <summary>
        /// Chooses the 'R' or 'F' code passed to GetAudits and UpdateRecords.
        /// </summary>
        private readonly bool _retrievedAudits;

        public ITransactionRepository TransactionRepository { get; set; }

        public IStoredIbuttonRepository StoredIbuttonRepository { get; set; }

        /// <summary>
        /// Takes the repositories from the caller and does nothing else. No controls are built and
        /// no report is rendered, so only the public query methods rely on what is set here.
        /// </summary>
        public ViewReports(TransactionRepository transactionRepository, StoredIbuttonRepository storedIbuttonRepository)
        {
            TransactionRepository = transactionRepository;
            StoredIbuttonRepository = storedIbuttonRepository;
        }

        /// <summary>
        /// Builds the dialog for one report. Example: report "TRANS" with a 16-character address
        /// and retrieved set to true reads audits with code 'R' and may warn about low batteries.
        /// </summary>
        public ViewReports(string report, string ibuttonAddress, bool retrieved)
        {
            InitializeComponent();
            TransactionRepository = new TransactionRepository();
            StoredIbuttonRepository = new StoredIbuttonRepository();
            _listOfLowBatteryUnits = new List<string>();
            // The help provider's namespace points at the program folder's help file. The Help
            // button itself opens topics through BasHtmlHelp.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
            _report = report;
            _ibuttonId = ibuttonAddress;
            _retrievedAudits = retrieved;
            // Measuring canvas the size of Inpanel. Rows past its bottom are clipped, but the
            // returned height still counts every row.
            Bitmap wholeReportScreen = new Bitmap(Inpanel.Width, Inpanel.Height);
            try
            {
                // Measure first, then size Inpanel to that height and draw again into a bitmap of
                // the same size. Without the resize, the panel would show only its designer height
                // of 370 pixels.
                if (_report.Equals("ACTIVE") || _report.Equals("PENDING"))
                {
                    _reportHeight = GenerateReportOfIbuttonRecords(wholeReportScreen);
                    wholeReportScreen.Dispose();
                    // A height of 0 means no rows matched. _reportHeight stays 0 and _reportBitmap is
                    // never created, so Inpanel_Paint closes the dialog instead of drawing.
                    if (_reportHeight == 0)
                    {
                        string message = _report.Equals("ACTIVE") ? Resources.NoActive : Resources.NoPending;
                        MessageBox.Show(
                            (message), Resources.ProgramName,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    // Growing Inpanel inside the scrolling Outpanel is what gives the dialog a
                    // scroll range over the whole report.
                    Inpanel.Height = _reportHeight;
                    _reportBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    GenerateReportOfIbuttonRecords(_reportBitmap);
                }
                // The audit path repeats the two-pass pattern. The second GenerateAuditReport call
                // rebuilds _lowbat, which the warning below reads.
                if (_report.Equals("TRANS"))
                {
                    _reportHeight = GenerateAuditReport(wholeReportScreen);
                    wholeReportScreen.Dispose();
                    if (_reportHeight == 0)
                    {
                        MessageBox.Show(
                            Resources.NoAudits, Resources.ProgramName,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    Inpanel.Height = _reportHeight;
                    _reportBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    GenerateAuditReport(_reportBitmap);
                    // The low-battery warning appears only for audits read by address and only
                    // when at least one unit was collected. _lowbat is either empty or holds a
                    // unit string, so the test Length > 1 excludes a one-character list as well.
                    if (ibuttonAddress.Length == 16 && _lowbat.Length > 1)
                    {
                        MessageBox.Show(
                            (Resources.Replace1 + _lowbat + Resources.Replace2), Resources.ProgramName,
                            MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                    }

                }
                // Battery records come straight from the repository and use no filter controls.
                if (_report.Equals("BATTERY"))
                {
                    _reportHeight = GenerateBatteryReport(wholeReportScreen);
                    wholeReportScreen.Dispose();
                    if (_reportHeight == 0)
                    {
                        MessageBox.Show(
                            Resources.NoLow, Resources.ProgramName,
                            MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                    Inpanel.Height = _reportHeight;
                    _reportBitmap = new Bitmap(Inpanel.Width, Inpanel.Height);
                    GenerateBatteryReport(_reportBitmap);
                }
            }
            catch (Exception exp)
            {
                GlobalHelper.ErrorLog(exp.Message, exp.StackTrace);
                MessageBox.Show(
                    exp.Message, Resources.ProgramName,
                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            finally
            {
                // Also when the drawing throws or the report name matches none.
                wholeReportScreen.Dispose();
            }
        }

        /// <summary>
        /// Each click creates a new PrintDocument. Print raises PrintPage again for as long as the
        /// handler leaves HasMorePages true.
        /// </summary>
        private void Printbutton_Click(object sender, EventArgs e)
        {
            try
            {
                PrintDocument printDoc = new PrintDocument();
                printDoc.PrintPage += printDoc_PrintPage;
                printDialog.Document = printDoc;
                // Printing starts only if the dialog is confirmed. Cancelling leaves _skipped
                // untouched, at 0 after construction.
                if (printDialog.ShowDialog() == DialogResult.OK)
                {
                    printDoc.Print();
                }
            }
            catch (Exception exp)
            {
                GlobalHelper.ErrorLog(exp.Message, exp.StackTrace);
                MessageBox.Show(exp.Message, Resources.ProgramName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Called once per page. It hands the page graphics to the same Generate method used on
        /// screen, and that method decides whether another page follows.
        /// </summary>
        private void printDoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            try
            {
                // Mono's printer graphics place text in points whatever the page unit; drawing in
                // points scaled to hundredths of an inch keeps text and lines where they belong.
                if (Type.GetType("Mono.Runtime") != null)
                {
                    e.Graphics.PageUnit = GraphicsUnit.Point;
                    // The factor 0.72 converts hundredths of an inch to points. Example: a
                    // 100-unit margin becomes 72 points, which is one inch.
                    e.Graphics.ScaleTransform(0.72f, 0.72f);
                }
                // The checks are separate ifs, but each report name matches at most one of them.
                if (_report.Equals("ACTIVE") || _report.Equals("PENDING"))
                {
                    GenerateReportOfIbuttonRecords(e);
                }
                if (_report.Equals("TRANS"))
                {
                    GenerateAuditReport(e);
                }
                if (_report.Equals("BATTERY"))
                {
                    GenerateBatteryReport(e);
                }
            }
            catch (Exception exp)
            {
                GlobalHelper.ErrorLog(exp.Message, exp.StackTrace);
                MessageBox.Show(exp.Message, Resources.ProgramName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Builds the row list for the audit report. Filters within one category are combined with
        /// OR, and the categories are combined with each other using AND. An empty selection list
        /// or employeeId 0 means that category is not filtered.
        /// </summary>
        public List<TransactionRecords> GetTransactionRecords(string iButtonId,
            int employeeId,
            List<GlobalHelper.CheckBoxItem> selectedActivities,
            List<GlobalHelper.CheckBoxItem> selectedUnits, DateTime from, DateTime to,
            bool dateRangeSelected)
        {
            List<TransactionRecords> list;
            // A 16-character id takes audits straight from the repository by read code and ignores
            // every filter argument.
            if (iButtonId.Length == 16)
                list = TransactionRepository.GetAudits(_retrievedAudits ? 'R' : 'F');
            else
            {
                // The filters below run as LINQ over the full transaction list. Each ToList
                // reflects every filter applied so far, so list ends up with all of them combined.
                var transactions = TransactionRepository.GetAllTransactions().AsQueryable();
                list = transactions.ToList();

                if (employeeId > 0)
                {
                    transactions = transactions.Where(t => t.Employee == employeeId);
                    list = transactions.ToList();
                }

                // The bounds are inclusive at both ends. GenerateAuditReport pushes the upper
                // bound to the last tick of its day.
                if (dateRangeSelected)
                {
                    transactions = transactions.Where(t => t.Clock >= from && t.Clock <= to);
                    list = transactions.ToList();
                }

                if (selectedActivities.Count > 0)
                {
                    // Starting from an always-false predicate and ORing one clause per selection
                    // means a row passes if its ActivityId equals any selected value. Example:
                    // selections "3" and "7" keep activity 3 or activity 7.
                    var predicate = selectedActivities.Aggregate(PredicateBuilder.False<TransactionRecords>(), (current, selectedActivity) => current.Or(t => t.ActivityId == Convert.ToByte(selectedActivity.Value)));
                    transactions = transactions.Where(predicate);
                    list = transactions.ToList();

                }

                if (selectedUnits.Count > 0)
                {
                    // Unit filter built the same way, matching on each selected item's Text rather
                    // than its Value.
                    var predicate = selectedUnits.Aggregate(PredicateBuilder.False<TransactionRecords>(), (current, unit) => current.Or(t => t.Unit == unit.Text));
                    transactions = transactions.Where(predicate);
                    list = transactions.ToList();

                }
            }
            return list;
        }


        /// <summary>
        /// Draws the audit report onto a Bitmap or a printed page and returns the height used. It
        /// returns 0 when the target is of another type, when there are no rows, or when a printed
        /// page is full and more pages follow. On a bitmap the height is title + date line + header
        /// height × (rows + 2).
        /// </summary>
        private int GenerateAuditReport(object target)
        {
            _lowbat = string.Empty;
            string printedLowBattery = "";
            PrintPageEventArgs ev = null;
            Graphics g = null;
            int leftMargin = 0;
            int yPos = 0;
            int pageWidth = 0;
            int bottomMargin = 0;
            // On a bitmap, drawing starts at the top-left corner and spans the full bitmap width.
            // There is no bottom limit, so no paging happens.
            if (target is Bitmap)
            {
                var bitmap = target as Bitmap;
                g = Graphics.FromImage(bitmap);
                leftMargin = 0;
                yPos = 0;
                pageWidth = bitmap.Width;
            }

            // On paper, drawing stays inside MarginBounds, and the bottom margin ends the page.
            if (target is PrintPageEventArgs)
            {
                ev = (PrintPageEventArgs)(target);
                g = ev.Graphics;
                leftMargin = ev.MarginBounds.Left;
                yPos = ev.MarginBounds.Top;
                pageWidth = ev.MarginBounds.Width;
                bottomMargin = ev.MarginBounds.Bottom;
            }

            if (g == null)
            {
                _skipped = 0;
                return 0;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

            var selectedActivities = new List<GlobalHelper.CheckBoxItem>();
            var selectedUnits = new List<GlobalHelper.CheckBoxItem>();
            var employeeId = 0;
            DateTime from = new DateTime();
            DateTime to = new DateTime();
            var dateRange = false;
            // Filter values are read from the open Transactions window only when the report is not
            // an address read.
            if (_ibuttonId.Length != 16)
            {
                if (!Transactions.TransactionsInstance.allacts.Checked)
                {
                    selectedActivities.AddRange(Transactions.TransactionsInstance.activities.Items.Cast<object>().Where((t, i) => Transactions.TransactionsInstance.activities.GetItemChecked(i)).Cast<GlobalHelper.CheckBoxItem>());
                }
                if (!Transactions.TransactionsInstance.allunits.Checked)
                {
                    selectedUnits.AddRange(Transactions.TransactionsInstance.units.Items.Cast<object>().Where((t, i) => Transactions.TransactionsInstance.units.GetItemChecked(i)).Cast<GlobalHelper.CheckBoxItem>());
                }
                // Index 0 of the employee combo is treated as no filter.
                if (Transactions.TransactionsInstance.employee.SelectedIndex > 0)
                {
                    employeeId = Convert.ToInt32(((GlobalHelper.ComboBoxItem)Transactions.TransactionsInstance.employee.SelectedItem).Value, CultureInfo.InvariantCulture);
                }

                if (!Transactions.TransactionsInstance.alldates.Checked)
                {
                    dateRange = true;
                    from = Transactions.TransactionsInstance.from.Value;
                    // The end date is moved to the last tick of its day so that the whole day is
                    // included. Example: 03/05 becomes 03/05 23:59:59.9999999.
                    to = Transactions.TransactionsInstance.to.Value.Date.AddDays(1).AddTicks(-1);
                }
            }
            TransactionRepository = new TransactionRepository();
            var transactionRecords = GetTransactionRecords(_ibuttonId, employeeId, selectedActivities, selectedUnits, from, to, dateRange);

            // Each call sees at most 1500 rows after the ones already printed. The screen bitmap
            // therefore holds at most 1500, and each printed page takes its rows from the next
            // unskipped ones.
            var auditRecords = transactionRecords.Skip(_skipped).Take(1500);
            var transactionRecordsList = auditRecords as IList<TransactionRecords> ?? auditRecords.ToList();
            // No rows left: the method reports 0 and disposes only graphics it created itself.
            // Page graphics belong to the print system.
            if (!transactionRecordsList.Any())
            {
                _skipped = 0;
                if (target is Bitmap) g.Dispose();
                return 0;
            }
            int iLinePos = yPos;

            var format = new StringFormat();
            var brush = new SolidBrush(Color.Black);
            string line;
            Font printFont;

            // The title and date are drawn only when no rows have been printed yet, so
            // continuation pages start directly with the column header.
            if (_skipped == 0)
            {
                line = Resources.AuditReport;
                printFont = new Font("Arial", 20, FontStyle.Bold);
                format.Alignment = StringAlignment.Center;
                var titleSize = g.MeasureString("X", printFont, 1, format);
                // The height of an "X" in this font is used as the line height for the title.
                int fontSize = (int)titleSize.Height;

                Rectangle recRect = new Rectangle(leftMargin, yPos, pageWidth, fontSize);
                g.DrawString(line, printFont, brush, recRect, format);
                recRect.Offset(0, fontSize);

                line = DateTime.Now.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                printFont = new Font("Arial", 14, FontStyle.Regular);
                titleSize = g.MeasureString("X", printFont, 1, format);
                fontSize = (int)titleSize.Height;

                recRect.Height = fontSize;

                g.DrawString(line, printFont, brush, recRect, format);
                iLinePos = recRect.Y + fontSize;
            }

            // Column widths come from sample strings in the row font. The In/Out and Battery
            // widths come from their bold headers.
            printFont = new Font("Arial", 10, FontStyle.Regular);
            int nameWidth, unitWidth, activityWidth, dateWidth, timeWidth;
            MeasureDisplayStringWidth(g, " Property Manager ", printFont, out nameWidth);
            MeasureDisplayStringWidth(g, "12345678901234 ", printFont, out unitWidth);
            MeasureDisplayStringWidth(g, "00 - Abcdefghijklmn ", printFont, out activityWidth);
            MeasureDisplayStringWidth(g, "00/00/00 ", printFont, out dateWidth);
            MeasureDisplayStringWidth(g, "00:00:00 AM ", printFont, out timeWidth);

            printFont = new Font("Arial", 10, FontStyle.Bold);

            int inOutWidth, batteryWidth;
            MeasureDisplayStringWidth(g, Resources.InOut + " ", printFont, out inOutWidth);
            MeasureDisplayStringWidth(g, Resources.Battery + " ", printFont, out batteryWidth);
            var rowSize = g.MeasureString("X", printFont, 1, format);
            int height = (int)rowSize.Height;

            // Adds one blank line between the title block and the column header.
            iLinePos = iLinePos + height;

            format.Alignment = StringAlignment.Center;

            // The columns are centred on the page. Example: a page width of 762 and column widths
            // adding up to 700 give columnLeft = 31 + leftMargin. A total wider than the page is
            // clamped to 0 so the first column does not start off the left edge.
            int columnLeft = (pageWidth - nameWidth - unitWidth - activityWidth - dateWidth - timeWidth - inOutWidth - batteryWidth - nameWidth) / 2 + leftMargin;
            columnLeft = columnLeft < 0 ? 0 : columnLeft;
            var userRect = new Rectangle(columnLeft, iLinePos, nameWidth, height);
            var header = Resources.User;
            g.DrawString(header, printFont, brush, userRect, format);

            format.Alignment = StringAlignment.Center;

            columnLeft = columnLeft + nameWidth;
            var unitRect = new Rectangle(columnLeft, iLinePos, unitWidth, height);
            header = Resources.Unit;
            g.DrawString(header, printFont, brush, unitRect, format);

            columnLeft = columnLeft + unitWidth;
            var activityRect = new Rectangle(columnLeft, iLinePos, activityWidth, height);
            header = Resources.Activity;
            g.DrawString(header, printFont, brush, activityRect, format);

            columnLeft = columnLeft + activityWidth;
            var dateRect = new Rectangle(columnLeft, iLinePos, dateWidth, height);
            header = Resources.Date;
            g.DrawString(header, printFont, brush, dateRect, format);

            columnLeft = columnLeft + dateWidth;
            var timeRect = new Rectangle(columnLeft, iLinePos, timeWidth, height);
            header = Resources.Time;
            g.DrawString(header, printFont, brush, timeRect, format);

            columnLeft = columnLeft + timeWidth;
            var inOutRect = new Rectangle(columnLeft, iLinePos, inOutWidth, height);
            header = Resources.InOut;
            g.DrawString(header, printFont, brush, inOutRect, format);

            columnLeft = columnLeft + inOutWidth;
            var batteryRect = new Rectangle(columnLeft, iLinePos, batteryWidth, height);
            header = Resources.Battery;
            g.DrawString(header, printFont, brush, batteryRect, format);

            columnLeft = columnLeft + batteryWidth;
            var byRect = new Rectangle(columnLeft, iLinePos, nameWidth, height);
            header = Resources.Authorized;
            g.DrawString(header, printFont, brush, byRect, format);

            int newYPos = iLinePos + height;
            // Each row is drawn across the column rectangles, whose Left stays fixed while
            // Location moves down by one line height.
            foreach (var record in transactionRecordsList)
            {
                if (target is PrintPageEventArgs)
                {
                    // A row is skipped only once it would start below the bottom margin. Returning
                    // 0 with HasMorePages set makes the next PrintPage call resume at _skipped.
                    if (newYPos > bottomMargin)
                    {
                        ev.HasMorePages = true;
                        return 0;
                    }
                    // Counted only when printing, so the bitmap passes always draw from the first
                    // row.
                    _skipped++;
                }
                brush.Color = Color.Black;
                printFont = new Font("Arial", 10, FontStyle.Regular);
                format.Alignment = StringAlignment.Near;
                userRect.Location = new Point(userRect.Left, newYPos);
                // With both names empty the row shows Unknown. With only the first name empty it
                // shows the last name. Otherwise it shows "First Last".
                if (string.IsNullOrEmpty(record.FirstName) && string.IsNullOrEmpty(record.LastName))
                    line = Resources.Unknown;
                else
                    line = record.FirstName.Length < 1 ? record.LastName : record.FirstName + " " + record.LastName;
                g.DrawString(line, printFont, brush, userRect, format);
                unitRect.Location = new Point(unitRect.Left, newYPos);
                line = record.Unit;
                g.DrawString(line, printFont, brush, unitRect, format);
                activityRect.Location = new Point(activityRect.Left, newYPos);
                // The activity number is padded to two digits. Example: 7 with "Door" gives "07 -
                // Door".
                line = record.ActivityId.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0') + " - " + record.Activity;
                g.DrawString(line, printFont, brush, activityRect, format);
                format.Alignment = StringAlignment.Center;
                dateRect.Location = new Point(dateRect.Left, newYPos);
                line = record.Clock.ToString("MM/dd/yy", CultureInfo.InvariantCulture);
                g.DrawString(line, printFont, brush, dateRect, format);
                timeRect.Location = new Point(timeRect.Left, newYPos);
                line = record.Clock.ToString("hh:mm:ss tt", CultureInfo.InvariantCulture);
                g.DrawString(line, printFont, brush, timeRect, format);
                inOutRect.Location = new Point(inOutRect.Left, newYPos);
                line = record.Out ? Resources.Out : Resources.In;
                g.DrawString(line, printFont, brush, inOutRect, format);
                batteryRect.Location = new Point(batteryRect.Left, newYPos);
                // A unit is collected when its reading is below 10 and no earlier row in this call
                // already showed that unit as Normal. Exists keeps each unit in the list once.
                if (record.Battery < 10 && !printedLowBattery.Contains("|" + record.Unit + "|"))
                {
                    if (!_listOfLowBatteryUnits.Exists(lowBatteryUnit => lowBatteryUnit.Equals(record.Unit)))
                        _listOfLowBatteryUnits.Add(record.Unit);
                }
                if (record.Battery > 5)
                {
                    line = Resources.Low;
                    brush.Color = Color.Red;
                    printFont = new Font(printFont.FontFamily, printFont.Size, FontStyle.Regular);
                }
                else
                {
                    line = Resources.Critical;
                    brush.Color = Color.Red;
                    printFont = new Font(printFont.FontFamily, printFont.Size, FontStyle.Bold);
                }
                if (record.Battery > 8)
                {
                    printedLowBattery = printedLowBattery + "|" + record.Unit + "|";
                    line = Resources.Normal;
                    brush.Color = Color.Black;
                }
                g.DrawString(line, printFont, brush, batteryRect, format);
                brush.Color = Color.Black;
                // Colour and weight are reset after the battery cell so the Authorized column is
                // drawn plain.
                printFont = new Font(printFont.FontFamily, printFont.Size, FontStyle.Regular);
                byRect.Location = new Point(byRect.Left, newYPos);
                // A row with no adding user shows "-".
                if (string.IsNullOrEmpty(record.AddedByFirstName) && string.IsNullOrEmpty(record.AddedByLastName))
                    line = "-";
                else
                    line = record.AddedByFirstName.Length < 1 ? record.AddedByLastName : record.AddedByFirstName + " " + record.AddedByLastName;
                g.DrawString(line, printFont, brush, byRect, format);
                iLinePos += height;
                newYPos += height;
            }
            // Joins the collected units with ", ". Example: "101" and "205" give "101, 205".
            if (_listOfLowBatteryUnits.Count > 0)
            {
                foreach (var str in _listOfLowBatteryUnits.Distinct())
                {
                    if (_lowbat.Length > 0)
                    {
                        _lowbat = _lowbat + ", " + str;
                    }
                    else
                        _lowbat += str;
                }
            }
            // Reaching here means every remaining row fit, so printing stops and the counter is
            // reset for the next print job.
            if (target is PrintPageEventArgs)
                ev.HasMorePages = false;
            _skipped = 0;
            if (target is Bitmap) g.Dispose();
            // The extra height leaves room for one more line below the last row.
            return iLinePos + height;
        }

        /// <summary>
        /// Returns the repository's battery rows unchanged. Paging is applied by
        /// GenerateBatteryReport.
        /// </summary>
        public List<TransactionRecords> GetBatteryRecords()
        {
            return TransactionRepository.GetBatteryRecords();
        }

        /// <summary>
        /// Returns active or pending records after skipping the rows already printed, with repeats
        /// removed by Distinct. Any other report type gives an empty sequence.
        /// </summary>
        public IEnumerable<IbuttonProgramRecords> GetIbuttonRecords(string reportType)
        {
            IEnumerable<IbuttonProgramRecords> records = new List<IbuttonProgramRecords>();
            if (reportType.Equals("ACTIVE"))
                records = StoredIbuttonRepository.GetActiveRecords().Skip(_skipped).Distinct();
            else if (reportType.Equals("PENDING"))
                records = StoredIbuttonRepository.GetPendingRecords().Skip(_skipped).Distinct();
            return records;
        }

        /// <summary>
        /// Battery report with the same target handling, title, paging and return rules as
        /// GenerateAuditReport. It has no 1500-row cap and no filters.
        /// </summary>
        private int GenerateBatteryReport(object target)
        {
            Graphics g = null;
            PrintPageEventArgs ev = null;
            int leftMargin = 0;
            int yPos = 0;
            int pageWidth = 0;
            int bottomMargin = 0;
            if (target is Bitmap)
            {
                var bitmap = target as Bitmap;
                g = Graphics.FromImage(bitmap);
                leftMargin = 0;
                yPos = 0;
                pageWidth = bitmap.Width;
            }

            if (target is PrintPageEventArgs)
            {
                ev = (PrintPageEventArgs)target;
                g = ev.Graphics;
                leftMargin = ev.MarginBounds.Left;
                yPos = ev.MarginBounds.Top;
                pageWidth = ev.MarginBounds.Width;
                bottomMargin = ev.MarginBounds.Bottom;
            }

            if (g == null)
            {
                _skipped = 0;
                return 0;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            // All rows after the skipped ones are taken, with no upper limit.
            var auditRecords = GetBatteryRecords().Skip(_skipped);
            var transactionRecordsList = auditRecords as TransactionRecords[] ?? auditRecords.ToArray();
            if (!transactionRecordsList.Any())
            {
                _skipped = 0;
                if (target is Bitmap) g.Dispose();
                return 0;
            }
            int iLinePos = yPos;

            var format = new StringFormat();
            var brush = new SolidBrush(Color.Black);
            Font printFont;

            // Title and date only on the first page or on a bitmap pass.
            if (_skipped == 0)
            {
                string line = Resources.LowBat;
                printFont = new Font("Arial", 20, FontStyle.Bold);
                format.Alignment = StringAlignment.Center;
                var titleSize = g.MeasureString("X", printFont, 1, format);
                int fontSize = (int)titleSize.Height;

                Rectangle recRect = new Rectangle(leftMargin, yPos, pageWidth, fontSize);
                g.DrawString(line, printFont, brush, recRect, format);
                recRect.Offset(0, fontSize);

                line = DateTime.Now.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                printFont = new Font("Arial", 14, FontStyle.Regular);
                titleSize = g.MeasureString("X", printFont, 1, format);
                fontSize = (int)titleSize.Height;

                recRect.Height = fontSize;

                g.DrawString(line, printFont, brush, recRect, format);
                iLinePos = recRect.Y + fontSize;
            }

            printFont = new Font("Arial", 10, FontStyle.Regular);
            int unitWidth, detectedByWidth, timeDetectedWidth;
            // Sample strings size the unit, detected-by and time columns. The status column is
            // sized from the bold Critical label.
            MeasureDisplayStringWidth(g, "12345678901234567890 ", printFont, out unitWidth);
            MeasureDisplayStringWidth(g, " Abcdefgh Ijklmnopqrst ", printFont, out detectedByWidth);
            MeasureDisplayStringWidth(g, "00/00/00 00:00:00 AM ", printFont, out timeDetectedWidth);

            printFont = new Font("Arial", 10, FontStyle.Bold);

            int statusWidth;
            MeasureDisplayStringWidth(g, Resources.Critical + " ", printFont, out statusWidth);

            printFont = new Font("Arial", 10, FontStyle.Bold);
            var rowSize = g.MeasureString("X", printFont, 1, format);
            int height = (int)rowSize.Height;

            iLinePos = iLinePos + height;

            format.Alignment = StringAlignment.Near;

            // Columns are centred on the page. Unlike the other two reports, this result is not
            // clamped at 0.
            int columnLeft = (pageWidth - unitWidth - statusWidth - timeDetectedWidth - detectedByWidth) / 2 + leftMargin;
            var unitRect = new Rectangle(columnLeft, iLinePos, unitWidth, height);
            var header = Resources.Unit;
            g.DrawString(header, printFont, brush, unitRect, format);

            format.Alignment = StringAlignment.Center;

            columnLeft = columnLeft + unitWidth;
            var statusRect = new Rectangle(columnLeft, iLinePos, statusWidth, height);
            header = Resources.Status;
            g.DrawString(header, printFont, brush, statusRect, format);

            format.Alignment = StringAlignment.Center;

            columnLeft = columnLeft + statusWidth;
            var timeDetectedRect = new Rectangle(columnLeft, iLinePos, timeDetectedWidth, height);
            header = Resources.TimeDetected;
            g.DrawString(header, printFont, brush, timeDetectedRect, format);

            // The detected-by column starts 20 pixels past the time column.
            columnLeft = columnLeft + timeDetectedWidth + 20;
            format.Alignment = StringAlignment.Near;
            var detectedRect = new Rectangle(columnLeft, iLinePos, detectedByWidth, height);
            header = Resources.DetectedBy;
            g.DrawString(header, printFont, brush, detectedRect, format);

            int newYPos = iLinePos + height;
            printFont = new Font("Arial", 10, FontStyle.Regular);
            // Rows are drawn in the regular font and in black, because this report does not colour
            // the status.
            foreach (var record in transactionRecordsList)
            {
                if (target is PrintPageEventArgs)
                {
                    if (newYPos > bottomMargin)
                    {
                        ev.HasMorePages = true;
                        return 0;
                    }
                    _skipped++;
                }
                format.Alignment = StringAlignment.Near;
                unitRect.Location = new Point(unitRect.Left, newYPos);
                header = record.Unit;
                g.DrawString(header, printFont, brush, unitRect, format);
                format.Alignment = StringAlignment.Center;
                statusRect.Location = new Point(statusRect.Left, newYPos);
                // Same bands as the audit report: above 8 is Normal, 6 to 8 is Low, and otherwise
                // Critical.
                header = record.Battery > 5 ? Resources.Low : Resources.Critical;
                header = record.Battery > 8 ? Resources.Normal : header;
                g.DrawString(header, printFont, brush, statusRect, format);
                format.Alignment = StringAlignment.Center;
                timeDetectedRect.Location = new Point(timeDetectedRect.Left, newYPos);
                header = record.Clock.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                g.DrawString(header, printFont, brush, timeDetectedRect, format);
                format.Alignment = StringAlignment.Near;
                detectedRect.Location = new Point(detectedRect.Left, newYPos);
                var last = record.FirstName.Length < 1 ? record.LastName : record.FirstName + " " + record.LastName;
                header = last;
                g.DrawString(header, printFont, brush, detectedRect, format);
                iLinePos += height;
                newYPos += height;
            }

            if (target is PrintPageEventArgs)
                ev.HasMorePages = false;
            _skipped = 0;
            if (target is Bitmap) g.Dispose();
            return iLinePos + height;
        }

        /// <summary>
        /// Draws the active or pending iButton program report onto a Bitmap or a printed page. It
        /// follows the same target, title, paging and return rules as GenerateAuditReport and
        /// returns 0 for no rows or a full page.
        /// </summary>
        private int GenerateReportOfIbuttonRecords(object target)
        {
            Graphics g = null;
            PrintPageEventArgs ev = null;
            int leftMargin = 0;
            int yPos = 0;
            int pageWidth = 0;
            int bottomMargin = 0;
            if (target is Bitmap)
            {
                var bitmap = target as Bitmap;
                g = Graphics.FromImage(bitmap);
                leftMargin = 0;
                yPos = 0;
                pageWidth = bitmap.Width;
            }

            if (target is PrintPageEventArgs)
            {
                ev = (PrintPageEventArgs)target;
                g = ev.Graphics;
                leftMargin = ev.MarginBounds.Left;
                yPos = ev.MarginBounds.Top;
                pageWidth = ev.MarginBounds.Width;
                bottomMargin = ev.MarginBounds.Bottom;
            }

            if (g == null)
            {
                _skipped = 0;
                return 0;
            }
            g.SmoothingMode = SmoothingMode.AntiAlias;
            g.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;
            // Rows come from GetIbuttonRecords, which already skips the rows printed on earlier
            // pages.
            var auditRecords = GetIbuttonRecords(_report);
            var ibuttonProgramRecordsList = auditRecords as IbuttonProgramRecords[] ?? auditRecords.ToArray();
            if (ibuttonProgramRecordsList.ToList().Count < 1)
            {
                _skipped = 0;
                if (target is Bitmap) g.Dispose();
                return 0;
            }
            int iLinePos = yPos;

            var format = new StringFormat();
            var brush = new SolidBrush(Color.Black);
            Font printFont;

            if (_skipped == 0)
            {
                // The title depends on the report kind, and any value other than PENDING gets the
                // active title.
                string line = _report.Equals("PENDING") ? Resources.PendingReport : Resources.ActiveReport;
                printFont = new Font("Arial", 20, FontStyle.Bold);
                format.Alignment = StringAlignment.Center;
                var titleSize = g.MeasureString("X", printFont, 1, format);
                int fontSize = (int)titleSize.Height;

                Rectangle recRect = new Rectangle(leftMargin, yPos, pageWidth, fontSize);
                g.DrawString(line, printFont, brush, recRect, format);
                recRect.Offset(0, fontSize);

                line = DateTime.Now.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                printFont = new Font("Arial", 14, FontStyle.Regular);
                titleSize = g.MeasureString("X", printFont, 1, format);
                fontSize = (int)titleSize.Height;

                recRect.Height = fontSize;

                g.DrawString(line, printFont, brush, recRect, format);
                iLinePos = recRect.Y + fontSize;
            }

            printFont = new Font("Arial", 10, FontStyle.Regular);
            int nameWidth, unitWidth, activityWidth, timeWidth;
            MeasureDisplayStringWidth(g, " Property Manager ", printFont, out nameWidth);
            MeasureDisplayStringWidth(g, "123456789012 ", printFont, out unitWidth);
            MeasureDisplayStringWidth(g, "00 - Abcdefghijklmn ", printFont, out activityWidth);
            // One width serves both the Starts and Ends columns.
            MeasureDisplayStringWidth(g, "10/00/10 00:00:00 AM", printFont, out timeWidth);

            printFont = new Font("Arial", 10, FontStyle.Bold);

            var rowSize = g.MeasureString("X", printFont, 1, format);
            int height = (int)rowSize.Height;

            iLinePos = iLinePos + height;

            format.Alignment = StringAlignment.Center;

            // The width of each column is subtracted once to centre the table, and the result is
            // clamped at 0 so a table wider than the page starts at the left edge.
            int columnLeft = (pageWidth - nameWidth - unitWidth - activityWidth - timeWidth - timeWidth - nameWidth) / 2 + leftMargin;
            columnLeft = columnLeft < 0 ? 0 : columnLeft;
            var userRect = new Rectangle(columnLeft, iLinePos, nameWidth, height);
            var header = Resources.User;
            g.DrawString(header, printFont, brush, userRect, format);

            format.Alignment = StringAlignment.Center;

            columnLeft = columnLeft + nameWidth;
            var unitRect = new Rectangle(columnLeft, iLinePos, unitWidth, height);
            header = Resources.Unit;
            g.DrawString(header, printFont, brush, unitRect, format);

            columnLeft = columnLeft + unitWidth;
            var activityRect = new Rectangle(columnLeft, iLinePos, activityWidth, height);
            header = Resources.Activity;
            g.DrawString(header, printFont, brush, activityRect, format);

            columnLeft = columnLeft + activityWidth;
            // Starts is moved 10 pixels left of its column. Both time columns use timeWidth, which
            // is why it is subtracted twice when centring.
            var startsRect = new Rectangle(columnLeft - 10, iLinePos, timeWidth, height);
            header = Resources.Starts;
            g.DrawString(header, printFont, brush, startsRect, format);

            columnLeft = columnLeft + timeWidth;
            var endsRect = new Rectangle(columnLeft, iLinePos, timeWidth, height);
            header = Resources.Ends;
            g.DrawString(header, printFont, brush, endsRect, format);

            columnLeft = columnLeft + timeWidth;
            var addedByRect = new Rectangle(columnLeft, iLinePos, nameWidth, height);
            header = Resources.Authorized;
            g.DrawString(header, printFont, brush, addedByRect, format);

            int newYPos = iLinePos + height;
            printFont = new Font("Arial", 10, FontStyle.Regular);
            // Added-by names are drawn 13 pixels to the right of their header's column start.
            int left = addedByRect.Left + 13;

            foreach (var ibuttonRecord in ibuttonProgramRecordsList)
            {
                if (target is PrintPageEventArgs)
                {
                    if (newYPos > bottomMargin)
                    {
                        ev.HasMorePages = true;
                        return 0;
                    }
                    _skipped++;
                }
                DateTime endTime;
                DateTime startTime;
                // Pending rows show the program's start and end times, while active rows show the
                // iButton's own times.
                if (_report.Equals("PENDING"))
                {
                    endTime = ibuttonRecord.IbuttonProgramEndTime;
                    startTime = ibuttonRecord.IbuttonProgramStartTime;
                }
                else
                {
                    endTime = ibuttonRecord.IbuttonEndTime;
                    startTime = ibuttonRecord.IbuttonStartTime;
                }

                format.Alignment = StringAlignment.Near;
                userRect.Location = new Point(userRect.Left, newYPos);
                var last = ibuttonRecord.FirstName.Length < 1 ? ibuttonRecord.LastName : ibuttonRecord.FirstName + " " + ibuttonRecord.LastName;
                header = last;
                g.DrawString(header, printFont, brush, userRect, format);
                unitRect.Location = new Point(unitRect.Left, newYPos);
                header = ibuttonRecord.Unit;
                g.DrawString(header, printFont, brush, unitRect, format);
                activityRect.Location = new Point(activityRect.Left, newYPos);
                header = ibuttonRecord.ActivityId.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0') + " - " + ibuttonRecord.ActivityDescription;
                g.DrawString(header, printFont, brush, activityRect, format);
                format.Alignment = StringAlignment.Center;
                startsRect.Location = new Point(startsRect.Left, newYPos);
                header = startTime.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                g.DrawString(header, printFont, brush, startsRect, format);

                endsRect.Location = new Point(endsRect.Left, newYPos);
                header = endTime.ToString("MM/dd/yy hh:mm tt", CultureInfo.InvariantCulture);
                g.DrawString(header, printFont, brush, endsRect, format);
                format.Alignment = StringAlignment.Near;
                addedByRect.Location = new Point(left, newYPos);
                last = ibuttonRecord.AddedByFirstName.Length < 1 ? ibuttonRecord.AddedByLastName : ibuttonRecord.AddedByFirstName + " " + ibuttonRecord.AddedByLastName;
                header = last;
                g.DrawString(header, printFont, brush, addedByRect, format);
                iLinePos += height;
                newYPos += height;
            }

            if (target is PrintPageEventArgs)
                ev.HasMorePages = false;
            _skipped = 0;
            if (target is Bitmap) g.Dispose();
            return iLinePos + height;
        }

        /// <summary>
        /// Paints the prepared report, or closes the dialog when there is nothing to show.
        /// </summary>
        private void Inpanel_Paint(object sender, PaintEventArgs e)
        {
            // _reportHeight is 0 when no rows matched, when the report name matched none, or when
            // the first drawing pass threw. In those cases the first paint closes the form.
            if (_reportHeight == 0)
            {
                Close();
                return;
            }
            // AutoScrollPosition is zero or negative, so offsetting by it shifts the image up and
            // left by the amount scrolled.
            e.Graphics.DrawImage(_reportBitmap, new Point(Inpanel.AutoScrollPosition.X, Inpanel.AutoScrollPosition.Y));
        }

        /// <summary>
        /// Maps the report kind to a help topic. Unknown kinds fall back to the audit topic.
        /// </summary>
        private void HelpButton_Click(object sender, EventArgs e)
        {
            string help;
            switch (_report)
            {
                case "ACTIVE":
                    help = "Active_iButtons.htm";
                    break;
                case "PENDING":
                    help = "Pending_iButtons.htm";
                    break;
                case "TRANS":
                    help = "View_Audits.htm";
                    break;

                case "BATTERY":
                    help = "Low_Battery.htm";
                    break;

                default:
                    help = "View_Audits.htm";
                    break;
            }

            BasHtmlHelp.HtmlHelp.OpenTopic(help, BasHtmlHelp.HelpFile());

        }

        /// <summary>
        /// After an address read, the repository gets the same 'R' or 'F' code that
        /// GetTransactionRecords used to fetch the audits. Errors are logged and shown, and the
        /// form still closes because Cancel is never set.
        /// </summary>
        private void View_Report_FormClosing(object sender, FormClosingEventArgs e)
        {
            TransactionRepository = new TransactionRepository();
            try
            {
                if (_ibuttonId.Length == 16)
                {
                    TransactionRepository.UpdateRecords(_retrievedAudits ? 'R' : 'F');
                }
            }
            catch (Exception exp)
            {
                GlobalHelper.ErrorLog(exp.Message, exp.StackTrace);
                MessageBox.Show(exp.Message, Resources.ProgramName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }

        /// <summary>
        /// Measures the drawn width of text in whole pixels, and the Generate methods use it for
        /// every column width.
        /// </summary>
        private static void MeasureDisplayStringWidth(Graphics graphics, string text, Font font, out int measure)
        {
            var format = new StringFormat();
            // The 1000 by 1000 layout box is large enough that the sample strings lay out on one
            // line.
            var rect = new RectangleF(0, 0, 1000, 1000);
            var ranges = new[] { new CharacterRange(0, text.Length) };
            format.SetMeasurableCharacterRanges(ranges);
            var regions = graphics.MeasureCharacterRanges(text, font, rect, format);
            rect = regions[0].GetBounds(graphics);
            // Takes the right edge of the measured range, adds 10 percent and 1 pixel of padding,
            // and truncates. Example: a right edge of 120.0 gives 120 × 1.1 + 1 = 133.
            measure = (int)(rect.Right * 1.1 + 1d);
        }

    }
}
