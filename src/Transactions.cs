/*
 * Lets the user set audit filters: a date range, one user, and sets of activities and units, with
 * an "all" checkbox for each group. The constructor fills the user, activity and unit lists from
 * the repositories and checks every list item. It then stores itself in a static field. The filter
 * controls are internal, so other code in the assembly can read them through that field. Touching
 * a date picker or a list by mouse or key clears the matching "all" box. The View Audits button
 * opens the transaction report with no key address.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Globalization;
using System.Collections;
using System.Drawing;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers;
using CheckBoxItem = CydaNix.Helpers.GlobalHelper.CheckBoxItem;
using ComboBoxItem = CydaNix.Helpers.GlobalHelper.ComboBoxItem;

namespace CydaNix {
    public class Transactions : Form {
        private HelpProvider CNetHelpProvider;
        /// <summary>
        /// Holds whichever instance was built last; the shown code never clears it, so it still
        /// points to the form after it closes.
        /// </summary>
        public static Transactions TransactionsInstance;

        private System.ComponentModel.IContainer components;
        private GroupBox groupBox1;
        private Label label2;
        private Label label1;
        private GroupBox groupBox2;
        private GroupBox groupBox3;
        private GroupBox groupBox4;
        private Button transactionsbutton;
        private Button closebutton;
        internal CheckBox alldates;
        internal DateTimePicker from;
        internal DateTimePicker to;
        internal ComboBox employee;
        internal CheckBox allacts;
        internal CheckedListBox activities;
        internal CheckedListBox units;
        internal CheckBox allunits;

        public Transactions() {
            InitializeComponent();
            //Add Help Namespace file
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + "Fenlefen_Vendor_Key.chm";

            Build_Form();

            //Create accessor to this form instance
            TransactionsInstance = this;
        }
        private void transactionsbutton_Click(object sender, EventArgs e) {
            // Unlike the Retrieve form, this passes an empty address to the report.
            using (var report = new Views.ViewReports("TRANS", "", false))
                report.ShowDialog();
        }

        private void Build_Form() {
            try {
                ArrayList names = new ArrayList();
                // This "all users" entry has value "0" and sits at index 0, so selecting index 0
                // below makes it the default.
                names.Add(new ComboBoxItem(Language.AllUsers, "0"));
                // Only employees with status above zero are listed, ordered by last name.
                // The names come as "First Last", or the last name alone when there is no first name.
                foreach (var employeeDetails in new EmployeesRepository().GetEmployeesListSortedByLastName()) {
                    // The invariant culture keeps each id's value string the same on every locale.
                    names.Add(new ComboBoxItem(employeeDetails.Name, employeeDetails.EmployeeId.ToString(CultureInfo.InvariantCulture)));
                }
                employee.DataSource = names;
                employee.SelectedIndex = 0;

                // Midnight on the first of the current month; the "to" picker keeps its default
                // value.
                from.Value = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1, 0, 0, 0, 0);

                var activityItems = from a in new ActivityRepository().GetActivities()
                        orderby a.ActivityId
                        select new CheckBoxItem {
                            // Pads ids below 10 to two digits, so id 7 shows as "07 - " plus its
                            // description; longer ids stay unchanged.
                            Text = a.ActivityId.ToString().PadLeft(2, '0') + " - " + a.Description,
                            Value = a.ActivityId.ToString()
                        };

                // The items are sorted by numeric id, not by their padded text.
                activities.DataSource = activityItems.ToList();
                activities.DisplayMember = "Text";
                activities.ValueMember = "Value";

                var unitItems = from d in new DoorRepository().GetAllDoors() // Deleted doors are left out
                         orderby d.DoorName
                         select new CheckBoxItem {
                             Text = d.DoorName,
                             Value = d.DoorNumber.ToString()
                         };

                units.DataSource = unitItems.ToList();
                units.DisplayMember = "Text";
                units.ValueMember = "Value";

                // Called after both lists are bound, because the items only exist then; this
                // matches the initially checked "all" boxes.
                CheckActs(true);
                CheckUnits(true);
            }
            catch (Exception ex) {
                // If one step throws, the steps after it are skipped, so later lists may stay
                // empty; the error is logged and shown.
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                MessageBox.Show(ex.Message, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }
        
        private void CheckActs(bool state) {
            for (int i = 0; i < activities.Items.Count; i++) activities.SetItemChecked(i, state);
        }

        private void CheckUnits(bool state) {
            for (int i = 0; i < units.Items.Count; i++) units.SetItemChecked(i, state);
        }

        private void allacts_CheckedChanged(object sender, EventArgs e) {
            // Checking "all" checks every activity, and unchecking it unchecks them all.
            CheckActs(allacts.Checked);
        }

        private void allunits_CheckedChanged(object sender, EventArgs e) {
            CheckUnits(allunits.Checked);
        }

        private void date_MouseDown(object sender, MouseEventArgs e) {
            // The picker's MouseDown and KeyDown events both clear "All Dates".
            alldates.Checked = false;
        }

        private void date_KeyDown(object sender, KeyEventArgs e) {
            alldates.Checked = false;
        }

        private void activities_KeyDown(object sender, KeyEventArgs e) {
            // If allacts was checked, clearing it raises allacts_CheckedChanged, which unchecks
            // every activity.
            allacts.Checked = false;
        }

        private void activities_MouseClick(object sender, MouseEventArgs e) {
            allacts.Checked = false;
        }

        private void units_MouseClick(object sender, MouseEventArgs e) {
            // Same as for activities: clearing a checked allunits unchecks every unit through its
            // CheckedChanged handler.
            allunits.Checked = false;
        }

        private void units_KeyDown(object sender, KeyEventArgs e) {
            allunits.Checked = false;
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            alldates = new CheckBox();
            groupBox1 = new GroupBox();
            label2 = new Label();
            label1 = new Label();
            to = new DateTimePicker();
            from = new DateTimePicker();
            groupBox2 = new GroupBox();
            employee = new ComboBox();
            groupBox3 = new GroupBox();
            activities = new CheckedListBox();
            allacts = new CheckBox();
            groupBox4 = new GroupBox();
            units = new CheckedListBox();
            allunits = new CheckBox();
            transactionsbutton = new Button();
            closebutton = new Button();
            CNetHelpProvider = new HelpProvider();
            groupBox1.SuspendLayout();
            groupBox2.SuspendLayout();
            groupBox3.SuspendLayout();
            groupBox4.SuspendLayout();
            SuspendLayout();

            alldates.AutoSize = true;
            alldates.Checked = true;
            alldates.CheckState = CheckState.Checked;
            alldates.Location = new Point(15, 19);
            alldates.Name = "alldates";
            alldates.Size = new Size(85, 21);
            alldates.TabIndex = 1;
            alldates.Text = "All Dates";
            alldates.UseVisualStyleBackColor = true;

            groupBox1.Controls.Add(label2);
            groupBox1.Controls.Add(label1);
            groupBox1.Controls.Add(to);
            groupBox1.Controls.Add(from);
            groupBox1.Controls.Add(alldates);
            groupBox1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox1.Location = new Point(40, 12);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(314, 81);
            groupBox1.TabIndex = 1;
            groupBox1.TabStop = false;
            groupBox1.Text = "Date Range";

            label2.AutoSize = true;
            label2.Location = new Point(145, 49);
            label2.Name = "label2";
            label2.Size = new Size(25, 17);
            label2.TabIndex = 4;
            label2.Text = "To";

            label1.AutoSize = true;
            label1.Location = new Point(145, 23);
            label1.Name = "label1";
            label1.Size = new Size(43, 17);
            label1.TabIndex = 2;
            label1.Text = "From";

            to.CustomFormat = "MM/dd/yyyy";
            to.Format = DateTimePickerFormat.Custom;
            to.Location = new Point(194, 49);
            to.Name = "to";
            to.Size = new Size(106, 25);
            to.TabIndex = 3;
            to.MouseDown += new MouseEventHandler(date_MouseDown);
            to.KeyDown += new KeyEventHandler(date_KeyDown);

            from.CustomFormat = "MM/dd/yyyy";
            from.Format = DateTimePickerFormat.Custom;
            from.Location = new Point(194, 19);
            from.Name = "from";
            from.Size = new Size(106, 25);
            from.TabIndex = 2;
            from.MouseDown += new MouseEventHandler(date_MouseDown);
            from.KeyDown += new KeyEventHandler(date_KeyDown);

            groupBox2.Controls.Add(employee);
            groupBox2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox2.Location = new Point(41, 99);
            groupBox2.Name = "groupBox2";
            groupBox2.Size = new Size(313, 52);
            groupBox2.TabIndex = 2;
            groupBox2.TabStop = false;
            groupBox2.Text = "User";

            employee.DropDownStyle = ComboBoxStyle.DropDownList;
            employee.FormattingEnabled = true;
            employee.Location = new Point(111, 19);
            employee.Name = "employee";
            employee.Size = new Size(188, 25);
            employee.TabIndex = 4;

            groupBox3.Controls.Add(activities);
            groupBox3.Controls.Add(allacts);
            groupBox3.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox3.Location = new Point(41, 157);
            groupBox3.Name = "groupBox3";
            groupBox3.Size = new Size(313, 108);
            groupBox3.TabIndex = 3;
            groupBox3.TabStop = false;
            groupBox3.Text = "Activity";

            activities.CheckOnClick = true;
            activities.FormattingEnabled = true;
            activities.Location = new Point(124, 19);
            activities.Name = "activities";
            activities.Size = new Size(175, 84);
            activities.TabIndex = 6;
            activities.MouseClick += new MouseEventHandler(activities_MouseClick);
            activities.KeyDown += new KeyEventHandler(activities_KeyDown);

            allacts.AutoSize = true;
            allacts.Checked = true;
            allacts.CheckState = CheckState.Checked;
            allacts.Location = new Point(15, 19);
            allacts.Name = "allacts";
            allacts.Size = new Size(103, 21);
            allacts.TabIndex = 5;
            allacts.Text = "All Activities";
            allacts.UseVisualStyleBackColor = true;
            allacts.CheckedChanged += new EventHandler(allacts_CheckedChanged);

            groupBox4.Controls.Add(units);
            groupBox4.Controls.Add(allunits);
            groupBox4.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            groupBox4.Location = new Point(41, 271);
            groupBox4.Name = "groupBox4";
            groupBox4.Size = new Size(313, 108);
            groupBox4.TabIndex = 4;
            groupBox4.TabStop = false;
            groupBox4.Text = "Unit";

            units.CheckOnClick = true;
            units.FormattingEnabled = true;
            units.Location = new Point(124, 19);
            units.Name = "units";
            units.Size = new Size(175, 84);
            units.TabIndex = 8;
            units.MouseClick += new MouseEventHandler(units_MouseClick);
            units.KeyDown += new KeyEventHandler(units_KeyDown);

            allunits.AutoSize = true;
            allunits.Checked = true;
            allunits.CheckState = CheckState.Checked;
            allunits.Location = new Point(15, 19);
            allunits.Name = "allunits";
            allunits.Size = new Size(79, 21);
            allunits.TabIndex = 7;
            allunits.Text = "All Units";
            allunits.UseVisualStyleBackColor = true;
            allunits.CheckedChanged += new EventHandler(allunits_CheckedChanged);

            transactionsbutton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            transactionsbutton.Location = new Point(55, 391);
            transactionsbutton.Name = "transactionsbutton";
            transactionsbutton.Size = new Size(160, 28);
            transactionsbutton.TabIndex = 9;
            transactionsbutton.Text = "View Audits";
            transactionsbutton.UseVisualStyleBackColor = true;
            transactionsbutton.Click += new EventHandler(transactionsbutton_Click);

            closebutton.DialogResult = DialogResult.Cancel;
            closebutton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            closebutton.Location = new Point(235, 391);
            closebutton.Name = "closebutton";
            closebutton.Size = new Size(104, 28);
            closebutton.TabIndex = 10;
            closebutton.Text = "Close";
            closebutton.UseVisualStyleBackColor = true;

            AcceptButton = transactionsbutton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = closebutton;
            ClientSize = new Size(395, 431);
            Controls.Add(closebutton);
            Controls.Add(transactionsbutton);
            Controls.Add(groupBox4);
            Controls.Add(groupBox3);
            Controls.Add(groupBox2);
            Controls.Add(groupBox1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            CNetHelpProvider.SetHelpKeyword(this, "Fenlefen_Vendor_Key_Form_Transactions.htm");
            CNetHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Transactions";
            CNetHelpProvider.SetShowHelp(this, true);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Audits";
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            groupBox2.ResumeLayout(false);
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            groupBox4.ResumeLayout(false);
            groupBox4.PerformLayout();
            ResumeLayout(false);
        }
    }
}
