namespace CydaNix
{
    partial class ViewReport
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button closebutton;
        private System.Windows.Forms.Button Printbutton;
        private System.Windows.Forms.Panel Outpanel;
        private System.Windows.Forms.Panel Inpanel;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Windows.Forms.Button button1;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                TheBitmap.Dispose();
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.closebutton = new System.Windows.Forms.Button();
            this.Printbutton = new System.Windows.Forms.Button();
            this.Outpanel = new System.Windows.Forms.Panel();
            this.Inpanel = new System.Windows.Forms.Panel();
            this.printDialog = new System.Windows.Forms.PrintDialog();
            this.button1 = new System.Windows.Forms.Button();
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.Outpanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // closebutton
            // 
            this.closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.closebutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.closebutton.Location = new System.Drawing.Point(369, 391);
            this.closebutton.Name = "closebutton";
            this.closebutton.Size = new System.Drawing.Size(75, 28);
            this.closebutton.TabIndex = 2;
            this.closebutton.Text = "Close";
            this.closebutton.UseVisualStyleBackColor = true;
            // 
            // Printbutton
            // 
            this.Printbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Printbutton.Location = new System.Drawing.Point(171, 391);
            this.Printbutton.Name = "Printbutton";
            this.Printbutton.Size = new System.Drawing.Size(75, 28);
            this.Printbutton.TabIndex = 1;
            this.Printbutton.Text = "Print";
            this.Printbutton.UseVisualStyleBackColor = true;
            this.Printbutton.Click += new System.EventHandler(this.Printbutton_Click);
            // 
            // Outpanel
            // 
            this.Outpanel.AutoScroll = true;
            this.Outpanel.BackColor = System.Drawing.SystemColors.Window;
            this.Outpanel.Controls.Add(this.Inpanel);
            this.Outpanel.Location = new System.Drawing.Point(12, 12);
            this.Outpanel.Name = "Outpanel";
            this.Outpanel.Size = new System.Drawing.Size(789, 373);
            this.Outpanel.TabIndex = 3;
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
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.button1.Location = new System.Drawing.Point(567, 391);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 28);
            this.button1.TabIndex = 3;
            this.button1.Text = "Help";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // ViewReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.closebutton;
            this.ClientSize = new System.Drawing.Size(813, 426);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.Outpanel);
            this.Controls.Add(this.Printbutton);
            this.Controls.Add(this.closebutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.CNetHelpProvider.SetHelpKeyword(this, "Fenlefen_Vendor_Key_Form_View_Report.htm");
            this.CNetHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewReport";
            this.CNetHelpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "View Report";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.View_Report_FormClosing);
            this.Outpanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
