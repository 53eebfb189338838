/*
 * Menu form that opens report dialogs. Each picture and its label share the same Click and hover
 * handlers. A click opens a modal report viewer, and hovering makes the matching label bold. The
 * constructor points the help provider at a .chm file in the program folder, so pressing F1 on the
 * form opens the topic set in the designer.
 */
using System;
using System.Windows.Forms;
using CydaNix.Helpers;

namespace CydaNix
{
    public partial class Reports : Form
    {
        public Reports()
        {
            InitializeComponent();
            // Must run after InitializeComponent, which creates the help provider.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
        }

        private void auditpicture_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog, because a form shown with ShowDialog is only
            // hidden when it closes.
            using (var report = new Transactions())
                report.ShowDialog();
        }

        private void activepicture_Click(object sender, EventArgs e)
        {
            // The first argument chooses the report; this form also passes PENDING and BATTERY.
            using (var report = new Views.ViewReports("ACTIVE", "", false))
                report.ShowDialog();
        }

        private void activepicture_MouseEnter(object sender, EventArgs e)
        {
            // Both the picture and the label raise this event, and MouseLeave restores the regular
            // font.
            activeLabel.Font = GlobalHelper.BoldFont(activeLabel.Font);
        }

        private void activepicture_MouseLeave(object sender, EventArgs e)
        {
            activeLabel.Font = GlobalHelper.RegularFont(activeLabel.Font);
        }

        private void auditpicture_MouseEnter(object sender, EventArgs e)
        {
            auditLabel.Font = GlobalHelper.BoldFont(auditLabel.Font);
        }

        private void auditpicture_MouseLeave(object sender, EventArgs e)
        {
            auditLabel.Font = GlobalHelper.RegularFont(auditLabel.Font);
        }

        private void pendingpicture_Click(object sender, EventArgs e)
        {
            using (var report = new Views.ViewReports("PENDING", "", false))
                report.ShowDialog();
        }

        private void pendingpicture_MouseEnter(object sender, EventArgs e)
        {
            pendinglabel.Font = GlobalHelper.BoldFont(pendinglabel.Font);
        }

        private void pendingpicture_MouseLeave(object sender, EventArgs e)
        {
            pendinglabel.Font = GlobalHelper.RegularFont(pendinglabel.Font);
        }

        private void battery_MouseEnter(object sender, EventArgs e)
        {
            battery.Font = GlobalHelper.BoldFont(battery.Font);
        }

        private void battery_MouseLeave(object sender, EventArgs e)
        {
            battery.Font = GlobalHelper.RegularFont(battery.Font);
        }

        private void batterypicture_Click(object sender, EventArgs e)
        {
            using (var report = new Views.ViewReports("BATTERY", "", false))
                report.ShowDialog();
        }
    }
}
