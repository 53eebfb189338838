namespace CydaNix
{
    partial class PromptFenlefenExpressFolder
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblSMSFolder;
        private System.Windows.Forms.TextBox txtFenlefenFacilityFolderPath;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.FolderBrowserDialog fbdSMSFolder;
        private System.Windows.Forms.TextBox txtFenlefenExeFolderPath;
        private System.Windows.Forms.Button btnBrowseExe;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;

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
            this.lblSMSFolder = new System.Windows.Forms.Label();
            this.txtFenlefenFacilityFolderPath = new System.Windows.Forms.TextBox();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.fbdSMSFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.txtFenlefenExeFolderPath = new System.Windows.Forms.TextBox();
            this.btnBrowseExe = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblSMSFolder
            // 
            this.lblSMSFolder.AutoSize = true;
            this.lblSMSFolder.Location = new System.Drawing.Point(26, 171);
            this.lblSMSFolder.Name = "lblSMSFolder";
            this.lblSMSFolder.Size = new System.Drawing.Size(234, 13);
            this.lblSMSFolder.TabIndex = 0;
            this.lblSMSFolder.Text = "Facility Folder (i.e c:\\SchlagesExpress\\Facilities)";
            // 
            // txtFenlefenFacilityFolderPath
            // 
            this.txtFenlefenFacilityFolderPath.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txtFenlefenFacilityFolderPath.Location = new System.Drawing.Point(29, 187);
            this.txtFenlefenFacilityFolderPath.Name = "txtFenlefenFacilityFolderPath";
            this.txtFenlefenFacilityFolderPath.ReadOnly = true;
            this.txtFenlefenFacilityFolderPath.Size = new System.Drawing.Size(486, 20);
            this.txtFenlefenFacilityFolderPath.TabIndex = 1;
            this.txtFenlefenFacilityFolderPath.TextChanged += new System.EventHandler(this.txtFenlefenFacilityFolderPath_TextChanged);
            // 
            // btnBrowse
            // 
            this.btnBrowse.Location = new System.Drawing.Point(531, 187);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(58, 20);
            this.btnBrowse.TabIndex = 2;
            this.btnBrowse.Text = "Browse";
            this.btnBrowse.UseVisualStyleBackColor = true;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(130, 226);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(341, 226);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // txtFenlefenExeFolderPath
            // 
            this.txtFenlefenExeFolderPath.Location = new System.Drawing.Point(29, 139);
            this.txtFenlefenExeFolderPath.Name = "txtFenlefenExeFolderPath";
            this.txtFenlefenExeFolderPath.ReadOnly = true;
            this.txtFenlefenExeFolderPath.Size = new System.Drawing.Size(486, 20);
            this.txtFenlefenExeFolderPath.TabIndex = 6;
            this.txtFenlefenExeFolderPath.TextChanged += new System.EventHandler(this.txtFenlefenExeFolderPath_TextChanged);
            // 
            // btnBrowseExe
            // 
            this.btnBrowseExe.Location = new System.Drawing.Point(531, 139);
            this.btnBrowseExe.Name = "btnBrowseExe";
            this.btnBrowseExe.Size = new System.Drawing.Size(58, 20);
            this.btnBrowseExe.TabIndex = 7;
            this.btnBrowseExe.Text = "Browse";
            this.btnBrowseExe.UseVisualStyleBackColor = true;
            this.btnBrowseExe.Click += new System.EventHandler(this.btnBrowseExe_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(26, 123);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(393, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Fenlefen Express Executable (i.e. c:\\Program Files\\Fenlefen\\Fenlefen Express.exe)";
            // 
            // label2
            // 
            this.label2.AccessibleRole = System.Windows.Forms.AccessibleRole.StaticText;
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(26, 13);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(393, 17);
            this.label2.TabIndex = 8;
            this.label2.Text = "Could not locate Fenlefen Express in Default Location";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(29, 58);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(324, 17);
            this.label3.TabIndex = 9;
            this.label3.Text = "Please specify Location of Fenlefen Express";
            // 
            // PromptFenlefenExpressFolder
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(623, 277);
            this.ControlBox = false;
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtFenlefenExeFolderPath);
            this.Controls.Add(this.btnBrowseExe);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txtFenlefenFacilityFolderPath);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnBrowse);
            this.Controls.Add(this.lblSMSFolder);
            this.Name = "PromptFenlefenExpressFolder";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Specify Location of Fenlefen Express";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
