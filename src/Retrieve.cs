/*
 * Polls a key reader in a loop and pulls audits from each key it sees. The constructor starts a
 * background worker whose only job is to read iButton.GetAddress into the shared address field.
 * The completion handler runs on the UI thread and processes a 16-character address ending in "0A"
 * through AuditsHelper. It then shows a message or the transaction report, and writes the address
 * to the status label. Unless the form is closing, each completion starts the worker again, so
 * reads repeat one after another and never overlap.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Helpers.HelpFileHandler;

namespace CydaNix {
    public class Retrieve : Form {
        /// <summary>
        /// Written by the worker in DoWork and read only in the completion handler, after that read
        /// has finished.
        /// </summary>
        private string address;
        private BackgroundWorker backgroundWorker;
        /// <summary>
        /// Cleared when the form closes; each restart checks it first, so the loop ends after the
        /// read in flight.
        /// </summary>
        private bool runworker = true;
        /// <summary>
        /// Kept for the life of the form, so invalid reads from separate touches add up.
        /// </summary>
        private int badReads;

        private IContainer components;
        private Button helpButton;
        private Button close;
        private Label statuslabel;
        private Label label2;
        private HelpProvider CNetHelpProvider;
        private Label label1;

        public Retrieve() {
            InitializeComponent();
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";

            backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += new DoWorkEventHandler(backgroundWorker_DoWork);
            backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
            // Starting here makes polling begin as soon as the form is built, before it is shown.
            backgroundWorker.RunWorkerAsync();
        }

        private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e) {
            // Runs off the UI thread, so it touches no controls and passes its result through the
            // field.
            address = iButton.GetAddress;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // A failed read counts as no key, as iButton.GetAddress reports its own errors.
            if (e.Error != null) {
                GlobalHelper.ErrorLog(e.Error.Message, e.Error.StackTrace);
                address = "No iButton";
            }
            // Any other length, including "No iButton", skips audit processing and only updates
            // the label. Substring(14, 2) takes the last two of the 16 characters.
            if (address.Length==16) {
                // ensure device type 0A
                if (!address.Substring(14, 2).Equals("0A")) {
                    MessageBox.Show(Language.NotVK, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    // The early return skips the label update, but the loop still restarts unless
                    // the form is closing.
                    if (runworker)  backgroundWorker.RunWorkerAsync();
                    return;
                }
                try {
                    statuslabel.Text = Language.ReadingAudits;
                    // Update repaints the label now, because the audit read below blocks the UI
                    // thread until it returns.
                    statuslabel.Update();
                    // Codes -3 to -1 are failures; every other return value is handled as a
                    // successful read.
                    switch (new AuditsHelper(new IbuttonWrapper()).GetTransactions(address)) {
                        case -3: // wrong facility number
                            MessageBox.Show(Language.WrongFacility, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case -2: // no program
                            MessageBox.Show(Language.NoProg, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            break;
                        case -1: // invalid data
                            // badReads counts invalid reads since the last good one. The first
                            // shows a warning, the second adds the erase notice, and the third
                            // erases the key and resets the count. Wrong facility or no program
                            // leave the count as it is.
                            switch (++badReads) {
                                case 1: 
                                    MessageBox.Show(Language.ReadInvalid, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    break;
                                case 2:
                                    MessageBox.Show(Language.ReadInvalid+"\r\n"+Language.MemErase, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                                    break;
                                default:
                                    badReads = 0;
                                    iButton.EraseIB();
                                    break;
                            }
                            break;
                        default:
                            // A good read clears the invalid-read count.
                            badReads = 0;
                            if (new TransactionRepository().GetNewlyRetrievedAudits().Count < 1)
                                MessageBox.Show(Language.NoNew, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            else {
                                // Opens the transaction report for this key's address; the using
                                // block disposes it once the dialog closes.
                                using (var report = new Views.ViewReports("TRANS", address, false))
                                    report.ShowDialog();
                            }
                            break;
                    }
                }
                catch (Exception ex) {
                    // Errors are logged and shown; the label update and restart below still run.
                    GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                    MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                }
            }
            // Reached on every path except the wrong device type, so the label shows the last
            // address or "No iButton".
            statuslabel.Text = address;
            statuslabel.Update();
            if (runworker)  backgroundWorker.RunWorkerAsync();
        }

        private void Retrieve_FormClosing(object sender, FormClosingEventArgs e) {
            // This does not stop a read in progress; its completion still runs but will not
            // restart the worker.
            runworker = false;
        }

        private void helpButton_Click(object sender, EventArgs e) {
            BasHtmlHelp.HtmlHelp.OpenTopic("Retrieve_Audits.htm", BasHtmlHelp.HelpFile());
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            helpButton = new Button();
            close = new Button();
            statuslabel = new Label();
            label2 = new Label();
            CNetHelpProvider = new HelpProvider();
            label1 = new Label();
            SuspendLayout();

            helpButton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            helpButton.Location = new Point(207, 154);
            helpButton.Name = "helpButton";
            helpButton.Size = new Size(75, 28);
            helpButton.TabIndex = 2;
            helpButton.Text = "Help";
            helpButton.UseVisualStyleBackColor = true;
            helpButton.Click += new EventHandler(helpButton_Click);

            close.DialogResult = DialogResult.Cancel;
            close.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            close.Location = new Point(91, 154);
            close.Name = "close";
            close.Size = new Size(75, 28);
            close.TabIndex = 1;
            close.Text = "Close";
            close.UseVisualStyleBackColor = true;

            statuslabel.Anchor = AnchorStyles.None;
            statuslabel.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            statuslabel.Location = new Point(52, 101);
            statuslabel.Name = "statuslabel";
            statuslabel.Size = new Size(268, 22);
            statuslabel.TabIndex = 19;
            statuslabel.Text = " Please wait...";
            statuslabel.TextAlign = ContentAlignment.MiddleCenter;

            label2.AutoSize = true;
            label2.Font = new Font("Arial", 12F, FontStyle.Bold | FontStyle.Italic, GraphicsUnit.Point, 0);
            label2.Location = new Point(126, 83);
            label2.Name = "label2";
            label2.Size = new Size(120, 18);
            label2.TabIndex = 18;
            label2.Text = "Reader Status:";

            label1.AutoSize = true;
            label1.Font = new Font("Arial", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            label1.Location = new Point(36, 27);
            label1.Name = "label1";
            label1.Size = new Size(300, 19);
            label1.TabIndex = 22;
            label1.Text = "Please touch the iButton to the reader.";

            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = close;
            ClientSize = new Size(373, 198);
            Controls.Add(label1);
            Controls.Add(helpButton);
            Controls.Add(close);
            Controls.Add(statuslabel);
            Controls.Add(label2);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Retrieve";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Retrieve Audits";
            FormClosing += new FormClosingEventHandler(Retrieve_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
