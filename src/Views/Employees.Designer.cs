namespace CydaNix.Views
{
    partial class Employees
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
            this.infocred = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.personalinfo = new System.Windows.Forms.TextBox();
            this.empGridView = new System.Windows.Forms.DataGridView();
            this.Group = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.empCountLabel = new System.Windows.Forms.Label();
            this.Closebutton = new System.Windows.Forms.Button();
            this.Editbutton = new System.Windows.Forms.Button();
            this.Newbutton = new System.Windows.Forms.Button();
            this.empBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.Findbutton = new System.Windows.Forms.Button();
            this.Helpbutton = new System.Windows.Forms.Button();
            this.CNetHelpProvider = new System.Windows.Forms.HelpProvider();
            this.infocred.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.empBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // infocred
            // 
            this.infocred.Controls.Add(this.label3);
            this.infocred.Controls.Add(this.personalinfo);
            this.infocred.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.infocred.ForeColor = System.Drawing.SystemColors.ControlText;
            this.infocred.Location = new System.Drawing.Point(292, 110);
            this.infocred.Name = "infocred";
            this.infocred.Size = new System.Drawing.Size(316, 198);
            this.infocred.TabIndex = 16;
            this.infocred.TabStop = false;
            this.infocred.Text = "X Y\'s Information and Credentials";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(6, 56);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(142, 17);
            this.label3.TabIndex = 1;
            this.label3.Text = "Personal Information";
            // 
            // personalinfo
            // 
            this.personalinfo.Location = new System.Drawing.Point(6, 80);
            this.personalinfo.Multiline = true;
            this.personalinfo.Name = "personalinfo";
            this.personalinfo.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.personalinfo.Size = new System.Drawing.Size(300, 108);
            this.personalinfo.TabIndex = 3;
            this.personalinfo.TabStop = false;
            this.personalinfo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.personalinfo_KeyPress);
            // 
            // empGridView
            // 
            this.empGridView.AllowUserToAddRows = false;
            this.empGridView.AllowUserToDeleteRows = false;
            this.empGridView.AllowUserToResizeRows = false;
            this.empGridView.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.empGridView.BackgroundColor = System.Drawing.Color.White;
            this.empGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.empGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.empGridView.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.empGridView.Location = new System.Drawing.Point(15, 58);
            this.empGridView.Name = "empGridView";
            this.empGridView.ReadOnly = true;
            this.empGridView.RowHeadersVisible = false;
            this.empGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.empGridView.Size = new System.Drawing.Size(260, 336);
            this.empGridView.TabIndex = 15;
            this.empGridView.TabStop = false;
            this.empGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.empGridView_CellClick);
            this.empGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.empGridView_CellDoubleClick);
            // 
            // Group
            // 
            this.Group.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Group.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Group.FormattingEnabled = true;
            this.Group.Items.AddRange(new object[] {
            "Active Users",
            "Deactivated Users"});
            this.Group.Location = new System.Drawing.Point(113, 12);
            this.Group.Name = "Group";
            this.Group.Size = new System.Drawing.Size(156, 25);
            this.Group.TabIndex = 14;
            this.Group.SelectedIndexChanged += new System.EventHandler(this.Group_SelectedIndexChanged);
            this.Group.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Key_Down);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 11.25F);
            this.label2.Location = new System.Drawing.Point(15, 14);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(92, 18);
            this.label2.TabIndex = 13;
            this.label2.Text = "Show Group";
            // 
            // empCountLabel
            // 
            this.empCountLabel.AutoSize = true;
            this.empCountLabel.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.empCountLabel.Location = new System.Drawing.Point(15, 42);
            this.empCountLabel.Name = "empCountLabel";
            this.empCountLabel.Size = new System.Drawing.Size(77, 17);
            this.empCountLabel.TabIndex = 20;
            this.empCountLabel.Text = "0 Users(s)";
            // 
            // Closebutton
            // 
            this.Closebutton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Closebutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Closebutton.Location = new System.Drawing.Point(450, 400);
            this.Closebutton.Name = "Closebutton";
            this.Closebutton.Size = new System.Drawing.Size(75, 28);
            this.Closebutton.TabIndex = 19;
            this.Closebutton.Text = "Close";
            this.Closebutton.UseVisualStyleBackColor = true;
            // 
            // Editbutton
            // 
            this.Editbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Editbutton.Location = new System.Drawing.Point(108, 400);
            this.Editbutton.Name = "Editbutton";
            this.Editbutton.Size = new System.Drawing.Size(75, 28);
            this.Editbutton.TabIndex = 18;
            this.Editbutton.Text = "Edit";
            this.Editbutton.UseVisualStyleBackColor = true;
            this.Editbutton.Click += new System.EventHandler(this.Editbutton_Click);
            // 
            // Newbutton
            // 
            this.Newbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Newbutton.Location = new System.Drawing.Point(15, 400);
            this.Newbutton.Name = "Newbutton";
            this.Newbutton.Size = new System.Drawing.Size(75, 28);
            this.Newbutton.TabIndex = 17;
            this.Newbutton.Text = "New";
            this.Newbutton.UseVisualStyleBackColor = true;
            this.Newbutton.Click += new System.EventHandler(this.Newbutton_Click);
            // 
            // Findbutton
            // 
            this.Findbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Findbutton.Location = new System.Drawing.Point(201, 400);
            this.Findbutton.Name = "Findbutton";
            this.Findbutton.Size = new System.Drawing.Size(75, 28);
            this.Findbutton.TabIndex = 21;
            this.Findbutton.Text = "Find";
            this.Findbutton.UseVisualStyleBackColor = true;
            this.Findbutton.Click += new System.EventHandler(this.Findbutton_Click);
            // 
            // Helpbutton
            // 
            this.Helpbutton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Helpbutton.Location = new System.Drawing.Point(533, 400);
            this.Helpbutton.Name = "Helpbutton";
            this.Helpbutton.Size = new System.Drawing.Size(75, 28);
            this.Helpbutton.TabIndex = 22;
            this.Helpbutton.Text = "Help";
            this.Helpbutton.UseVisualStyleBackColor = true;
            this.Helpbutton.Click += new System.EventHandler(this.HelpButton_Click);
            // 
            // Employees
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Closebutton;
            this.ClientSize = new System.Drawing.Size(619, 440);
            this.Controls.Add(this.Helpbutton);
            this.Controls.Add(this.Findbutton);
            this.Controls.Add(this.infocred);
            this.Controls.Add(this.empGridView);
            this.Controls.Add(this.Group);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.empCountLabel);
            this.Controls.Add(this.Closebutton);
            this.Controls.Add(this.Editbutton);
            this.Controls.Add(this.Newbutton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Employees";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Users";
            this.Activated += new System.EventHandler(this.Employees_Activated);
            this.infocred.ResumeLayout(false);
            this.infocred.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.empGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.empBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox infocred;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox personalinfo;
        internal System.Windows.Forms.DataGridView empGridView;
        internal System.Windows.Forms.ComboBox Group;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label empCountLabel;
        private System.Windows.Forms.Button Closebutton;
        private System.Windows.Forms.Button Editbutton;
        private System.Windows.Forms.Button Newbutton;
        private System.Windows.Forms.BindingSource empBindingSource;
        private System.Windows.Forms.Button Findbutton;
        private System.Windows.Forms.Button Helpbutton;
        private System.Windows.Forms.HelpProvider CNetHelpProvider;
    }
}
