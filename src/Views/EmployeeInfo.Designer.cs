using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Helpers.HelpFileHandler;
using CydaNix.Models.Employee;
using CydaNix.Properties;

namespace CydaNix.Views {
    public class EmployeeInfo : Form {
        private bool _changed;
        private int _currentEmployee;
        private IContainer components;

        public EmployeeInfo() {
            InitializeComponent();
            EmployeesRepository = new EmployeesRepository();
            CNetHelpProvider.HelpNamespace = GlobalHelper.ProgPath() + Resources.HelpFileName;

            BuildForm();
        }

        public EmployeeInfo(IEmployeesRepository employeesRepository) {
            EmployeesRepository = employeesRepository;
        }

        public IEmployeesRepository EmployeesRepository { get; set; }


        // Form Set up

        private void BuildForm() {
            try {
                // Setup Function Radio buttons so that at least one button is checked

                function40.Text = GlobalHelper.StatusDescription(40);
                function30.Text = GlobalHelper.StatusDescription(30);
                function20.Text = GlobalHelper.StatusDescription(20);
                function10.Text = GlobalHelper.StatusDescription(10);
                function0.Text = GlobalHelper.StatusDescription(0);

                if (Employees.CurrentEmployee == 0) {
                    // *New* must have been selected
                    function10.Checked = true;
                    _changed = false;
                    return;
                }
                Employee emp = EmployeesRepository.GetEmployee(Employees.CurrentEmployee);

                last_name.Text = emp.LastName;
                first_name.Text = emp.FirstName;
                username.Text = EncDec.Decrypt(emp.Username, EncDec.Password);
                pin.Text = EncDec.Decrypt(emp.Pin, EncDec.Password);

                // Check appropriate RADIO Button
                byte level;
                foreach (Control control in Controls) {
                    if (control is RadioButton && control.Name.Contains("function")) {
                        level = Convert.ToByte(control.Name.Remove(0, 8), CultureInfo.InvariantCulture);
                        if (level == emp.Status) {
                            var radioButton = (RadioButton)control;
                            radioButton.Checked = true;
                        }
                    }
                }
                _changed = false;
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
        }

        private void Savebutton_Click(object sender, EventArgs e) {
            if (SaveChanges()) {
                Close();
            }
        }

        private bool SaveChanges() {
            // First Determine which radio button is checked
            byte status = 0;
            foreach (Control control in Controls) {
                if (control is RadioButton && control.Name.Contains("function")) {
                    var radioButton = (RadioButton)control;
                    if (radioButton.Checked) {
                        status = Convert.ToByte(control.Name.Remove(0, 8), CultureInfo.InvariantCulture);
                        break;
                    }
                }
            }

            // TEST FOR VALID ENTRIES

            if (last_name.Text.Length < 1) {
                MessageBox.Show(Resources.EnterLast, Resources.ProgramName,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                last_name.Focus();
                return false;
            }
            if (status >= 10 && username.Text.Length < 5) {
                MessageBox.Show(Resources.AtLeast5, Resources.ProgramName,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                username.Focus();
                return false;
            }
            if (status >= 10 && pin.Text.Length < 4) {
                MessageBox.Show(Resources.AtLeast4, Resources.ProgramName,
                                MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                pin.Focus();
                return false;
            }

            try {
                var employee = new Employee {
                    FirstName = first_name.Text,
                    LastName = last_name.Text,
                    Status = status,
                    Username = username.Text,
                    Pin = pin.Text,
                    EmployeeId = Employees.CurrentEmployee
                };

                string msg = SaveValidUser(employee);
                if (msg != Resources.Success) {
                    if (msg.Equals(Resources.AnotherUsername)) {
                        username.Focus();
                    }
                    MessageBox.Show(msg, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                Employees.EmployeesInstance.ChangeSource(status == 0);

                // set the Employee selectedcell so that it updates the form info after the query
                Employees.EmployeesInstance.empGridView.ClearSelection();

                foreach (DataGridViewRow item in Employees.EmployeesInstance.empGridView.Rows) {
                    if (item.Cells["EmployeeId"].Value.Equals(_currentEmployee)) {
                        // mark the row as selected so that when it is deselected the FormUpdate is not executed
                        item.Selected = true;
                        Employees.EmployeesInstance.FormUpdate(_currentEmployee);
                        Employees.SelectedRow = item;
                        break;
                    }
                }
            }
            catch (Exception ex) {
                MessageBox.Show(ex.Message, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return false;
            }
            _changed = false;
            return true;
        }

        public string SaveValidUser(Employee emp) {
            try {
                if (emp.Username.Length > 0) {
                    Employee sameUsername =
                        EmployeesRepository.GetEmployeeWithSameUsername(emp.Username, EncDec.Password, Employees.CurrentEmployee);
                    if (sameUsername != null) {
                        return Resources.AnotherUsername;
                    }
                }
                if (emp.EmployeeId > 0) {
                    if (emp.Status.HasValue && emp.Status < 40) {
                        Employee otherAdministrator = EmployeesRepository.GetEmployeeWithAdminRights(emp.EmployeeId);
                        if (otherAdministrator == null) {
                            return Resources.AtLeastOne;
                        }
                    }
                    var changed = new Employee {
                        FirstName = emp.FirstName,
                        LastName = emp.LastName,
                        Username = EncDec.Encrypt(emp.Username, EncDec.Password),
                        Pin = EncDec.Encrypt(emp.Pin, EncDec.Password),
                        Status = emp.Status,
                        Uploaded = 'F'
                    };
                    EmployeesRepository.SaveEmployee(changed, emp.EmployeeId);
                    _currentEmployee = emp.EmployeeId;
                }
                else {
                    var employee = new Employee {
                        FirstName = emp.FirstName,
                        LastName = emp.LastName,
                        Username = EncDec.Encrypt(emp.Username, EncDec.Password),
                        Pin = EncDec.Encrypt(emp.Pin, EncDec.Password),
                        Status = emp.Status
                    };
                    _currentEmployee = EmployeesRepository.CreateEmployee(employee);
                }
                return Resources.Success;
            }
            catch (Exception exception) {
                return exception.Message;
            }
        }

        private void Helpbutton_Click(object sender, EventArgs e) {
            BasHtmlHelp.HtmlHelp.OpenTopic("Users.htm#new", BasHtmlHelp.HelpFile());
        }

        private void EmployeeInfo_FormClosing(object sender, FormClosingEventArgs e) {
            if (_changed) {
                if (MessageBox.Show(Resources.SaveChanges, Resources.Closing,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                    if (!SaveChanges()) {
                        e.Cancel = true;
                    }
                }
            }
        }

        private void TextIsChanged(object sender, EventArgs e) {
            _changed = true;
        }

        private void FunctionIsChanged(object sender, EventArgs e) {
            // change the color back to White

            byte status = 0;
            foreach (Control control in Controls) {
                if (control is RadioButton && control.Name.Contains("function")) {
                    var radioButton = (RadioButton)control;
                    if (radioButton.Checked) {
                        status = Convert.ToByte(control.Name.Remove(0, 8), CultureInfo.InvariantCulture);
                    }
                }
            }

            if (status < 10) {
                star1.Text = "";
                star2.Text = "";
                username.BackColor = Color.White;
                pin.BackColor = Color.White;
            }
            else {
                star1.Text = "*";
                star2.Text = "*";
                username.BackColor = Color.LightYellow;
                pin.BackColor = Color.LightYellow;
            }
            _changed = true;
        }


        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///     Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            star2 = new Label();
            star1 = new Label();
            label2 = new Label();
            function0 = new RadioButton();
            function20 = new RadioButton();
            function30 = new RadioButton();
            function10 = new RadioButton();
            function40 = new RadioButton();
            Helpbutton = new Button();
            Cancelbutton = new Button();
            Savebutton = new Button();
            label9 = new Label();
            label8 = new Label();
            pin = new TextBox();
            label6 = new Label();
            username = new TextBox();
            label4 = new Label();
            first_name = new TextBox();
            label1 = new Label();
            toolTip1 = new ToolTip(components);
            last_name = new TextBox();
            CNetHelpProvider = new HelpProvider();
            SuspendLayout();
            star2.AutoSize = true;
            star2.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            star2.Location = new Point(229, 169);
            star2.Name = "star2";
            star2.Size = new Size(14, 17);
            star2.TabIndex = 64;
            star2.Text = "*";
            star1.AutoSize = true;
            star1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            star1.Location = new Point(229, 134);
            star1.Name = "star1";
            star1.Size = new Size(14, 17);
            star1.TabIndex = 63;
            star1.Text = "*";
            label2.AutoSize = true;
            label2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label2.Location = new Point(205, 27);
            label2.Name = "label2";
            label2.Size = new Size(113, 15);
            label2.TabIndex = 62;
            label2.Text = "(* = Required field.)";
            function0.AutoSize = true;
            function0.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            function0.Location = new Point(248, 300);
            function0.Name = "function0";
            function0.Size = new Size(34, 21);
            function0.TabIndex = 56;
            function0.TabStop = true;
            function0.Text = "?";
            toolTip1.SetToolTip(function0, "User removed from the system.");
            function0.UseVisualStyleBackColor = true;
            function0.CheckedChanged += FunctionIsChanged;
            function20.AutoSize = true;
            function20.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            function20.Location = new Point(248, 254);
            function20.Name = "function20";
            function20.Size = new Size(34, 21);
            function20.TabIndex = 53;
            function20.TabStop = true;
            function20.Text = "?";
            toolTip1.SetToolTip(function20, "Can program his/her own iButton only.\r\nCannot view reports or\r\nmake other changes.");
            function20.UseVisualStyleBackColor = true;
            function20.CheckedChanged += FunctionIsChanged;
            function30.AutoSize = true;
            function30.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            function30.Location = new Point(248, 231);
            function30.Name = "function30";
            function30.Size = new Size(34, 21);
            function30.TabIndex = 52;
            function30.TabStop = true;
            function30.Text = "?";
            toolTip1.SetToolTip(function30, "Can program any Employee's iButton.\r\nCannot view reports or\r\nmake other changes.");
            function30.UseVisualStyleBackColor = true;
            function30.CheckedChanged += FunctionIsChanged;
            function10.AutoSize = true;
            function10.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            function10.Location = new Point(248, 277);
            function10.Name = "function10";
            function10.Size = new Size(34, 21);
            function10.TabIndex = 55;
            function10.TabStop = true;
            function10.Text = "?";
            toolTip1.SetToolTip(function10,
                                "Only an Administrator or a Full Access Supervisor\r\ncan program keys for him/her.\r\nCannot view reports or make any changes.");
            function10.UseVisualStyleBackColor = true;
            function10.CheckedChanged += FunctionIsChanged;
            function40.AutoSize = true;
            function40.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            function40.Location = new Point(248, 208);
            function40.Name = "function40";
            function40.Size = new Size(34, 21);
            function40.TabIndex = 51;
            function40.TabStop = true;
            function40.Text = "?";
            toolTip1.SetToolTip(function40, "Unlimited access to all features.");
            function40.UseVisualStyleBackColor = true;
            function40.CheckedChanged += FunctionIsChanged;
            Helpbutton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Helpbutton.Location = new Point(341, 374);
            Helpbutton.Name = "Helpbutton";
            Helpbutton.Size = new Size(75, 28);
            Helpbutton.TabIndex = 60;
            Helpbutton.Text = "Help";
            Helpbutton.UseVisualStyleBackColor = true;
            Helpbutton.Click += Helpbutton_Click;
            Cancelbutton.DialogResult = DialogResult.Cancel;
            Cancelbutton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Cancelbutton.Location = new Point(224, 374);
            Cancelbutton.Name = "Cancelbutton";
            Cancelbutton.Size = new Size(75, 28);
            Cancelbutton.TabIndex = 59;
            Cancelbutton.Text = "Close";
            Cancelbutton.UseVisualStyleBackColor = true;
            Savebutton.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            Savebutton.Location = new Point(107, 374);
            Savebutton.Name = "Savebutton";
            Savebutton.Size = new Size(75, 28);
            Savebutton.TabIndex = 57;
            Savebutton.Text = "Save";
            Savebutton.UseVisualStyleBackColor = true;
            Savebutton.Click += Savebutton_Click;
            label9.AutoSize = true;
            label9.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label9.Location = new Point(169, 210);
            label9.Name = "label9";
            label9.Size = new Size(64, 17);
            label9.TabIndex = 61;
            label9.Text = "Function";
            label8.AutoSize = true;
            label8.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label8.Location = new Point(159, 170);
            label8.Name = "label8";
            label8.Size = new Size(74, 17);
            label8.TabIndex = 58;
            label8.Text = "Password";
            pin.BackColor = Color.LightYellow;
            pin.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            pin.Location = new Point(249, 166);
            pin.MaxLength = 20;
            pin.Name = "pin";
            pin.PasswordChar = '*';
            pin.Size = new Size(238, 25);
            pin.TabIndex = 50;
            pin.TextChanged += TextIsChanged;
            label6.AutoSize = true;
            label6.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new Point(124, 135);
            label6.Name = "label6";
            label6.Size = new Size(109, 17);
            label6.TabIndex = 54;
            label6.Text = "Operator Name";
            username.BackColor = Color.LightYellow;
            username.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            username.Location = new Point(249, 131);
            username.MaxLength = 20;
            username.Name = "username";
            username.Size = new Size(238, 25);
            username.TabIndex = 48;
            username.TextChanged += TextIsChanged;
            label4.AutoSize = true;
            label4.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label4.Location = new Point(153, 100);
            label4.Name = "label4";
            label4.Size = new Size(80, 17);
            label4.TabIndex = 49;
            label4.Text = "First Name";
            first_name.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            first_name.Location = new Point(249, 96);
            first_name.MaxLength = 25;
            first_name.Name = "first_name";
            first_name.Size = new Size(238, 25);
            first_name.TabIndex = 47;
            first_name.TextChanged += TextIsChanged;
            label1.AutoSize = true;
            label1.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label1.Location = new Point(36, 65);
            label1.Name = "label1";
            label1.Size = new Size(207, 17);
            label1.TabIndex = 46;
            label1.Text = "Last Name (Company name) *";
            last_name.BackColor = Color.LightYellow;
            last_name.Font = new Font("Arial", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            last_name.Location = new Point(249, 61);
            last_name.MaxLength = 25;
            last_name.Name = "last_name";
            last_name.Size = new Size(238, 25);
            last_name.TabIndex = 45;
            last_name.TextChanged += TextIsChanged;
            AcceptButton = Savebutton;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = Cancelbutton;
            ClientSize = new Size(513, 416);
            Controls.Add(star2);
            Controls.Add(star1);
            Controls.Add(label2);
            Controls.Add(function0);
            Controls.Add(function20);
            Controls.Add(function30);
            Controls.Add(function10);
            Controls.Add(function40);
            Controls.Add(Helpbutton);
            Controls.Add(Cancelbutton);
            Controls.Add(Savebutton);
            Controls.Add(label9);
            Controls.Add(label8);
            Controls.Add(pin);
            Controls.Add(label6);
            Controls.Add(username);
            Controls.Add(label4);
            Controls.Add(first_name);
            Controls.Add(label1);
            Controls.Add(last_name);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            Name = "EmployeeInfo";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "User Information";
            FormClosing += EmployeeInfo_FormClosing;
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Label star2;
        private Label star1;
        private Label label2;
        private RadioButton function0;
        private ToolTip toolTip1;
        private RadioButton function20;
        private RadioButton function30;
        private RadioButton function10;
        private RadioButton function40;
        private Button Helpbutton;
        private Button Cancelbutton;
        private Button Savebutton;
        private Label label9;
        private Label label8;
        private TextBox pin;
        private Label label6;
        private TextBox username;
        private Label label4;
        private TextBox first_name;
        private Label label1;
        private TextBox last_name;
        private HelpProvider CNetHelpProvider;
    }
}
