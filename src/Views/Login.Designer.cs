namespace CydaNix.Views
{
    partial class Login
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.helpbutton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.OKbutton = new System.Windows.Forms.Button();
            this.pin = new System.Windows.Forms.TextBox();
            this.pinlabel = new System.Windows.Forms.Label();
            this.credential = new System.Windows.Forms.TextBox();
            this.mainlabel = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.facility = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // helpbutton
            // 
            this.helpbutton.Font = new System.Drawing.Font("Arial", 9F);
            this.helpbutton.Location = new System.Drawing.Point(298, 294);
            this.helpbutton.Name = "helpbutton";
            this.helpbutton.Size = new System.Drawing.Size(75, 28);
            this.helpbutton.TabIndex = 22;
            this.helpbutton.Text = "Help";
            this.helpbutton.UseVisualStyleBackColor = true;
            this.helpbutton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // closebutton
            // 
            this.closebutton.Font = new System.Drawing.Font("Arial", 9F);
            this.closebutton.Location = new System.Drawing.Point(181, 294);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(75, 28);
            this.closebutton.TabIndex = 21;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            this.closebutton.Click += new System.EventHandler(this.cancelbutton_Click);
            // 
            // OKbutton
            // 
            this.OKbutton.Font = new System.Drawing.Font("Arial", 9F);
            this.OKbutton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.OKbutton.Location = new System.Drawing.Point(64, 294);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new System.Drawing.Size(75, 28);
            this.OKbutton.TabIndex = 20;
            this.OKbutton.Text = "OK";
            this.OKbutton.UseVisualStyleBackColor = true;
            this.OKbutton.Click += new System.EventHandler(this.OKbutton_Click);
            // 
            // pin
            // 
            this.pin.Font = new System.Drawing.Font("Arial", 11.25F);
            this.pin.Location = new System.Drawing.Point(171, 244);
            this.pin.Name = "pin";
            this.pin.PasswordChar = '*';
            this.pin.Size = new System.Drawing.Size(222, 25);
            this.pin.TabIndex = 19;
            this.pin.KeyDown += new System.Windows.Forms.KeyEventHandler(this.credential_KeyDown);
            // 
            // pinlabel
            // 
            this.pinlabel.AutoSize = true;
            this.pinlabel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.pinlabel.Location = new System.Drawing.Point(78, 247);
            this.pinlabel.Name = "pinlabel";
            this.pinlabel.Size = new System.Drawing.Size(74, 17);
            this.pinlabel.TabIndex = 18;
            this.pinlabel.Text = "Password";
            // 
            // credential
            // 
            this.credential.Font = new System.Drawing.Font("Arial", 11.25F);
            this.credential.Location = new System.Drawing.Point(171, 213);
            this.credential.Name = "credential";
            this.credential.Size = new System.Drawing.Size(222, 25);
            this.credential.TabIndex = 17;
            this.credential.KeyDown += new System.Windows.Forms.KeyEventHandler(this.credential_KeyDown);
            // 
            // mainlabel
            // 
            this.mainlabel.AutoSize = true;
            this.mainlabel.Font = new System.Drawing.Font("Arial", 11.25F);
            this.mainlabel.Location = new System.Drawing.Point(43, 216);
            this.mainlabel.Name = "mainlabel";
            this.mainlabel.Size = new System.Drawing.Size(109, 17);
            this.mainlabel.TabIndex = 16;
            this.mainlabel.Text = "Operator Name";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 11.25F);
            this.label2.Location = new System.Drawing.Point(99, 186);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 17);
            this.label2.TabIndex = 15;
            this.label2.Text = "Facility";
            // 
            // facility
            // 
            this.facility.Font = new System.Drawing.Font("Arial", 11.25F);
            this.facility.FormattingEnabled = true;
            this.facility.Location = new System.Drawing.Point(171, 182);
            this.facility.Name = "facility";
            this.facility.Size = new System.Drawing.Size(222, 25);
            this.facility.TabIndex = 14;
            this.facility.SelectionChangeCommitted += new System.EventHandler(this.facility_SelectionChangeCommitted);
            this.facility.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_Down);
            this.facility.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.facility_KeyPress);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.label1.Location = new System.Drawing.Point(41, 96);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(352, 23);
            this.label1.TabIndex = 13;
            this.label1.Text = "Vendor Access Management System";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::CydaNix.Properties.Resources.fenlefen_logo_small;
            this.pictureBox1.Location = new System.Drawing.Point(43, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(350, 81);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 23;
            this.pictureBox1.TabStop = false;
            // 
            // Login
            // 
            this.AcceptButton = this.OKbutton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(437, 333);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.helpbutton);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.pin);
            this.Controls.Add(this.pinlabel);
            this.Controls.Add(this.credential);
            this.Controls.Add(this.mainlabel);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.facility);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Activated += new System.EventHandler(this.Login_Activated);
            this.Enter += new System.EventHandler(this.OKbutton_Click);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.credential_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.HelpProvider CNetHelpProvider;
        private System.Windows.Forms.Button helpbutton;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.Button OKbutton;
        private System.Windows.Forms.TextBox pin;
        private System.Windows.Forms.Label pinlabel;
        private System.Windows.Forms.TextBox credential;
        private System.Windows.Forms.Label mainlabel;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox facility;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.PictureBox pictureBox1;
    }
}
