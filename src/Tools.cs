/*
 * Lets the user set the company's working-day start and end hours and reach the screens for
 * editing activities and the programming key. On opening, the company row is read and both combo
 * boxes are filled with 24 hourly entries; the stored times pick which entry is selected. On
 * closing, the two choices are checked and written back to the company row, and a failed check
 * keeps the form open.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualBasic.ApplicationServices;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Models.Company;
using CydaNix.Properties;
using ComboBoxItem = CydaNix.Helpers.GlobalHelper.ComboBoxItem;

namespace CydaNix
{
    public partial class Tools : Form
    {
        /// <summary>
        /// Holds the first company row; the form reads it on opening, and again when closing so
        /// that what another screen saved meanwhile (the programming key) is written back with it.
        /// </summary>
        Company company;
        #region Startup, Shutdown

        public Tools()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the help provider and combo boxes are
            // created there.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
            Build_Tools();
        }


        private void Build_Tools()
        {
            try
            {
                // Missing times fall back to 06:00 and 17:00, so a new company opens on a normal
                // working day.
                company = new CompanyRepository().GetCompanyInformation();
                company.Starts = company.Starts == null ? "06:00" :company.Starts;
                company.Ends = company.Ends == null ? "17:00" : company.Ends;
                int selectedIndex = 0;
                ArrayList items = new ArrayList();
                // The list starts at 6 AM and wraps past midnight, so it runs 06:00 AM through
                // 05:00 AM. Each entry shows "hh:mm tt", such as "02:00 PM", and carries the hour
                // "HH", such as "14", as its value.
                DateTime time = new DateTime(2000, 1, 1, 6, 0, 0);
                for (int i = 0; i < 24; i++)
                {
                    items.Add(new ComboBoxItem(time.ToString("hh:mm tt", CultureInfo.InvariantCulture), time.ToString("HH", CultureInfo.InvariantCulture)));
                    // The stored time is compared as "HH:mm"; a value not on the hour, such as
                    // "08:30", matches nothing and leaves the first entry, 06:00 AM, selected.
                    if (company.Starts.Equals(time.ToString("HH:mm", CultureInfo.InvariantCulture)))
                        selectedIndex=i;
                    time=time.AddHours(1);
                }
                starts.DataSource = items;
                starts.SelectedIndex = selectedIndex;

                items = new ArrayList();
                selectedIndex = 0;
                time = new DateTime(2000, 1, 1, 6, 0, 0);
                for (int i = 0; i < 24; i++)
                {
                    items.Add(new ComboBoxItem(time.ToString("hh:mm tt", CultureInfo.InvariantCulture), time.ToString("HH", CultureInfo.InvariantCulture)));
                    if (company.Ends.Equals(time.ToString("HH:mm", CultureInfo.InvariantCulture)))
                        selectedIndex=i;
                    time=time.AddHours(1);
                }
                ends.DataSource = items;
                ends.SelectedIndex = selectedIndex;

            }
            catch (Exception ex)
            {
                // The error is logged and shown, but the form still opens with whatever the combo
                // boxes were given.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }

        }


        #endregion Startup, Shutdown

        #region MenuBar


        /// <summary>
        /// Every close, including the Close button set as the form's cancel button, goes through
        /// these checks.
        /// </summary>
        private void Tools_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (starts.SelectedItem == null)
            {
                MessageBox.Show(Language.SelectStart, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return;
            }
            if (ends.SelectedItem == null)
            {
                MessageBox.Show(Language.SelectEnd, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return;
            }
            // The hours are compared as numbers, not by list position. A start of "22" and an end
            // of "06" is rejected because 22 is not below 6, even though 06:00 AM comes later in
            // the list.
            if (Convert.ToByte(((ComboBoxItem)starts.SelectedItem).Value, CultureInfo.InvariantCulture) >=
                    Convert.ToByte(((ComboBoxItem)ends.SelectedItem).Value, CultureInfo.InvariantCulture))
            {
                MessageBox.Show(Language.EndOrder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                e.Cancel = true;
                return;
            }
            try
            {
                company = new CompanyRepository().GetCompanyInformation();
                // The saved time is the hour plus ":00", such as "14:00", which is the form that
                // Build_Tools matches when the form opens again.
                company.Starts = ((ComboBoxItem)starts.SelectedItem).Value + ":00";
                company.Ends = ((ComboBoxItem)ends.SelectedItem).Value + ":00";
                company.Uploaded = 'F';
                new CompanyRepository().UpdateCompanyRecord(company);
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                // A failed save does not cancel the close, so the form shuts after the message.
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        private void pictureEdit_Click(object sender, EventArgs e)
        {
            using (var change = new ChangeActivities())
                change.ShowDialog();
        }

        private void pictureProgram_Click(object sender, EventArgs e)
        {
            using (var button = new ProgrammingButton())
                button.ShowDialog();
        }

        private void pictureEdit_MouseEnter(object sender, EventArgs e)
        {
            editLabel.Font = GlobalHelper.BoldFont(editLabel.Font);
        }

        private void pictureEdit_MouseLeave(object sender, EventArgs e)
        {
            editLabel.Font = GlobalHelper.RegularFont(editLabel.Font);
        }

        private void pictureProgram_MouseEnter(object sender, EventArgs e)
        {
            changeLabel.Font = GlobalHelper.BoldFont(changeLabel.Font);
        }

        private void pictureProgram_MouseLeave(object sender, EventArgs e)
        {
            changeLabel.Font = GlobalHelper.RegularFont(changeLabel.Font);
        }

        private void helpButton_Click(object sender, EventArgs e)
        {
            BasHtmlHelp.HtmlHelp.OpenTopic("Fenlefen_Vendor_Key_Form_Tools.htm", BasHtmlHelp.HelpFile(), 0);
        }

        private void starts_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Both combo boxes share this handler, which works out the combo box from the sender.
            GlobalHelper.AutoComplete((ComboBox)sender,e,true);
        }

        private void Key_Down(object sender, KeyEventArgs e)
        {
            // This ignores any attempt to clear a combo box item.
            if (e.KeyCode == Keys.Delete || e.KeyCode == Keys.Back )
            {
                e.Handled = true;
            }
        }
        #endregion MenuBar

    }
}
