using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CydaNix.Views {
    public class Contact : Form {
        private readonly IContainer components;
        private TextBox supportTextBox;
        private HelpProvider CNetHelpProvider;
        private Button okButton;

        public Contact() {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing) {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            supportTextBox = new TextBox();
            okButton = new Button();
            CNetHelpProvider = new HelpProvider();
            SuspendLayout();
            supportTextBox.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CNetHelpProvider.SetHelpKeyword(supportTextBox, "Fenlefen Vendor Key_Form_AboutBox2.htm#AboutBox2_textBox1");
            CNetHelpProvider.SetHelpNavigator(supportTextBox, HelpNavigator.Topic);
            supportTextBox.Location = new Point(32, 17);
            supportTextBox.Multiline = true;
            supportTextBox.Name = "supportTextBox";
            supportTextBox.ReadOnly = true;
            CNetHelpProvider.SetShowHelp(supportTextBox, true);
            supportTextBox.Size = new Size(270, 82);
            supportTextBox.TabIndex = 27;
            supportTextBox.Text = "\r\nFor Support Contact:\r\n\r\nhttp://www.lock-support.example/support";
            supportTextBox.TextAlign = HorizontalAlignment.Center;
            okButton.Anchor = AnchorStyles.None;
            okButton.DialogResult = DialogResult.Cancel;
            CNetHelpProvider.SetHelpKeyword(okButton, "Fenlefen Vendor Key_Form_AboutBox2.htm#AboutBox2_okButton");
            CNetHelpProvider.SetHelpNavigator(okButton, HelpNavigator.Topic);
            okButton.Location = new Point(129, 116);
            okButton.Name = "okButton";
            CNetHelpProvider.SetShowHelp(okButton, true);
            okButton.Size = new Size(75, 23);
            okButton.TabIndex = 26;
            okButton.Text = "&OK";
            CNetHelpProvider.HelpNamespace = "Fenlefen Vendor Key.chm";
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(334, 156);
            Controls.Add(supportTextBox);
            Controls.Add(okButton);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "Contact";
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Contact";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
