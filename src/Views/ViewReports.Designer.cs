namespace CydaNix.Views
{
    partial class ViewReports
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
            this.helpButton = new System.Windows.Forms.Button();
            this.closebutton = new System.Windows.Forms.Button();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.Inpanel = new System.Windows.Forms.Panel();
            this.Outpanel = new System.Windows.Forms.Panel();
            this.Printbutton = new System.Windows.Forms.Button();
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.Outpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // helpButton
            // 
            this.helpButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpButton.Location = new System.Drawing.Point(562, 384);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(75, 28);
            this.helpButton.TabIndex = 6;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // closebutton
            // 
            this.closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closebutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closebutton.Location = new System.Drawing.Point(364, 384);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(75, 28);
            this.closebutton.TabIndex = 5;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            // 
            // Inpanel
            // 
            this.Inpanel.AutoScroll = true;
            this.Inpanel.BackColor = System.Drawing.SystemColors.Window;
            this.Inpanel.Location = new System.Drawing.Point(3, 3);
            this.Inpanel.Name = "Inpanel";
            this.Inpanel.Size = new System.Drawing.Size(762, 370);
            this.Inpanel.TabIndex = 0;
            this.Inpanel.Paint += new System.Windows.Forms.PaintEventHandler(this.Inpanel_Paint);
            // 
            // Outpanel
            // 
            this.Outpanel.AutoScroll = true;
            this.Outpanel.BackColor = System.Drawing.SystemColors.Window;
            this.Outpanel.Controls.Add(this.Inpanel);
            this.Outpanel.Location = new System.Drawing.Point(7, 5);
            this.Outpanel.Name = "Outpanel";
            this.Outpanel.Size = new System.Drawing.Size(789, 373);
            this.Outpanel.TabIndex = 7;
            // 
            // Printbutton
            // 
            this.Printbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Printbutton.Location = new System.Drawing.Point(166, 384);
            this.Printbutton.Name = "Printbutton";
            this.Printbutton.Size = new System.Drawing.Size(75, 28);
            this.Printbutton.TabIndex = 4;
            this.Printbutton.Text = "Print";
            this.Printbutton.UseVisualStyleBackColor = true;
            this.Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            // 
            // ViewReports
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(803, 416);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.closebutton);
            this.Controls.Add(this.Outpanel);
            this.Controls.Add(this.Printbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewReports";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View Reports";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.View_Report_FormClosing);
            this.Outpanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Panel Inpanel;
        private System.Windows.Forms.Panel Outpanel;
        private System.Windows.Forms.Button Printbutton;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;
    }
}
