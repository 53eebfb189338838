namespace CydaNix.Views
{
    partial class Reports
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.battery = new System.Windows.Forms.Label();
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.batterypicture = new System.Windows.Forms.PictureBox();
            this.pendinglabel = new System.Windows.Forms.Label();
            this.pendingpicture = new System.Windows.Forms.PictureBox();
            this.auditLabel = new System.Windows.Forms.Label();
            this.activeLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.auditpicture = new System.Windows.Forms.PictureBox();
            this.activepicture = new System.Windows.Forms.PictureBox();
            this.cancelbutton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.batterypicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingpicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditpicture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.activepicture)).BeginInit();
            this.SuspendLayout();
            // 
            // battery
            // 
            this.battery.AutoSize = true;
            this.battery.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.battery.Location = new System.Drawing.Point(111, 206);
            this.battery.Name = "battery";
            this.battery.Size = new System.Drawing.Size(133, 17);
            this.battery.TabIndex = 17;
            this.battery.Text = "Low Battery Report";
            this.battery.Click += new System.EventHandler(this.batterypicture_Click);
            this.battery.MouseEnter += new System.EventHandler(this.battery_MouseEnter);
            this.battery.MouseLeave += new System.EventHandler(this.battery_MouseLeave);
            // 
            // batterypicture
            // 
            this.batterypicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.batterypicture.Image = global::CydaNix.Properties.Resources.batterycaution;
            this.batterypicture.Location = new System.Drawing.Point(39, 189);
            this.batterypicture.Name = "batterypicture";
            this.batterypicture.Size = new System.Drawing.Size(52, 52);
            this.batterypicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.batterypicture.TabIndex = 21;
            this.batterypicture.TabStop = false;
            this.toolTip.SetToolTip(this.batterypicture, "Generate report of transactions based on selected criteria.");
            this.batterypicture.Click += new System.EventHandler(this.batterypicture_Click);
            this.batterypicture.MouseEnter += new System.EventHandler(this.battery_MouseEnter);
            this.batterypicture.MouseLeave += new System.EventHandler(this.battery_MouseLeave);
            // 
            // pendinglabel
            // 
            this.pendinglabel.AutoSize = true;
            this.pendinglabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pendinglabel.Location = new System.Drawing.Point(111, 90);
            this.pendinglabel.Name = "pendinglabel";
            this.pendinglabel.Size = new System.Drawing.Size(118, 17);
            this.pendinglabel.TabIndex = 14;
            this.pendinglabel.Text = "Pending iButtons";
            this.pendinglabel.Click += new System.EventHandler(this.pendingpicture_Click);
            this.pendinglabel.MouseEnter += new System.EventHandler(this.pendingpicture_MouseEnter);
            this.pendinglabel.MouseLeave += new System.EventHandler(this.pendingpicture_MouseLeave);
            // 
            // pendingpicture
            // 
            this.pendingpicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pendingpicture.Image = global::CydaNix.Properties.Resources.pending;
            this.pendingpicture.Location = new System.Drawing.Point(39, 72);
            this.pendingpicture.Name = "pendingpicture";
            this.pendingpicture.Size = new System.Drawing.Size(52, 52);
            this.pendingpicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pendingpicture.TabIndex = 20;
            this.pendingpicture.TabStop = false;
            this.pendingpicture.Click += new System.EventHandler(this.pendingpicture_Click);
            this.pendingpicture.MouseEnter += new System.EventHandler(this.pendingpicture_MouseEnter);
            this.pendingpicture.MouseLeave += new System.EventHandler(this.pendingpicture_MouseLeave);
            // 
            // auditLabel
            // 
            this.auditLabel.AutoSize = true;
            this.auditLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.auditLabel.Location = new System.Drawing.Point(111, 148);
            this.auditLabel.Name = "auditLabel";
            this.auditLabel.Size = new System.Drawing.Size(82, 17);
            this.auditLabel.TabIndex = 15;
            this.auditLabel.Text = "View Audits";
            this.auditLabel.Click += new System.EventHandler(this.auditpicture_Click);
            this.auditLabel.MouseEnter += new System.EventHandler(this.auditpicture_MouseEnter);
            this.auditLabel.MouseLeave += new System.EventHandler(this.auditpicture_MouseLeave);
            // 
            // activeLabel
            // 
            this.activeLabel.AutoSize = true;
            this.activeLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.activeLabel.Location = new System.Drawing.Point(111, 30);
            this.activeLabel.Name = "activeLabel";
            this.activeLabel.Size = new System.Drawing.Size(104, 17);
            this.activeLabel.TabIndex = 13;
            this.activeLabel.Text = "Active iButtons";
            this.activeLabel.Click += new System.EventHandler(this.activepicture_Click);
            this.activeLabel.MouseEnter += new System.EventHandler(this.activepicture_MouseEnter);
            this.activeLabel.MouseLeave += new System.EventHandler(this.activepicture_MouseLeave);
            // 
            // auditpicture
            // 
            this.auditpicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.auditpicture.Image = global::CydaNix.Properties.Resources.audit;
            this.auditpicture.Location = new System.Drawing.Point(39, 131);
            this.auditpicture.Name = "auditpicture";
            this.auditpicture.Size = new System.Drawing.Size(52, 52);
            this.auditpicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.auditpicture.TabIndex = 18;
            this.auditpicture.TabStop = false;
            this.toolTip.SetToolTip(this.auditpicture, "Generate report of transactions based on selected criteria.");
            this.auditpicture.Click += new System.EventHandler(this.auditpicture_Click);
            this.auditpicture.MouseEnter += new System.EventHandler(this.auditpicture_MouseEnter);
            this.auditpicture.MouseLeave += new System.EventHandler(this.auditpicture_MouseLeave);
            // 
            // activepicture
            // 
            this.activepicture.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.activepicture.Image = global::CydaNix.Properties.Resources.active;
            this.activepicture.Location = new System.Drawing.Point(39, 13);
            this.activepicture.Name = "activepicture";
            this.activepicture.Size = new System.Drawing.Size(52, 52);
            this.activepicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.activepicture.TabIndex = 16;
            this.activepicture.TabStop = false;
            this.toolTip.SetToolTip(this.activepicture, "Generate report showing currently active iButtons.");
            this.activepicture.Click += new System.EventHandler(this.activepicture_Click);
            this.activepicture.MouseEnter += new System.EventHandler(this.activepicture_MouseEnter);
            this.activepicture.MouseLeave += new System.EventHandler(this.activepicture_MouseLeave);
            // 
            // cancelbutton
            // 
            this.cancelbutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cancelbutton.Location = new System.Drawing.Point(101, 267);
            this.cancelbutton.Name = "cancelbutton";
            this.cancelbutton.Size = new System.Drawing.Size(76, 28);
            this.cancelbutton.TabIndex = 19;
            this.cancelbutton.Text = "Close";
            this.cancelbutton.UseVisualStyleBackColor = true;
            // 
            // Reports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelbutton;
            this.ClientSize = new System.Drawing.Size(282, 309);
            this.Controls.Add(this.battery);
            this.Controls.Add(this.batterypicture);
            this.Controls.Add(this.pendinglabel);
            this.Controls.Add(this.pendingpicture);
            this.Controls.Add(this.auditLabel);
            this.Controls.Add(this.activeLabel);
            this.Controls.Add(this.auditpicture);
            this.Controls.Add(this.activepicture);
            this.Controls.Add(this.cancelbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "Reports";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Reports";
            ((System.ComponentModel.ISupportInitialize)(this.batterypicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pendingpicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.auditpicture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.activepicture)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label battery;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;
        private System.Windows.Forms.PictureBox batterypicture;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label pendinglabel;
        private System.Windows.Forms.PictureBox pendingpicture;
        private System.Windows.Forms.Label auditLabel;
        private System.Windows.Forms.Label activeLabel;
        private System.Windows.Forms.PictureBox auditpicture;
        private System.Windows.Forms.PictureBox activepicture;
        private System.Windows.Forms.Button cancelbutton;
    }
}
