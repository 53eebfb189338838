using System;
using System.Linq;
using System.Windows.Forms;

namespace CydaNix
{
    public partial class ProgrammingButton : Form
    {
        private string address;
        private bool changes;
        private company comp;
        private bool runworker = true;

        public ProgrammingButton()
        {
            try
            {
                InitializeComponent();
                CNetHelpProvider.HelpNamespace = Common.ProgPath() + "Fenlefen_Vendor_Key.chm";
                comp = DB.VendorKey.companies.FirstOrDefault(p => true);
                oldid.Text = comp.prog_key == null || comp.prog_key.Length == 0 ? "" : EncDec.Decrypt(comp.prog_key, EncDec.Password);
                newid.Text = Language.NotSelected;
                backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
                backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(backgroundWorker2_DoWork);
                backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(backgroundWorker2_RunWorkerCompleted);
                backgroundWorker2.RunWorkerAsync();
            }
            catch (Exception error)
            {
                Common.ErrorLog(error.Message, error.StackTrace);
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
                comp.prog_key = EncDec.Encrypt(newid.Text, EncDec.Password);
                comp.uploaded = 'F';
                DB.VendorKey.SubmitChanges();
                changes = false;
            }
            catch (Exception error)
            {
                Common.ErrorLog(error.Message, error.StackTrace);
                MessageBox.Show(error.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            basHtmlHelp.HTMLHelp.OpenTopic("Fenlefen_Vendor_Key_Form_ProgrammingButton.htm", basHtmlHelp.HelpFile());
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
