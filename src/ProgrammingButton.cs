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
        private Company comp;
        private bool runworker = true;

        public ProgrammingButton()
        {
            try
            {
                InitializeComponent();
                CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
                comp = new CompanyRepository().GetCompanyInformation();
                oldid.Text = comp.ProgKey == null || comp.ProgKey.Length == 0 ? "" : EncDec.Decrypt(comp.ProgKey, EncDec.Password);
                newid.Text = Language.NotSelected;
                backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker2_DoWork);
                backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);
                backgroundWorker2.RunWorkerAsync();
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
                comp.ProgKey = EncDec.Encrypt(newid.Text, EncDec.Password);
                comp.Uploaded = 'F';
                new CompanyRepository().UpdateCompanyRecord(comp);
                changes = false;
            }
            catch (Exception error)
            {
                GlobalHelper.ErrorLog(error.Message, error.StackTrace);
                MessageBox.Show(error.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic("Fenlefen_Vendor_Key_Form_ProgrammingButton.htm", BasHtmlHelp.HelpFile());
        }

        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            address = iButton.GetAddress;
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender,
                                                          System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            if (address.Length == 16)
            {
                if (!address.Substring(14, 2).Equals("04"))
                {
                    MessageBox.Show(Language.NotProgramming, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    if (runworker)
                    {
                        backgroundWorker2.RunWorkerAsync();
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
                backgroundWorker2.RunWorkerAsync();
            }
        }

        private void ProgrammingButton_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (changes && MessageBox.Show(Language.SaveChanges, Language.Closing, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                SaveChanges();
            }
            runworker = false;
        }
    }
}
