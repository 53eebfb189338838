/*
 * A dialog lets the user tick up to five units from the door list while a BackgroundWorker
 * repeatedly reads the address of the iButton on the reader until the form closes. Each completed
 * read must be 16 characters long and end in "0A". When it does, transactions are retrieved from
 * it, and if at least one unit is ticked, LoadIb writes the chosen door numbers to page 0 and an
 * audit command with key bytes to page 63. The completion handler restarts the worker while
 * runworker is true, and FormClosing clears runworker to end the loop.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Helpers.HelpFileHandler;
using CheckBoxItem = CydaNix.Helpers.GlobalHelper.CheckBoxItem;
using HexEncoding = CydaNix.Helpers.GlobalHelper.HexEncoding;

namespace CydaNix
{
    public class ProgramForAudit : Form
    {
        private IContainer components;
        private Button cancelbutton;
        private Button helpbutton;
        private Label statuslabel;
        private Label label3;
        private Label label4;
        private HelpProvider CNetHelpProvider;
        private CheckedListBox units;
        /// <summary>
        /// Written by DoWork on the worker thread and read by the completion handler, which the
        /// BackgroundWorker raises only after DoWork has returned.
        /// </summary>
        private string address;
        
        private BackgroundWorker backgroundWorker;

        /// <summary>
        /// Set before the first read starts so the completion handler keeps restarting the worker
        /// until FormClosing clears it.
        /// </summary>
        private bool runworker;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            cancelbutton = new Button();
            helpbutton = new Button();
            statuslabel = new Label();
            label3 = new Label();
            label4 = new Label();
            units = new CheckedListBox();
            CNetHelpProvider = new HelpProvider();
            SuspendLayout();
            cancelbutton.DialogResult = DialogResult.Cancel;
            cancelbutton.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            cancelbutton.Location = new Point(58, 269);
            cancelbutton.Name = "cancelbutton";
            cancelbutton.Size = new Size(78, 28);
            cancelbutton.TabIndex = 2;
            cancelbutton.Text = "Close";
            cancelbutton.UseVisualStyleBackColor = true;
            helpbutton.Font = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, 0);
            helpbutton.Location = new Point(194, 269);
            helpbutton.Name = "helpbutton";
            helpbutton.Size = new Size(78, 28);
            helpbutton.TabIndex = 3;
            helpbutton.Text = "Help";
            helpbutton.UseVisualStyleBackColor = true;
            helpbutton.Click += new EventHandler(helpbutton_Click);
            statuslabel.Anchor = AnchorStyles.None;
            statuslabel.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            statuslabel.Location = new Point(76, 241);
            statuslabel.Name = "statuslabel";
            statuslabel.Size = new Size(178, 25);
            statuslabel.TabIndex = 110;
            statuslabel.Text = " Please wait...";
            statuslabel.TextAlign = ContentAlignment.MiddleCenter;
            label3.AutoSize = true;
            label3.Font = new Font("Arial", 12f, FontStyle.Italic | FontStyle.Bold, GraphicsUnit.Point, 0);
            label3.Location = new Point(105, 223);
            label3.Name = "label3";
            label3.Size = new Size(120, 18);
            label3.TabIndex = 109;
            label3.Text = "Reader Status:";
            label4.AutoSize = true;
            label4.Font = new Font("Arial", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(57, 9);
            label4.Name = "label4";
            label4.Size = new Size(217, 32);
            label4.TabIndex = 111;
            label4.Text = "Select up to 5 Units,\r\nthen touch the iButton to the reader.";
            label4.TextAlign = ContentAlignment.MiddleCenter;
            units.CheckOnClick = true;
            units.FormattingEnabled = true;
            units.Location = new Point(78, 56);
            units.Name = "units";
            units.Size = new Size(175, 154);
            units.TabIndex = 1;
            units.MouseUp += new MouseEventHandler(units_MouseUp);
            units.KeyUp += new KeyEventHandler(units_KeyUp);
            CNetHelpProvider.HelpNamespace = "Fenlefen Vendor Key.chm";
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelbutton;
            ClientSize = new Size(331, 309);
            Controls.Add(units);
            Controls.Add(label4);
            Controls.Add(statuslabel);
            Controls.Add(label3);
            Controls.Add(cancelbutton);
            Controls.Add(helpbutton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgramForAudit";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Program iButton For Audit Retrieval";
            FormClosing += new FormClosingEventHandler(ProgramForAudit_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Each door's number is stored as text in Value, and LoadIb parses it back to Int16. The
        /// worker is started last, after both of its handlers are attached.
        /// </summary>
        public ProgramForAudit()
        {
            runworker = true;
            InitializeComponent();

            // Get unique door numbers for the doors for this vendor access key
            var doors = (from d in new DoorRepository().GetAllDoors()
                                        select new CheckBoxItem { Text = d.DoorName, Value = d.DoorNumber.ToString() }).ToList();
            units.DataSource = doors;
            units.DisplayMember = @"Text";
            units.ValueMember = @"Value";

            // Replaces the help file name set in InitializeComponent with one under the program
            // folder.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + @"Fenlefen_Vendor_Key.chm";

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorker_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Counts ticked items in list order. A sixth ticked item is unticked, a warning is shown
        /// and counting stops, so 6 is returned even though five stay ticked.
        /// </summary>
        private int CheckedUnits()
        {
            var checkedCount = 0;
            for (var i = 0; i < units.Items.Count; i++)
            {
                if (units.GetItemChecked(i))
                {
                    checkedCount++;
                    if (checkedCount <= 5) continue;
                    units.SetItemChecked(i, false);
                    MessageBox.Show(Language.NoMore5, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    break;
                }
            }
            return checkedCount;
        }

        private void units_MouseUp(object sender, MouseEventArgs e)
        {
            CheckedUnits();
        }

        private void units_KeyUp(object sender, KeyEventArgs e)
        {
            CheckedUnits();
        }

        /// <summary>
        /// Only the reader call runs here, and the result goes to the shared field for the
        /// completion handler.
        /// </summary>
        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            address = iButton.GetAddress;
        }

        //===============================================================================================
        // When thread is completed.
        //===============================================================================================
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // A read of any other length skips programming, but it is still shown in the status
            // label and the worker is restarted.
            if (address.Length == 16)
            {
                // A wrong ending triggers a warning and a new read, then returns early, so the
                // status label keeps its previous text.
                if (!address.Substring(14, 2).Equals("0A"))
                {
                    MessageBox.Show(Language.NotVK, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (runworker)
                    {

                        backgroundWorker.RunWorkerAsync();
                    }
                    return;
                }


                try
                {
                    // Transactions are retrieved before the units are checked, so this happens
                    // even when nothing is ticked.
                    new AuditsHelper(new IbuttonWrapper()).GetTransactions(address);
                    if (CheckedUnits() < 1)
                    {
                        MessageBox.Show(Language.AtLeast1, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        LoadIb();
                    }
                }
                catch (Exception ex)
                {
                    GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                }
            }
            statuslabel.Text = address;
            if (runworker)
            {
                
                backgroundWorker.RunWorkerAsync();
            }
        }


        /// <summary>
        /// Builds and writes two 32-byte pages. Page 0 holds the door numbers and their CRC. Page
        /// 63 holds the audit command, four key bytes and a CRC, encrypted against the address.
        /// </summary>
        private void LoadIb()
        {
            var page = new byte[32];
            var doorNumberBytes = new byte[2];

            try
            {
                // The VendorKey company should have the primary key for all Fenlefen locks
                var company = new CompanyRepository().GetCompanyInformation();

                // Check primary key
                if (company.ProgKey == null || company.ProgKey.Length != 64)
                {
                    MessageBox.Show(Language.NoProg, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                // Init array to zeros
                for (int i = 0; i < page.Length; i++)
                {
                    page[i] = 0;
                }
                var j = 0;
                // Each ticked door adds two bytes in BitConverter order. For example, doors 3 and
                // 258 give 03 00 02 01 on a little-endian machine, leaving j at 4.
                for (var i = 0; i < units.Items.Count; i++)
                {
                    if (units.GetItemChecked(i))
                    {
                        var item = (CheckBoxItem)units.Items[i];
                        var number = Convert.ToInt16(item.Value, CultureInfo.InvariantCulture);
                        doorNumberBytes = BitConverter.GetBytes(number);
                        page[j++] = doorNumberBytes[0];
                        page[j++] = doorNumberBytes[1];
                    }
                }
                // The CRC covers bytes 0 to j-1 and goes at index j. FillJunk then fills the page
                // from j+1.
                page[j] = GlobalHelper.GetCrc(page, 0, j); // crc it
                GlobalHelper.FillJunk(ref page, j + 1);

                // Write page 0
                if (!iButton.WritePage(0, page, true))
                {
                    MessageBox.Show(Language.RemoveIb, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }
                
                // Init array to zeros
                for (var i = 0; i < page.Length; i++)
                {
                    page[i] = 0;
                }
                // j holds two bytes per door, so three ticked units give j = 6 and a command of
                // 131.
                page[0] = (byte)(128 + j / 2);  // Audit command is 128 plus the number of items in the audit array divided by 2

                // Get the primary key bytes
                int keyLength;
                // The length check above applies to the stored encrypted string, not to the
                // decoded key.
                var key = HexEncoding.GetBytes(EncDec.Decrypt(company.ProgKey, EncDec.Password), out keyLength);

                // Copy the key to the last page copying backward
                for (var i = 0; i < 4; i++)
                {
                    // Takes key bytes len-2, len-3, len-4 and len-5, in that order, into bytes 2
                    // to 5. The final key byte is skipped and byte 1 stays zero.
                    page[i + 2] = key[key.Length - i - 2];
                }

                // The CRC is taken over bytes 0 to 5 before encryption, so it covers the
                // unencrypted values.
                page[6] = GlobalHelper.GetCrc(page, 0, 6); // crc it

                GlobalHelper.EncryptStatus(ref page, address);


                // Write page 63
                if (!iButton.WritePage(63, page, true))
                {
                    MessageBox.Show(Language.RemoveIb, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    return;
                }

                MessageBox.Show(Language.AuditProgrammed, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

            }
        }

        //===============================================================================================
        // Show help topic
        //===============================================================================================
        private void helpbutton_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic("Audit_Retrieval_from_Locks.htm", BasHtmlHelp.HelpFile());
        }

        /// <summary>
        /// A read already in progress still completes, but its handler will not start another one.
        /// </summary>
        private void ProgramForAudit_FormClosing(object sender, FormClosingEventArgs e)
        {
            runworker = false;
        }


    }

}
