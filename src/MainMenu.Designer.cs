namespace CydaNix
{
    partial class MainMenu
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainMenu));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.facilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.backupFacilityToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.restoreBackupToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.auditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.retrieveAuditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.programIButtonForAuditRetrievalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewAuditsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsAndIndexToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.troubleshootingContactToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.programLabel = new System.Windows.Forms.Label();
            this.empLabel = new System.Windows.Forms.Label();
            this.reportLabel = new System.Windows.Forms.Label();
            this.toolLabel = new System.Windows.Forms.Label();
            this.SMSLabel = new System.Windows.Forms.Label();
            this.logoutlabel = new System.Windows.Forms.Label();
            this.exitlabel = new System.Windows.Forms.Label();
            this.Auditlabel = new System.Windows.Forms.Label();
            this.AuditPic = new System.Windows.Forms.PictureBox();
            this.exit = new System.Windows.Forms.PictureBox();
            this.logout = new System.Windows.Forms.PictureBox();
            this.SMSPic = new System.Windows.Forms.PictureBox();
            this.programPic = new System.Windows.Forms.PictureBox();
            this.reportPic = new System.Windows.Forms.PictureBox();
            this.toolPic = new System.Windows.Forms.PictureBox();
            this.empPic = new System.Windows.Forms.PictureBox();
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.FacilityLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.OperatorLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.DateLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AuditPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.exit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.logout)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMSPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.programPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolPic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empPic)).BeginInit();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.facilityToolStripMenuItem,
            this.auditsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(502, 25);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // facilityToolStripMenuItem
            // 
            this.facilityToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.backupFacilityToolStripMenuItem,
            this.restoreBackupToolStripMenuItem,
            this.toolStripMenuItem1});
            this.facilityToolStripMenuItem.Name = "facilityToolStripMenuItem";
            this.facilityToolStripMenuItem.Size = new System.Drawing.Size(65, 21);
            this.facilityToolStripMenuItem.Text = "Facility";
            // 
            // backupFacilityToolStripMenuItem
            // 
            this.backupFacilityToolStripMenuItem.Name = "backupFacilityToolStripMenuItem";
            this.backupFacilityToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.backupFacilityToolStripMenuItem.Text = "Backup Vendor Access Data";
            this.backupFacilityToolStripMenuItem.Click += new System.EventHandler(this.backupFacilityToolStripMenuItem_Click);
            // 
            // restoreBackupToolStripMenuItem
            // 
            this.restoreBackupToolStripMenuItem.Name = "restoreBackupToolStripMenuItem";
            this.restoreBackupToolStripMenuItem.Size = new System.Drawing.Size(277, 22);
            this.restoreBackupToolStripMenuItem.Text = "Restore Vendor Access Data";
            this.restoreBackupToolStripMenuItem.Click += new System.EventHandler(this.restoreBackupToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.toolStripMenuItem3});
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(277, 22);
            this.toolStripMenuItem1.Text = "Exit";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem2.Text = "Log out";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.logOutToolStripMenuItem_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(170, 22);
            this.toolStripMenuItem3.Text = "Exit program";
            this.toolStripMenuItem3.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
            // 
            // auditsToolStripMenuItem
            // 
            this.auditsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.retrieveAuditsToolStripMenuItem,
            this.programIButtonForAuditRetrievalToolStripMenuItem,
            this.viewAuditsToolStripMenuItem});
            this.auditsToolStripMenuItem.Name = "auditsToolStripMenuItem";
            this.auditsToolStripMenuItem.Size = new System.Drawing.Size(60, 21);
            this.auditsToolStripMenuItem.Text = "Audits";
            // 
            // retrieveAuditsToolStripMenuItem
            // 
            this.retrieveAuditsToolStripMenuItem.Name = "retrieveAuditsToolStripMenuItem";
            this.retrieveAuditsToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
            this.retrieveAuditsToolStripMenuItem.Text = "Retrieve Audits";
            this.retrieveAuditsToolStripMenuItem.Click += new System.EventHandler(this.retrieveAuditsToolStripMenuItem_Click);
            // 
            // programIButtonForAuditRetrievalToolStripMenuItem
            // 
            this.programIButtonForAuditRetrievalToolStripMenuItem.Name = "programIButtonForAuditRetrievalToolStripMenuItem";
            this.programIButtonForAuditRetrievalToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
            this.programIButtonForAuditRetrievalToolStripMenuItem.Text = "Program iButton for Audit Retrieval";
            this.programIButtonForAuditRetrievalToolStripMenuItem.Click += new System.EventHandler(this.programIButtonForAuditRetrievalToolStripMenuItem_Click);
            // 
            // viewAuditsToolStripMenuItem
            // 
            this.viewAuditsToolStripMenuItem.Name = "viewAuditsToolStripMenuItem";
            this.viewAuditsToolStripMenuItem.Size = new System.Drawing.Size(311, 22);
            this.viewAuditsToolStripMenuItem.Text = "View Audits";
            this.viewAuditsToolStripMenuItem.Click += new System.EventHandler(this.viewAuditsToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsAndIndexToolStripMenuItem,
            this.troubleshootingContactToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(49, 21);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // contentsAndIndexToolStripMenuItem
            // 
            this.contentsAndIndexToolStripMenuItem.Name = "contentsAndIndexToolStripMenuItem";
            this.contentsAndIndexToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.contentsAndIndexToolStripMenuItem.Text = "Contents and Index";
            this.contentsAndIndexToolStripMenuItem.Click += new System.EventHandler(this.contentsAndIndexToolStripMenuItem_Click);
            // 
            // troubleshootingContactToolStripMenuItem
            // 
            this.troubleshootingContactToolStripMenuItem.Name = "troubleshootingContactToolStripMenuItem";
            this.troubleshootingContactToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.troubleshootingContactToolStripMenuItem.Text = "Troubleshooting Contact";
            this.troubleshootingContactToolStripMenuItem.Click += new System.EventHandler(this.troubleshootingContactToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(246, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // programLabel
            // 
            this.programLabel.AutoSize = true;
            this.programLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.programLabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_programLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.programLabel, System.Windows.Forms.HelpNavigator.Topic);
            this.programLabel.Location = new System.Drawing.Point(97, 90);
            this.programLabel.Name = "programLabel";
            this.CNetHelpProvider.SetShowHelp(this.programLabel, true);
            this.programLabel.Size = new System.Drawing.Size(122, 17);
            this.programLabel.TabIndex = 2;
            this.programLabel.Text = "Program iButtons";
            this.toolTip1.SetToolTip(this.programLabel, "Allow users to enter Units.");
            this.programLabel.MouseLeave += new System.EventHandler(this.programPic_Leave);
            this.programLabel.Click += new System.EventHandler(this.programPic_Click);
            this.programLabel.MouseEnter += new System.EventHandler(this.programPic_Enter);
            // 
            // empLabel
            // 
            this.empLabel.AutoSize = true;
            this.empLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.empLabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_empLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.empLabel, System.Windows.Forms.HelpNavigator.Topic);
            this.empLabel.Location = new System.Drawing.Point(97, 148);
            this.empLabel.Name = "empLabel";
            this.CNetHelpProvider.SetShowHelp(this.empLabel, true);
            this.empLabel.Size = new System.Drawing.Size(47, 17);
            this.empLabel.TabIndex = 4;
            this.empLabel.Text = "Users";
            this.toolTip1.SetToolTip(this.empLabel, "Add or change users.");
            this.empLabel.MouseLeave += new System.EventHandler(this.empPic_Leave);
            this.empLabel.Click += new System.EventHandler(this.empPic_Click);
            this.empLabel.MouseEnter += new System.EventHandler(this.empPic_Enter);
            // 
            // reportLabel
            // 
            this.reportLabel.AutoSize = true;
            this.reportLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.reportLabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_reportLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.reportLabel, System.Windows.Forms.HelpNavigator.Topic);
            this.reportLabel.Location = new System.Drawing.Point(97, 206);
            this.reportLabel.Name = "reportLabel";
            this.CNetHelpProvider.SetShowHelp(this.reportLabel, true);
            this.reportLabel.Size = new System.Drawing.Size(60, 17);
            this.reportLabel.TabIndex = 6;
            this.reportLabel.Text = "Reports";
            this.toolTip1.SetToolTip(this.reportLabel, "View or print reports.");
            this.reportLabel.MouseLeave += new System.EventHandler(this.reportPic_Leave);
            this.reportLabel.Click += new System.EventHandler(this.reportPic_Click);
            this.reportLabel.MouseEnter += new System.EventHandler(this.reportPic_Enter);
            // 
            // toolLabel
            // 
            this.toolLabel.AutoSize = true;
            this.toolLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.toolLabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_toolLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.toolLabel, System.Windows.Forms.HelpNavigator.Topic);
            this.toolLabel.Location = new System.Drawing.Point(97, 264);
            this.toolLabel.Name = "toolLabel";
            this.CNetHelpProvider.SetShowHelp(this.toolLabel, true);
            this.toolLabel.Size = new System.Drawing.Size(44, 17);
            this.toolLabel.TabIndex = 8;
            this.toolLabel.Text = "Tools";
            this.toolTip1.SetToolTip(this.toolLabel, "Change settings, system maintenance.");
            this.toolLabel.MouseLeave += new System.EventHandler(this.toolPic_Leave);
            this.toolLabel.Click += new System.EventHandler(this.toolPic_Click);
            this.toolLabel.MouseEnter += new System.EventHandler(this.toolPic_Enter);
            // 
            // SMSLabel
            // 
            this.SMSLabel.AutoSize = true;
            this.SMSLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.SMSLabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_SMSLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.SMSLabel, System.Windows.Forms.HelpNavigator.Topic);
            this.SMSLabel.Location = new System.Drawing.Point(290, 148);
            this.SMSLabel.Name = "SMSLabel";
            this.CNetHelpProvider.SetShowHelp(this.SMSLabel, true);
            this.SMSLabel.Size = new System.Drawing.Size(119, 17);
            this.SMSLabel.TabIndex = 5;
            this.SMSLabel.Text = "Fenlefen Express";
            this.SMSLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.toolTip1.SetToolTip(this.SMSLabel, "Exit CydaNix System and Launch Fenlefen Express.");
            this.SMSLabel.MouseLeave += new System.EventHandler(this.SMSPic_Leave);
            this.SMSLabel.Click += new System.EventHandler(this.pictureBox1_Click);
            this.SMSLabel.MouseEnter += new System.EventHandler(this.SMSPic_Enter);
            // 
            // logoutlabel
            // 
            this.logoutlabel.AutoSize = true;
            this.logoutlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.logoutlabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_logoutlabel");
            this.CNetHelpProvider.SetHelpNavigator(this.logoutlabel, System.Windows.Forms.HelpNavigator.Topic);
            this.logoutlabel.Location = new System.Drawing.Point(353, 206);
            this.logoutlabel.Name = "logoutlabel";
            this.CNetHelpProvider.SetShowHelp(this.logoutlabel, true);
            this.logoutlabel.Size = new System.Drawing.Size(56, 17);
            this.logoutlabel.TabIndex = 7;
            this.logoutlabel.Text = "Log out";
            this.toolTip1.SetToolTip(this.logoutlabel, "Log current user out and let new user log in.");
            this.logoutlabel.MouseLeave += new System.EventHandler(this.logout_MouseLeave);
            this.logoutlabel.Click += new System.EventHandler(this.logOutToolStripMenuItem_Click);
            this.logoutlabel.MouseEnter += new System.EventHandler(this.logout_MouseEnter);
            // 
            // exitlabel
            // 
            this.exitlabel.AutoSize = true;
            this.exitlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.exitlabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_exitlabel");
            this.CNetHelpProvider.SetHelpNavigator(this.exitlabel, System.Windows.Forms.HelpNavigator.Topic);
            this.exitlabel.Location = new System.Drawing.Point(377, 264);
            this.exitlabel.Name = "exitlabel";
            this.CNetHelpProvider.SetShowHelp(this.exitlabel, true);
            this.exitlabel.Size = new System.Drawing.Size(32, 17);
            this.exitlabel.TabIndex = 8;
            this.exitlabel.Text = "Exit";
            this.toolTip1.SetToolTip(this.exitlabel, "Close this program.");
            this.exitlabel.MouseLeave += new System.EventHandler(this.exit_MouseLeave);
            this.exitlabel.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
            this.exitlabel.MouseEnter += new System.EventHandler(this.exit_MouseEnter);
            // 
            // Auditlabel
            // 
            this.Auditlabel.AutoSize = true;
            this.Auditlabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CNetHelpProvider.SetHelpKeyword(this.Auditlabel, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_programLabel");
            this.CNetHelpProvider.SetHelpNavigator(this.Auditlabel, System.Windows.Forms.HelpNavigator.Topic);
            this.Auditlabel.Location = new System.Drawing.Point(303, 90);
            this.Auditlabel.Name = "Auditlabel";
            this.CNetHelpProvider.SetShowHelp(this.Auditlabel, true);
            this.Auditlabel.Size = new System.Drawing.Size(106, 17);
            this.Auditlabel.TabIndex = 3;
            this.Auditlabel.Text = "Retrieve Audits";
            this.toolTip1.SetToolTip(this.Auditlabel, "Retrieve Audits from iButtons or PED-500 devices");
            this.Auditlabel.MouseLeave += new System.EventHandler(this.AuditPic_MouseLeave);
            this.Auditlabel.Click += new System.EventHandler(this.AuditPic_Click);
            this.Auditlabel.MouseEnter += new System.EventHandler(this.AuditPic_MouseEnter);
            // 
            // AuditPic
            // 
            this.AuditPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.AuditPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_programPic");
            this.CNetHelpProvider.SetHelpNavigator(this.AuditPic, System.Windows.Forms.HelpNavigator.Topic);
            this.AuditPic.Image = global::CydaNix.Properties.Resources.read;
            this.AuditPic.Location = new System.Drawing.Point(425, 72);
            this.AuditPic.Name = "AuditPic";
            this.CNetHelpProvider.SetShowHelp(this.AuditPic, true);
            this.AuditPic.Size = new System.Drawing.Size(52, 52);
            this.AuditPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.AuditPic.TabIndex = 16;
            this.AuditPic.TabStop = false;
            this.toolTip1.SetToolTip(this.AuditPic, "Retrieve Audits from iButtons or PED-500 devices");
            this.AuditPic.MouseLeave += new System.EventHandler(this.AuditPic_MouseLeave);
            this.AuditPic.Click += new System.EventHandler(this.AuditPic_Click);
            this.AuditPic.MouseEnter += new System.EventHandler(this.AuditPic_MouseEnter);
            // 
            // exit
            // 
            this.exit.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.exit, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_exit");
            this.CNetHelpProvider.SetHelpNavigator(this.exit, System.Windows.Forms.HelpNavigator.Topic);
            this.exit.Image = global::CydaNix.Properties.Resources.exit;
            this.exit.Location = new System.Drawing.Point(425, 246);
            this.exit.Name = "exit";
            this.CNetHelpProvider.SetShowHelp(this.exit, true);
            this.exit.Size = new System.Drawing.Size(52, 52);
            this.exit.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.exit.TabIndex = 12;
            this.exit.TabStop = false;
            this.toolTip1.SetToolTip(this.exit, "Close program.");
            this.exit.MouseLeave += new System.EventHandler(this.exit_MouseLeave);
            this.exit.Click += new System.EventHandler(this.exitProgramToolStripMenuItem_Click);
            this.exit.MouseEnter += new System.EventHandler(this.exit_MouseEnter);
            // 
            // logout
            // 
            this.logout.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.logout, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_logout");
            this.CNetHelpProvider.SetHelpNavigator(this.logout, System.Windows.Forms.HelpNavigator.Topic);
            this.logout.Image = global::CydaNix.Properties.Resources.forward;
            this.logout.Location = new System.Drawing.Point(425, 188);
            this.logout.Name = "logout";
            this.CNetHelpProvider.SetShowHelp(this.logout, true);
            this.logout.Size = new System.Drawing.Size(52, 52);
            this.logout.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.logout.TabIndex = 11;
            this.logout.TabStop = false;
            this.toolTip1.SetToolTip(this.logout, "Log current user out and let new user log in.");
            this.logout.MouseLeave += new System.EventHandler(this.logout_MouseLeave);
            this.logout.Click += new System.EventHandler(this.logOutToolStripMenuItem_Click);
            this.logout.MouseEnter += new System.EventHandler(this.logout_MouseEnter);
            // 
            // SMSPic
            // 
            this.SMSPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.SMSPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_SMSPic");
            this.CNetHelpProvider.SetHelpNavigator(this.SMSPic, System.Windows.Forms.HelpNavigator.Topic);
            this.SMSPic.Image = global::CydaNix.Properties.Resources.smsS32;
            this.SMSPic.Location = new System.Drawing.Point(425, 130);
            this.SMSPic.Name = "SMSPic";
            this.CNetHelpProvider.SetShowHelp(this.SMSPic, true);
            this.SMSPic.Size = new System.Drawing.Size(52, 52);
            this.SMSPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.SMSPic.TabIndex = 9;
            this.SMSPic.TabStop = false;
            this.toolTip1.SetToolTip(this.SMSPic, "Exit CydaNix System and Launch Fenlefen Security Management System Express.");
            this.SMSPic.MouseLeave += new System.EventHandler(this.SMSPic_Leave);
            this.SMSPic.Click += new System.EventHandler(this.pictureBox1_Click);
            this.SMSPic.MouseEnter += new System.EventHandler(this.SMSPic_Enter);
            // 
            // programPic
            // 
            this.programPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.programPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_programPic");
            this.CNetHelpProvider.SetHelpNavigator(this.programPic, System.Windows.Forms.HelpNavigator.Topic);
            this.programPic.Image = global::CydaNix.Properties.Resources.KeyProg1;
            this.programPic.Location = new System.Drawing.Point(26, 72);
            this.programPic.Name = "programPic";
            this.CNetHelpProvider.SetShowHelp(this.programPic, true);
            this.programPic.Size = new System.Drawing.Size(52, 52);
            this.programPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.programPic.TabIndex = 3;
            this.programPic.TabStop = false;
            this.toolTip1.SetToolTip(this.programPic, "Allow users to enter Units.");
            this.programPic.MouseLeave += new System.EventHandler(this.programPic_Leave);
            this.programPic.Click += new System.EventHandler(this.programPic_Click);
            this.programPic.MouseEnter += new System.EventHandler(this.programPic_Enter);
            // 
            // reportPic
            // 
            this.reportPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.reportPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_reportPic");
            this.CNetHelpProvider.SetHelpNavigator(this.reportPic, System.Windows.Forms.HelpNavigator.Topic);
            this.reportPic.Image = global::CydaNix.Properties.Resources.printer1;
            this.reportPic.Location = new System.Drawing.Point(26, 188);
            this.reportPic.Name = "reportPic";
            this.CNetHelpProvider.SetShowHelp(this.reportPic, true);
            this.reportPic.Size = new System.Drawing.Size(52, 52);
            this.reportPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.reportPic.TabIndex = 2;
            this.reportPic.TabStop = false;
            this.toolTip1.SetToolTip(this.reportPic, "View or print reports.");
            this.reportPic.MouseLeave += new System.EventHandler(this.reportPic_Leave);
            this.reportPic.Click += new System.EventHandler(this.reportPic_Click);
            this.reportPic.MouseEnter += new System.EventHandler(this.reportPic_Enter);
            // 
            // toolPic
            // 
            this.toolPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.toolPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_toolPic");
            this.CNetHelpProvider.SetHelpNavigator(this.toolPic, System.Windows.Forms.HelpNavigator.Topic);
            this.toolPic.Image = global::CydaNix.Properties.Resources.package_settings;
            this.toolPic.Location = new System.Drawing.Point(26, 246);
            this.toolPic.Name = "toolPic";
            this.CNetHelpProvider.SetShowHelp(this.toolPic, true);
            this.toolPic.Size = new System.Drawing.Size(52, 52);
            this.toolPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.toolPic.TabIndex = 1;
            this.toolPic.TabStop = false;
            this.toolTip1.SetToolTip(this.toolPic, "Change settings, system maintenance.");
            this.toolPic.MouseLeave += new System.EventHandler(this.toolPic_Leave);
            this.toolPic.Click += new System.EventHandler(this.toolPic_Click);
            this.toolPic.MouseEnter += new System.EventHandler(this.toolPic_Enter);
            // 
            // empPic
            // 
            this.empPic.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.CNetHelpProvider.SetHelpKeyword(this.empPic, "Fenlefen Vendor Key_Form_MainMenu.htm#MainMenu_empPic");
            this.CNetHelpProvider.SetHelpNavigator(this.empPic, System.Windows.Forms.HelpNavigator.Topic);
            this.empPic.Image = global::CydaNix.Properties.Resources.msn;
            this.empPic.Location = new System.Drawing.Point(26, 130);
            this.empPic.Name = "empPic";
            this.CNetHelpProvider.SetShowHelp(this.empPic, true);
            this.empPic.Size = new System.Drawing.Size(52, 52);
            this.empPic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.empPic.TabIndex = 0;
            this.empPic.TabStop = false;
            this.toolTip1.SetToolTip(this.empPic, "Add or change users.");
            this.empPic.MouseLeave += new System.EventHandler(this.empPic_Leave);
            this.empPic.Click += new System.EventHandler(this.empPic_Click);
            this.empPic.MouseEnter += new System.EventHandler(this.empPic_Enter);
            // 
            // openFileDialog
            // 
            this.openFileDialog.FileName = "openFileDialog1";
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CNetHelpProvider
            // 
            this.CNetHelpProvider.HelpNamespace = "Fenlefen Vendor Key.chm";
            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FacilityLabel,
            this.OperatorLabel,
            this.DateLabel});
            this.statusStrip1.Location = new System.Drawing.Point(0, 349);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(502, 22);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 15;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // FacilityLabel
            // 
            this.FacilityLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Right;
            this.FacilityLabel.Name = "FacilityLabel";
            this.FacilityLabel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.FacilityLabel.Size = new System.Drawing.Size(79, 17);
            this.FacilityLabel.Text = "FacilityLabel";
            // 
            // OperatorLabel
            // 
            this.OperatorLabel.BorderSides = ((System.Windows.Forms.ToolStripStatusLabelBorderSides)((System.Windows.Forms.ToolStripStatusLabelBorderSides.Left | System.Windows.Forms.ToolStripStatusLabelBorderSides.Right)));
            this.OperatorLabel.Name = "OperatorLabel";
            this.OperatorLabel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.OperatorLabel.Size = new System.Drawing.Size(90, 17);
            this.OperatorLabel.Text = "OperatorLabel";
            // 
            // DateLabel
            // 
            this.DateLabel.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.Left;
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
            this.DateLabel.Size = new System.Drawing.Size(69, 17);
            this.DateLabel.Text = "DateLabel";
            // 
            // MainMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 371);
            this.Controls.Add(this.Auditlabel);
            this.Controls.Add(this.AuditPic);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.exitlabel);
            this.Controls.Add(this.logoutlabel);
            this.Controls.Add(this.exit);
            this.Controls.Add(this.logout);
            this.Controls.Add(this.SMSLabel);
            this.Controls.Add(this.SMSPic);
            this.Controls.Add(this.toolLabel);
            this.Controls.Add(this.reportLabel);
            this.Controls.Add(this.empLabel);
            this.Controls.Add(this.programLabel);
            this.Controls.Add(this.programPic);
            this.Controls.Add(this.reportPic);
            this.Controls.Add(this.toolPic);
            this.Controls.Add(this.empPic);
            this.Controls.Add(this.menuStrip1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.CNetHelpProvider.SetHelpKeyword(this, "Main_Menu.htm");
            this.CNetHelpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.Topic);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainMenu";
            this.CNetHelpProvider.SetShowHelp(this, true);
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CydaNix System";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MainMenu_FormClosed);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainMenu_FormClosing);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.MainMenu_KeyDown);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AuditPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.exit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.logout)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SMSPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.programPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.reportPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.toolPic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.empPic)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.PictureBox empPic;
        private System.Windows.Forms.PictureBox toolPic;
        private System.Windows.Forms.PictureBox reportPic;
        private System.Windows.Forms.PictureBox programPic;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Label programLabel;
        private System.Windows.Forms.Label empLabel;
        private System.Windows.Forms.Label reportLabel;
        private System.Windows.Forms.Label toolLabel;
        private System.Windows.Forms.ToolStripMenuItem contentsAndIndexToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem troubleshootingContactToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.Label SMSLabel;
        private System.Windows.Forms.PictureBox SMSPic;
        private System.Windows.Forms.ToolStripMenuItem facilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem backupFacilityToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem restoreBackupToolStripMenuItem;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.PictureBox logout;
        private System.Windows.Forms.PictureBox exit;
        private System.Windows.Forms.Label logoutlabel;
        private System.Windows.Forms.Label exitlabel;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel FacilityLabel;
        private System.Windows.Forms.ToolStripStatusLabel OperatorLabel;
        private System.Windows.Forms.ToolStripStatusLabel DateLabel;
        private System.Windows.Forms.Label Auditlabel;
        private System.Windows.Forms.PictureBox AuditPic;
        private System.Windows.Forms.ToolStripMenuItem auditsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem retrieveAuditsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem programIButtonForAuditRetrievalToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewAuditsToolStripMenuItem;
    }
}
