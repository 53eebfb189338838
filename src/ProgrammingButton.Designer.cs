using System;
using Microsoft.VisualBasic;
using System.Windows.Forms;
using System.Data.Linq;

namespace CydaNix
{
    public partial class ProgrammingButton
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        private Label oldid;
        private Label statuslabel;
        private Label label2;
        private Label newid;
        private Button update;
        private Button close;
        private Label label1;
        private Label label3;
        private System.ComponentModel.BackgroundWorker backgroundWorker;
        private Button helpButton;
        private HelpProvider CNetHelpProvider;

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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            oldid = new Label();
            statuslabel = new Label();
            label2 = new Label();
            newid = new Label();
            update = new Button();
            close = new Button();
            label1 = new Label();
            label3 = new Label();
            helpButton = new Button();
            CNetHelpProvider = new HelpProvider();
            SuspendLayout();
            // 
            // oldid
            // 
            oldid.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            oldid.Location = new System.Drawing.Point(54, 30);
            oldid.Name = "oldid";
            oldid.Size = new System.Drawing.Size(184, 22);
            oldid.TabIndex = 0;
            oldid.Text = "OldID";
            oldid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // statuslabel
            // 
            statuslabel.Anchor = AnchorStyles.None;
            statuslabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            statuslabel.Location = new System.Drawing.Point(12, 195);
            statuslabel.Name = "statuslabel";
            statuslabel.Size = new System.Drawing.Size(268, 22);
            statuslabel.TabIndex = 11;
            statuslabel.Text = " Please wait...";
            statuslabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label2.Location = new System.Drawing.Point(88, 177);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(120, 18);
            label2.TabIndex = 10;
            label2.Text = "Reader Status:";
            // 
            // newid
            // 
            newid.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            newid.Location = new System.Drawing.Point(54, 82);
            newid.Name = "newid";
            newid.Size = new System.Drawing.Size(184, 22);
            newid.TabIndex = 12;
            newid.Text = "NewID";
            newid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // update
            // 
            update.Enabled = false;
            update.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            update.Location = new System.Drawing.Point(109, 132);
            update.Name = "update";
            update.Size = new System.Drawing.Size(75, 28);
            update.TabIndex = 1;
            update.Text = "Update";
            update.UseVisualStyleBackColor = true;
            update.Click += new EventHandler(update_Click);
            // 
            // close
            // 
            close.DialogResult = DialogResult.Cancel;
            close.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            close.Location = new System.Drawing.Point(51, 226);
            close.Name = "close";
            close.Size = new System.Drawing.Size(75, 28);
            close.TabIndex = 2;
            close.Text = "Close";
            close.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label1.Location = new System.Drawing.Point(44, 13);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(205, 17);
            label1.TabIndex = 15;
            label1.Text = "Existing Programming iButton:";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            label3.Location = new System.Drawing.Point(55, 65);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(183, 17);
            label3.TabIndex = 16;
            label3.Text = "New Programming iButton:";
            // 
            // helpButton
            // 
            helpButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            helpButton.Location = new System.Drawing.Point(167, 226);
            helpButton.Name = "helpButton";
            helpButton.Size = new System.Drawing.Size(75, 28);
            helpButton.TabIndex = 3;
            helpButton.Text = "Help";
            helpButton.UseVisualStyleBackColor = true;
            helpButton.Click += new System.EventHandler(helpButton_Click);
            // 
            // ProgrammingButton
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = close;
            ClientSize = new System.Drawing.Size(292, 266);
            Controls.Add(helpButton);
            Controls.Add(label3);
            Controls.Add(label1);
            Controls.Add(close);
            Controls.Add(update);
            Controls.Add(newid);
            Controls.Add(statuslabel);
            Controls.Add(label2);
            Controls.Add(oldid);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            CNetHelpProvider.SetHelpKeyword(this, "Fenlefen_Vendor_Key_Form_ProgrammingButton.htm");
            CNetHelpProvider.SetHelpNavigator(this, HelpNavigator.Topic);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "ProgrammingButton";
            CNetHelpProvider.SetShowHelp(this, true);
            ShowIcon = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Programming iButton";
            FormClosing += new FormClosingEventHandler(ProgrammingButton_FormClosing);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
