namespace CydaNix.Views
{
    #region Using Directives

    using System;
    using System.Windows.Forms;
    using Helpers;

    #endregion

    /// <summary>
    /// 
    /// </summary>
    public partial class Reports : Form
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Reports"/> class.
        /// </summary>
        public Reports()
        {
            // Each report entry is a picture and a label. The designer wires both to the same
            // Click, MouseEnter and MouseLeave handlers.
            InitializeComponent();

            // This help file name is fixed here, while Employees reads its name from resources.
            // Both are resolved against the program folder.
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";
        }

        /// <summary>
        /// Handles the Click event of the auditpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void auditpicture_Click(object sender, EventArgs e)
        {
            // The audit entry opens the Transactions dialog rather than ViewReports.
            using (var report = new Transactions())
                report.ShowDialog();
        }


        /// <summary>
        /// Handles the Click event of the activepicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void activepicture_Click(object sender, EventArgs e)
        {
            // The first argument selects the report kind. All three ViewReports entries pass the
            // same empty second argument and false.
            using (var report = new ViewReports("ACTIVE","",false))
                report.ShowDialog();
        }

        /// <summary>
        /// Handles the MouseEnter event of the activepicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void activepicture_MouseEnter(object sender, EventArgs e)
        {
            // This runs for both the picture and the label, so hovering either makes the label
            // bold.
            activeLabel.Font = activeLabel.Font.BoldFont();
        }

        /// <summary>
        /// Handles the MouseLeave event of the activepicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void activepicture_MouseLeave(object sender, EventArgs e)
        {
            // This restores the regular font. It is paired with the bold in MouseEnter, so both
            // events must stay wired on the picture and the label.
            activeLabel.Font = activeLabel.Font.RegularFont();
        }

        /// <summary>
        /// Handles the MouseEnter event of the auditpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void auditpicture_MouseEnter(object sender, EventArgs e)
        {
            auditLabel.Font = auditLabel.Font.BoldFont();
        }

        /// <summary>
        /// Handles the MouseLeave event of the auditpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void auditpicture_MouseLeave(object sender, EventArgs e)
        {
            auditLabel.Font = auditLabel.Font.RegularFont();
        }


        /// <summary>
        /// Handles the Click event of the pendingpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pendingpicture_Click(object sender, EventArgs e)
        {
            // Pending report: same arguments as the active report apart from the kind.
            using (var report = new ViewReports("PENDING","",false))
                report.ShowDialog();
        }

        /// <summary>
        /// Handles the MouseEnter event of the pendingpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pendingpicture_MouseEnter(object sender, EventArgs e)
        {
            pendinglabel.Font = pendinglabel.Font.BoldFont();
        }

        /// <summary>
        /// Handles the MouseLeave event of the pendingpicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void pendingpicture_MouseLeave(object sender, EventArgs e)
        {
            pendinglabel.Font = pendinglabel.Font.RegularFont();
        }
        
        /// <summary>
        /// Handles the MouseEnter event of the battery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void battery_MouseEnter(object sender, EventArgs e)
        {
            // The low-battery label is the control named battery. Its hover handlers use that
            // name, while its click is shared with batterypicture.
            battery.Font = battery.Font.BoldFont();
        }

        /// <summary>
        /// Handles the MouseLeave event of the battery control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void battery_MouseLeave(object sender, EventArgs e)
        {
            battery.Font = battery.Font.RegularFont();
        }

        /// <summary>
        /// Handles the Click event of the batterypicture control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
        private void batterypicture_Click(object sender, EventArgs e)
        {
            // Battery report: same arguments as the other ViewReports entries apart from the kind.
            using (var report = new ViewReports("BATTERY","",false))
                report.ShowDialog();
        }
    }
}
