/*
 * Dialog that shows the stored programming iButton ID, decrypted from the company record, and
 * polls a reader in the background for a new one. Each completed poll is handled on the UI thread
 * and starts the next one while runworker is true. A 16-character address ending in 04 is accepted
 * as the new ID and enables Update. Saving encrypts the ID back into the company record, either
 * through Update or by confirming when the form closes with unsaved changes.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Models.Company;

namespace CydaNix
{
    public partial class ProgrammingButton : Form
    {
        private string address;
        private bool changes;
        private Company company;
        /// <summary>
        /// Cleared when the form closes, so the completion handler stops restarting the poll.
        /// </summary>
        private bool runworker = true;

        public ProgrammingButton()
        {
            try
            {
                InitializeComponent();
                CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
                company = new CompanyRepository().GetCompanyInformation();
                // A null or empty stored key shows as blank instead of being decrypted.
                oldid.Text = company.ProgKey == null || company.ProgKey.Length == 0 ? "" : EncDec.Decrypt(company.ProgKey, EncDec.Password);
                newid.Text = Language.NotSelected;
                // The worker is created here and starts polling at once. Any failure above is
                // logged and shown, and the form still opens.
                backgroundWorker = new System.ComponentModel.BackgroundWorker();
                backgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker_DoWork);
                backgroundWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                backgroundWorker.RunWorkerAsync();
            }
            catch (Exception error)
            {
                GlobalHelper.ErrorLog(error.Message, error.StackTrace);
                MessageBox.Show(error.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void update_Click(object sender, EventArgs e)
        {
            SaveChanges();
            Close();
        }

        private void SaveChanges()
        {
            try
            {
                // Uploaded is set to 'F' on every save. changes is cleared only on success, so a
                // failed save still prompts on close.
                company.ProgKey = EncDec.Encrypt(newid.Text, EncDec.Password);
                company.Uploaded = 'F';
                new CompanyRepository().UpdateCompanyRecord(company);
                changes = false;
            }
            catch (Exception error)
            {
                GlobalHelper.ErrorLog(error.Message, error.StackTrace);
                MessageBox.Show(error.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic("Fenlefen_Vendor_Key_Form_ProgrammingButton.htm", BasHtmlHelp.HelpFile());
        }

        private void backgroundWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            address = iButton.GetAddress;
        }

        private void backgroundWorker_RunWorkerCompleted(object sender,
                                                          System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // Only a 16-character address counts as a button; any other text from the reader is
            // just shown in the status label.
            if (address.Length == 16)
            {
                // An address not ending in 04 is refused with a message and the poll restarted,
                // leaving the current new ID in place.
                if (!address.Substring(14, 2).Equals("04"))
                {
                    MessageBox.Show(Language.NotProgramming, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (runworker)
                    {
                        backgroundWorker.RunWorkerAsync();
                    }
                    return;
                }
                newid.Text = address;
                update.Enabled = true;
                changes = true;
            }
            statuslabel.Text = address;
            if (runworker)
            {
                backgroundWorker.RunWorkerAsync();
            }
        }

        private void ProgrammingButton_FormClosing(object sender, FormClosingEventArgs e)
        {
            // After Update, SaveChanges has already cleared changes, so closing does not ask
            // again.
            if (changes && MessageBox.Show(Language.SaveChanges, Language.Closing, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveChanges();
            }
            runworker = false;
        }
    }
}
