namespace CydaNix.Views
{
	partial class MainMenu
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenu));
			this.programIbuttonLabel = new System.Windows.Forms.Label();
			this.usersLabel = new System.Windows.Forms.Label();
			this.reportsLabel = new System.Windows.Forms.Label();
			this.fenlefenExpressLabel = new System.Windows.Forms.Label();
			this.retrieveAuditsLabel = new System.Windows.Forms.Label();
			this.toolsLabel = new System.Windows.Forms.Label();
			this.exitLabel = new System.Windows.Forms.Label();
			this.logoutLabel = new System.Windows.Forms.Label();
			this.facilityInfo = new System.Windows.Forms.StatusStrip();
			this.facilityName = new System.Windows.Forms.ToolStripStatusLabel();
			this.operatorName = new System.Windows.Forms.ToolStripStatusLabel();
			this.currentDate = new System.Windows.Forms.ToolStripStatusLabel();
			this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
			this.facilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.backupVendorAccessDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.restoreVendorAccessDataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.logOutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitProgramToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.auditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.retrieveAuditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.programIButtonForAuditRetrievalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.viewAuditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.contentsAndIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.troubleshootingContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exitPicBox = new System.Windows.Forms.PictureBox();
			this.LogOutPicBox = new System.Windows.Forms.PictureBox();
			this.fenlefenExpressPicBox = new System.Windows.Forms.PictureBox();
			this.auditPicBox = new System.Windows.Forms.PictureBox();
			this.toolsPicBox = new System.Windows.Forms.PictureBox();
			this.reportsPicBox = new System.Windows.Forms.PictureBox();
			this.usersPicBox = new System.Windows.Forms.PictureBox();
			this.programIbuttonsPicBox = new System.Windows.Forms.PictureBox();
			this.timerForFenlefenExpress = new System.Windows.Forms.Timer(this.components);
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
			this.facilityInfo.SuspendLayout();
			this.mainMenuStrip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.exitPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.LogOutPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.fenlefenExpressPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.auditPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.toolsPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.reportsPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.usersPicBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.programIbuttonsPicBox)).BeginInit();
			this.SuspendLayout();
			// 
			// programIbuttonLabel
			// 
			this.programIbuttonLabel.AutoSize = true;
			this.programIbuttonLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.programIbuttonLabel.Location = new System.Drawing.Point(97, 90);
			this.programIbuttonLabel.Name = "programIbuttonLabel";
			this.programIbuttonLabel.Size = new System.Drawing.Size(122, 17);
			this.programIbuttonLabel.TabIndex = 2;
			this.programIbuttonLabel.Text = "Program iButtons";
			this.programIbuttonLabel.Click += new System.EventHandler(this.programIbuttonsPicBox_Click);
			this.programIbuttonLabel.MouseEnter += new System.EventHandler(this.programPic_Enter);
			this.programIbuttonLabel.MouseLeave += new System.EventHandler(this.programPic_Leave);
			// 
			// usersLabel
			// 
			this.usersLabel.AutoSize = true;
			this.usersLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.usersLabel.Location = new System.Drawing.Point(97, 148);
			this.usersLabel.Name = "usersLabel";
			this.usersLabel.Size = new System.Drawing.Size(47, 17);
			this.usersLabel.TabIndex = 4;
			this.usersLabel.Text = "Users";
			this.usersLabel.Click += new System.EventHandler(this.usersPicBox_Click);
			this.usersLabel.MouseEnter += new System.EventHandler(this.usersPic_Enter);
			this.usersLabel.MouseLeave += new System.EventHandler(this.usersPic_Leave);
			// 
			// reportsLabel
			// 
			this.reportsLabel.AutoSize = true;
			this.reportsLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.reportsLabel.Location = new System.Drawing.Point(97, 206);
			this.reportsLabel.Name = "reportsLabel";
			this.reportsLabel.Size = new System.Drawing.Size(60, 17);
			this.reportsLabel.TabIndex = 6;
			this.reportsLabel.Text = "Reports";
			this.reportsLabel.Click += new System.EventHandler(this.reportsPicBox_Click);
			this.reportsLabel.MouseEnter += new System.EventHandler(this.reportPic_Enter);
			this.reportsLabel.MouseLeave += new System.EventHandler(this.reportPic_Leave);
			// 
			// fenlefenExpressLabel
			// 
			this.fenlefenExpressLabel.AutoSize = true;
			this.fenlefenExpressLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.fenlefenExpressLabel.Location = new System.Drawing.Point(290, 148);
			this.fenlefenExpressLabel.Name = "fenlefenExpressLabel";
			this.fenlefenExpressLabel.Size = new System.Drawing.Size(119, 17);
			this.fenlefenExpressLabel.TabIndex = 12;
			this.fenlefenExpressLabel.Text = "Fenlefen Express";
			this.fenlefenExpressLabel.Click += new System.EventHandler(this.FenlefenExpress_Click);
			this.fenlefenExpressLabel.MouseEnter += new System.EventHandler(this.fenlefenExpressPic_Enter);
			this.fenlefenExpressLabel.MouseLeave += new System.EventHandler(this.fenlefenExpressPic_Leave);
			// 
			// retrieveAuditsLabel
			// 
			this.retrieveAuditsLabel.AutoSize = true;
			this.retrieveAuditsLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.retrieveAuditsLabel.Location = new System.Drawing.Point(303, 90);
			this.retrieveAuditsLabel.Name = "retrieveAuditsLabel";
			this.retrieveAuditsLabel.Size = new System.Drawing.Size(105, 17);
			this.retrieveAuditsLabel.TabIndex = 10;
			this.retrieveAuditsLabel.Text = "Retrieve Audits";
			this.retrieveAuditsLabel.Click += new System.EventHandler(this.auditPicBox_Click);
			this.retrieveAuditsLabel.MouseEnter += new System.EventHandler(this.retrieveAuditsPic_Enter);
			this.retrieveAuditsLabel.MouseLeave += new System.EventHandler(this.retrieveAuditsPic_Leave);
			// 
			// toolsLabel
			// 
			this.toolsLabel.AutoSize = true;
			this.toolsLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.toolsLabel.Location = new System.Drawing.Point(97, 264);
			this.toolsLabel.Name = "toolsLabel";
			this.toolsLabel.Size = new System.Drawing.Size(42, 17);
			this.toolsLabel.TabIndex = 8;
			this.toolsLabel.Text = "Tools";
			this.toolsLabel.Click += new System.EventHandler(this.toolsPicBox_Click);
			this.toolsLabel.MouseEnter += new System.EventHandler(this.toolPic_Enter);
			this.toolsLabel.MouseLeave += new System.EventHandler(this.toolPic_Leave);
			// 
			// exitLabel
			// 
			this.exitLabel.AutoSize = true;
			this.exitLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.exitLabel.Location = new System.Drawing.Point(377, 264);
			this.exitLabel.Name = "exitLabel";
			this.exitLabel.Size = new System.Drawing.Size(32, 17);
			this.exitLabel.TabIndex = 16;
			this.exitLabel.Text = "Exit";
			this.exitLabel.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
			this.exitLabel.MouseEnter += new System.EventHandler(this.exitPic_Enter);
			this.exitLabel.MouseLeave += new System.EventHandler(this.exitPic_Leave);
			// 
			// logoutLabel
			// 
			this.logoutLabel.AutoSize = true;
			this.logoutLabel.Font = new System.Drawing.Font("Arial", 11.25F);
			this.logoutLabel.Location = new System.Drawing.Point(353, 206);
			this.logoutLabel.Name = "logoutLabel";
			this.logoutLabel.Size = new System.Drawing.Size(60, 17);
			this.logoutLabel.TabIndex = 14;
			this.logoutLabel.Text = "Log Out";
			this.logoutLabel.Click += new System.EventHandler(this.LogOutPicBox_Click);
			this.logoutLabel.MouseEnter += new System.EventHandler(this.logoutPic_Enter);
			this.logoutLabel.MouseLeave += new System.EventHandler(this.logoutPic_Leave);
			// 
			// facilityInfo
			// 
			this.facilityInfo.AutoSize = false;
			this.facilityInfo.BackColor = System.Drawing.SystemColors.Control;
			this.facilityInfo.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.facilityName,
			this.operatorName,
			this.currentDate});
			this.facilityInfo.Location = new System.Drawing.Point(0, 347);
			this.facilityInfo.Name = "facilityInfo";
			this.facilityInfo.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
			this.facilityInfo.Size = new System.Drawing.Size(502, 24);
			this.facilityInfo.SizingGrip = false;
			this.facilityInfo.TabIndex = 17;
			this.facilityInfo.Text = "facilityInfo";
			// 
			// facilityName
			// 
			this.facilityName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
			this.facilityName.Name = "facilityName";
			this.facilityName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.facilityName.Size = new System.Drawing.Size(88, 19);
			this.facilityName.Text = "facilityName";
			// 
			// operatorName
			// 
			this.operatorName.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
			this.operatorName.Name = "operatorName";
			this.operatorName.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.operatorName.Size = new System.Drawing.Size(101, 19);
			this.operatorName.Text = "Operator name";
			// 
			// currentDate
			// 
			this.currentDate.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
			this.currentDate.Name = "currentDate";
			this.currentDate.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
			this.currentDate.Size = new System.Drawing.Size(44, 19);
			this.currentDate.Text = "date";
			// 
			// mainMenuStrip
			// 
			this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.facilityToolStripMenuItem,
			this.auditsToolStripMenuItem,
			this.helpToolStripMenuItem});
			this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
			this.mainMenuStrip.Name = "mainMenuStrip";
			this.mainMenuStrip.Size = new System.Drawing.Size(502, 25);
			this.mainMenuStrip.TabIndex = 18;
			this.mainMenuStrip.Text = "menuStrip1";
			// 
			// facilityToolStripMenuItem
			// 
			this.facilityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.backupVendorAccessDataToolStripMenuItem,
			this.restoreVendorAccessDataToolStripMenuItem,
			this.exitToolStripMenuItem});
			this.facilityToolStripMenuItem.Font = new System.Drawing.Font("Arial", 11.25F);
			this.facilityToolStripMenuItem.Name = "facilityToolStripMenuItem";
			this.facilityToolStripMenuItem.Size = new System.Drawing.Size(65, 21);
			this.facilityToolStripMenuItem.Text = "Facility";
			// 
			// backupVendorAccessDataToolStripMenuItem
			// 
			this.backupVendorAccessDataToolStripMenuItem.Name = "backupVendorAccessDataToolStripMenuItem";
			this.backupVendorAccessDataToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.backupVendorAccessDataToolStripMenuItem.Text = "Backup Vendor Access Data";
			this.backupVendorAccessDataToolStripMenuItem.Click += new System.EventHandler(this.backupFacilityToolStripMenuItem_Click);
			// 
			// restoreVendorAccessDataToolStripMenuItem
			// 
			this.restoreVendorAccessDataToolStripMenuItem.Name = "restoreVendorAccessDataToolStripMenuItem";
			this.restoreVendorAccessDataToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.restoreVendorAccessDataToolStripMenuItem.Text = "Restore Vendor Access Data";
			this.restoreVendorAccessDataToolStripMenuItem.Click += new System.EventHandler(this.restoreBackupToolStripMenuItem_Click);
			// 
			// exitToolStripMenuItem
			// 
			this.exitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.logOutToolStripMenuItem,
			this.exitProgramToolStripMenuItem});
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Size = new System.Drawing.Size(264, 22);
			this.exitToolStripMenuItem.Text = "Exit";
			// 
			// logOutToolStripMenuItem
			// 
			this.logOutToolStripMenuItem.Name = "logOutToolStripMenuItem";
			this.logOutToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.logOutToolStripMenuItem.Text = "Log out";
			this.logOutToolStripMenuItem.Click += new System.EventHandler(this.LogOutPicBox_Click);
			// 
			// exitProgramToolStripMenuItem
			// 
			this.exitProgramToolStripMenuItem.Name = "exitProgramToolStripMenuItem";
			this.exitProgramToolStripMenuItem.Size = new System.Drawing.Size(161, 22);
			this.exitProgramToolStripMenuItem.Text = "Exit Program";
			this.exitProgramToolStripMenuItem.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
			// 
			// auditsToolStripMenuItem
			// 
			this.auditsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.retrieveAuditsToolStripMenuItem,
			this.programIButtonForAuditRetrievalToolStripMenuItem,
			this.viewAuditsToolStripMenuItem});
			this.auditsToolStripMenuItem.Font = new System.Drawing.Font("Arial", 11.25F);
			this.auditsToolStripMenuItem.Name = "auditsToolStripMenuItem";
			this.auditsToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
			this.auditsToolStripMenuItem.Text = "Audits";
			// 
			// retrieveAuditsToolStripMenuItem
			// 
			this.retrieveAuditsToolStripMenuItem.Name = "retrieveAuditsToolStripMenuItem";
			this.retrieveAuditsToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.retrieveAuditsToolStripMenuItem.Text = "Retrieve Audits";
			this.retrieveAuditsToolStripMenuItem.Click += new System.EventHandler(this.auditPicBox_Click);
			// 
			// programIButtonForAuditRetrievalToolStripMenuItem
			// 
			this.programIButtonForAuditRetrievalToolStripMenuItem.Name = "programIButtonForAuditRetrievalToolStripMenuItem";
			this.programIButtonForAuditRetrievalToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.programIButtonForAuditRetrievalToolStripMenuItem.Text = "Program iButton for Audit Retrieval";
			this.programIButtonForAuditRetrievalToolStripMenuItem.Click += new System.EventHandler(this.programIButtonForAuditRetrievalToolStripMenuItem_Click);
			// 
			// viewAuditsToolStripMenuItem
			// 
			this.viewAuditsToolStripMenuItem.Name = "viewAuditsToolStripMenuItem";
			this.viewAuditsToolStripMenuItem.Size = new System.Drawing.Size(299, 22);
			this.viewAuditsToolStripMenuItem.Text = "View Audits";
			this.viewAuditsToolStripMenuItem.Click += new System.EventHandler(this.viewAuditsToolStripMenuItem_Click);
			// 
			// helpToolStripMenuItem
			// 
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.contentsAndIndexToolStripMenuItem,
			this.troubleshootingContactToolStripMenuItem,
			this.aboutToolStripMenuItem});
			this.helpToolStripMenuItem.Font = new System.Drawing.Font("Arial", 11.25F);
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Size = new System.Drawing.Size(49, 21);
			this.helpToolStripMenuItem.Text = "Help";
			// 
			// contentsAndIndexToolStripMenuItem
			// 
			this.contentsAndIndexToolStripMenuItem.Name = "contentsAndIndexToolStripMenuItem";
			this.contentsAndIndexToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
			this.contentsAndIndexToolStripMenuItem.Text = "Contents and Index";
			this.contentsAndIndexToolStripMenuItem.Click += new System.EventHandler(this.contentsAndIndexToolStripMenuItem_Click);
			// 
			// troubleshootingContactToolStripMenuItem
			// 
			this.troubleshootingContactToolStripMenuItem.Name = "troubleshootingContactToolStripMenuItem";
			this.troubleshootingContactToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
			this.troubleshootingContactToolStripMenuItem.Text = "Troubleshooting Contact";
			this.troubleshootingContactToolStripMenuItem.Click += new System.EventHandler(this.troubleshootingContactToolStripMenuItem_Click);
			// 
			// aboutToolStripMenuItem
			// 
			this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
			this.aboutToolStripMenuItem.Size = new System.Drawing.Size(234, 22);
			this.aboutToolStripMenuItem.Text = "About";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			// 
			// exitPicBox
			// 
			this.exitPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.exitPicBox.Image = global::CydaNix.Properties.Resources.exit;
			this.exitPicBox.Location = new System.Drawing.Point(425, 246);
			this.exitPicBox.Name = "exitPicBox";
			this.exitPicBox.Size = new System.Drawing.Size(52, 52);
			this.exitPicBox.TabIndex = 15;
			this.exitPicBox.TabStop = false;
			this.exitPicBox.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
			this.exitPicBox.MouseEnter += new System.EventHandler(this.exitPic_Enter);
			this.exitPicBox.MouseLeave += new System.EventHandler(this.exitPic_Leave);
			// 
			// LogOutPicBox
			// 
			this.LogOutPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LogOutPicBox.Image = global::CydaNix.Properties.Resources.forward;
			this.LogOutPicBox.Location = new System.Drawing.Point(425, 188);
			this.LogOutPicBox.Name = "LogOutPicBox";
			this.LogOutPicBox.Size = new System.Drawing.Size(52, 52);
			this.LogOutPicBox.TabIndex = 13;
			this.LogOutPicBox.TabStop = false;
			this.LogOutPicBox.Click += new System.EventHandler(this.LogOutPicBox_Click);
			this.LogOutPicBox.MouseEnter += new System.EventHandler(this.logoutPic_Enter);
			this.LogOutPicBox.MouseLeave += new System.EventHandler(this.logoutPic_Leave);
			// 
			// fenlefenExpressPicBox
			// 
			this.fenlefenExpressPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.fenlefenExpressPicBox.Image = ((System.Drawing.Image)(resources.GetObject("fenlefenExpressPicBox.Image")));
			this.fenlefenExpressPicBox.Location = new System.Drawing.Point(425, 130);
			this.fenlefenExpressPicBox.Name = "fenlefenExpressPicBox";
			this.fenlefenExpressPicBox.Size = new System.Drawing.Size(52, 52);
			this.fenlefenExpressPicBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.fenlefenExpressPicBox.TabIndex = 11;
			this.fenlefenExpressPicBox.TabStop = false;
			this.fenlefenExpressPicBox.Click += new System.EventHandler(this.FenlefenExpress_Click);
			this.fenlefenExpressPicBox.MouseEnter += new System.EventHandler(this.fenlefenExpressPic_Enter);
			this.fenlefenExpressPicBox.MouseLeave += new System.EventHandler(this.fenlefenExpressPic_Leave);
			// 
			// auditPicBox
			// 
			this.auditPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.auditPicBox.Image = global::CydaNix.Properties.Resources.read;
			this.auditPicBox.Location = new System.Drawing.Point(425, 72);
			this.auditPicBox.Name = "auditPicBox";
			this.auditPicBox.Size = new System.Drawing.Size(52, 52);
			this.auditPicBox.TabIndex = 9;
			this.auditPicBox.TabStop = false;
			this.auditPicBox.Click += new System.EventHandler(this.auditPicBox_Click);
			this.auditPicBox.MouseEnter += new System.EventHandler(this.retrieveAuditsPic_Enter);
			this.auditPicBox.MouseLeave += new System.EventHandler(this.retrieveAuditsPic_Leave);
			// 
			// toolsPicBox
			// 
			this.toolsPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.toolsPicBox.Image = global::CydaNix.Properties.Resources.package_settings;
			this.toolsPicBox.Location = new System.Drawing.Point(26, 246);
			this.toolsPicBox.Name = "toolsPicBox";
			this.toolsPicBox.Size = new System.Drawing.Size(52, 52);
			this.toolsPicBox.TabIndex = 7;
			this.toolsPicBox.TabStop = false;
			this.toolsPicBox.Click += new System.EventHandler(this.toolsPicBox_Click);
			this.toolsPicBox.MouseEnter += new System.EventHandler(this.toolPic_Enter);
			this.toolsPicBox.MouseLeave += new System.EventHandler(this.toolPic_Leave);
			// 
			// reportsPicBox
			// 
			this.reportsPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.reportsPicBox.Image = global::CydaNix.Properties.Resources.printer1;
			this.reportsPicBox.Location = new System.Drawing.Point(26, 188);
			this.reportsPicBox.Name = "reportsPicBox";
			this.reportsPicBox.Size = new System.Drawing.Size(52, 52);
			this.reportsPicBox.TabIndex = 5;
			this.reportsPicBox.TabStop = false;
			this.reportsPicBox.Click += new System.EventHandler(this.reportsPicBox_Click);
			this.reportsPicBox.MouseEnter += new System.EventHandler(this.reportPic_Enter);
			this.reportsPicBox.MouseLeave += new System.EventHandler(this.reportPic_Leave);
			// 
			// usersPicBox
			// 
			this.usersPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.usersPicBox.Image = global::CydaNix.Properties.Resources.msn;
			this.usersPicBox.Location = new System.Drawing.Point(26, 130);
			this.usersPicBox.Name = "usersPicBox";
			this.usersPicBox.Size = new System.Drawing.Size(52, 52);
			this.usersPicBox.TabIndex = 3;
			this.usersPicBox.TabStop = false;
			this.usersPicBox.Click += new System.EventHandler(this.usersPicBox_Click);
			this.usersPicBox.MouseEnter += new System.EventHandler(this.usersPic_Enter);
			this.usersPicBox.MouseLeave += new System.EventHandler(this.usersPic_Leave);
			// 
			// programIbuttonsPicBox
			// 
			this.programIbuttonsPicBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.programIbuttonsPicBox.Image = ((System.Drawing.Image)(resources.GetObject("programIbuttonsPicBox.Image")));
			this.programIbuttonsPicBox.Location = new System.Drawing.Point(26, 72);
			this.programIbuttonsPicBox.Name = "programIbuttonsPicBox";
			this.programIbuttonsPicBox.Size = new System.Drawing.Size(52, 52);
			this.programIbuttonsPicBox.TabIndex = 1;
			this.programIbuttonsPicBox.TabStop = false;
			this.programIbuttonsPicBox.Click += new System.EventHandler(this.programIbuttonsPicBox_Click);
			this.programIbuttonsPicBox.MouseEnter += new System.EventHandler(this.programPic_Enter);
			this.programIbuttonsPicBox.MouseLeave += new System.EventHandler(this.programPic_Leave);
			// 
			// timerForFenlefenExpress
			// 
			this.timerForFenlefenExpress.Enabled = true;
			this.timerForFenlefenExpress.Interval = 1000;
			this.timerForFenlefenExpress.Tick += new System.EventHandler(this.timer_Tick);
			// 
			// openFileDialog
			// 
			this.openFileDialog.FileName = "openFileDialog1";
			// 
			// MainMenu
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(502, 371);
			this.Controls.Add(this.facilityInfo);
			this.Controls.Add(this.mainMenuStrip);
			this.Controls.Add(this.exitLabel);
			this.Controls.Add(this.exitPicBox);
			this.Controls.Add(this.logoutLabel);
			this.Controls.Add(this.LogOutPicBox);
			this.Controls.Add(this.fenlefenExpressLabel);
			this.Controls.Add(this.fenlefenExpressPicBox);
			this.Controls.Add(this.retrieveAuditsLabel);
			this.Controls.Add(this.auditPicBox);
			this.Controls.Add(this.toolsLabel);
			this.Controls.Add(this.toolsPicBox);
			this.Controls.Add(this.reportsLabel);
			this.Controls.Add(this.reportsPicBox);
			this.Controls.Add(this.usersLabel);
			this.Controls.Add(this.usersPicBox);
			this.Controls.Add(this.programIbuttonLabel);
			this.Controls.Add(this.programIbuttonsPicBox);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.mainMenuStrip;
			this.MaximizeBox = false;
			this.Name = "MainMenu";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "CydaNix System";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainMenu_FormClosing);
			this.facilityInfo.ResumeLayout(false);
			this.facilityInfo.PerformLayout();
			this.mainMenuStrip.ResumeLayout(false);
			this.mainMenuStrip.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.exitPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.LogOutPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.fenlefenExpressPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.auditPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.toolsPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.reportsPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.usersPicBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.programIbuttonsPicBox)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.PictureBox programIbuttonsPicBox;
		private System.Windows.Forms.Label programIbuttonLabel;
		private System.Windows.Forms.Label usersLabel;
		private System.Windows.Forms.PictureBox usersPicBox;
		private System.Windows.Forms.Label reportsLabel;
		private System.Windows.Forms.PictureBox reportsPicBox;
		private System.Windows.Forms.Label fenlefenExpressLabel;
		private System.Windows.Forms.PictureBox fenlefenExpressPicBox;
		private System.Windows.Forms.Label retrieveAuditsLabel;
		private System.Windows.Forms.PictureBox auditPicBox;
		private System.Windows.Forms.Label toolsLabel;
		private System.Windows.Forms.PictureBox toolsPicBox;
		private System.Windows.Forms.Label exitLabel;
		private System.Windows.Forms.PictureBox exitPicBox;
		private System.Windows.Forms.Label logoutLabel;
		private System.Windows.Forms.PictureBox LogOutPicBox;
		private System.Windows.Forms.StatusStrip facilityInfo;
		private System.Windows.Forms.ToolStripStatusLabel facilityName;
		private System.Windows.Forms.ToolStripStatusLabel operatorName;
		private System.Windows.Forms.ToolStripStatusLabel currentDate;
		private System.Windows.Forms.MenuStrip mainMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem facilityToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem backupVendorAccessDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem restoreVendorAccessDataToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem logOutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exitProgramToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem auditsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem retrieveAuditsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem programIButtonForAuditRetrievalToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem viewAuditsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem contentsAndIndexToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem troubleshootingContactToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.Timer timerForFenlefenExpress;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.HelpProvider CNetHelpProvider;
	}
}
