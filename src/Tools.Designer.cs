namespace CydaNix
{
    partial class Tools
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.Closebutton = new System.Windows.Forms.Button();
            this.changeLabel = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.pictureEdit = new System.Windows.Forms.PictureBox();
            this.pictureProgram = new System.Windows.Forms.PictureBox();
            this.editLabel = new System.Windows.Forms.Label();
            this.starts = new System.Windows.Forms.ComboBox();
            this.ends = new System.Windows.Forms.ComboBox();
            this.helpButton = new System.Windows.Forms.Button();
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgram)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(55, 161);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(101, 16);
            this.label1.TabIndex = 3;
            this.label1.Text = "Work day starts";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(192, 161);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(96, 16);
            this.label2.TabIndex = 5;
            this.label2.Text = "Work day ends";
            // 
            // Closebutton
            // 
            this.Closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Closebutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Closebutton.Location = new System.Drawing.Point(51, 231);
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Size = new System.Drawing.Size(106, 28);
            this.Closebutton.TabIndex = 5;
            this.Closebutton.Text = "Close";
            this.Closebutton.UseVisualStyleBackColor = true;
            // 
            // changeLabel
            // 
            this.changeLabel.AutoSize = true;
            this.changeLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.changeLabel.Location = new System.Drawing.Point(101, 41);
            this.changeLabel.Name = "changeLabel";
            this.changeLabel.Size = new System.Drawing.Size(201, 17);
            this.changeLabel.TabIndex = 1;
            this.changeLabel.Text = "Change Programming iButton";
            this.changeLabel.MouseLeave += new System.EventHandler(this.pictureProgram_MouseLeave);
            this.changeLabel.Click += new System.EventHandler(this.pictureProgram_Click);
            this.changeLabel.MouseEnter += new System.EventHandler(this.pictureProgram_MouseEnter);
            // 
            // pictureEdit
            // 
            this.pictureEdit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureEdit.Image = global::CydaNix.Properties.Resources.kedit;
            this.pictureEdit.Location = new System.Drawing.Point(41, 84);
            this.pictureEdit.Name = "pictureEdit";
            this.pictureEdit.Size = new System.Drawing.Size(52, 52);
            this.pictureEdit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureEdit.TabIndex = 16;
            this.pictureEdit.TabStop = false;
            this.toolTip.SetToolTip(this.pictureEdit, "Change Activity descriptions");
            this.pictureEdit.MouseLeave += new System.EventHandler(this.pictureEdit_MouseLeave);
            this.pictureEdit.Click += new System.EventHandler(this.pictureEdit_Click);
            this.pictureEdit.MouseEnter += new System.EventHandler(this.pictureEdit_MouseEnter);
            // 
            // pictureProgram
            // 
            this.pictureProgram.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pictureProgram.Image = global::CydaNix.Properties.Resources.ProgramKey;
            this.pictureProgram.Location = new System.Drawing.Point(41, 26);
            this.pictureProgram.Name = "pictureProgram";
            this.pictureProgram.Size = new System.Drawing.Size(52, 52);
            this.pictureProgram.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureProgram.TabIndex = 12;
            this.pictureProgram.TabStop = false;
            this.toolTip.SetToolTip(this.pictureProgram, "Register or change the Programming iButton's ID.");
            this.pictureProgram.MouseLeave += new System.EventHandler(this.pictureProgram_MouseLeave);
            this.pictureProgram.Click += new System.EventHandler(this.pictureProgram_Click);
            this.pictureProgram.MouseEnter += new System.EventHandler(this.pictureProgram_MouseEnter);
            // 
            // editLabel
            // 
            this.editLabel.AutoSize = true;
            this.editLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.editLabel.Location = new System.Drawing.Point(104, 99);
            this.editLabel.Name = "editLabel";
            this.editLabel.Size = new System.Drawing.Size(94, 17);
            this.editLabel.TabIndex = 2;
            this.editLabel.Text = "Edit Activities";
            this.editLabel.MouseLeave += new System.EventHandler(this.pictureEdit_MouseLeave);
            this.editLabel.Click += new System.EventHandler(this.pictureEdit_Click);
            this.editLabel.MouseEnter += new System.EventHandler(this.pictureEdit_MouseEnter);
            // 
            // starts
            // 
            this.starts.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.starts.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.starts.FormattingEnabled = true;
            this.starts.Location = new System.Drawing.Point(62, 180);
            this.starts.Name = "starts";
            this.starts.Size = new System.Drawing.Size(84, 25);
            this.starts.TabIndex = 3;
            this.starts.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.starts_KeyPress);
            this.starts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_Down);
            // 
            // ends
            // 
            this.ends.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ends.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ends.FormattingEnabled = true;
            this.ends.Location = new System.Drawing.Point(197, 180);
            this.ends.Name = "ends";
            this.ends.Size = new System.Drawing.Size(84, 25);
            this.ends.TabIndex = 4;
            this.ends.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.starts_KeyPress);
            this.ends.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_Down);
            // 
            // helpButton
            // 
            this.helpButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.helpButton.Location = new System.Drawing.Point(186, 231);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(106, 28);
            this.helpButton.TabIndex = 6;
            this.helpButton.Text = "Help";
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.helpButton_Click);
            // 
            // Tools
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Closebutton;
            this.ClientSize = new System.Drawing.Size(342, 279);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.ends);
            this.Controls.Add(this.starts);
            this.Controls.Add(this.editLabel);
            this.Controls.Add(this.pictureEdit);
            this.Controls.Add(this.changeLabel);
            this.Controls.Add(this.pictureProgram);
            this.Controls.Add(this.Closebutton);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.CNetHelpProvider.SetHelpKeyword(this, "Fenlefen_Vendor_Key_Form_Tools.htm");
            this.CNetHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Tools";
            this.CNetHelpProvider.SetShowHelp(this, true);
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tools";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Tools_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.pictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureProgram)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button Closebutton;
        private System.Windows.Forms.PictureBox pictureProgram;
        private System.Windows.Forms.Label changeLabel;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label editLabel;
        private System.Windows.Forms.PictureBox pictureEdit;
        private System.Windows.Forms.ComboBox starts;
        private System.Windows.Forms.ComboBox ends;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;
    }
}
