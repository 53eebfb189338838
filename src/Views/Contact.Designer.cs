using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CydaNix.Views {
    public class Contact : Form {
        private readonly IContainer components;
        private TextBox textBox1;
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
            textBox1 = new TextBox();
            okButton = new Button();
            CNetHelpProvider = new HelpProvider();
            SuspendLayout();
            textBox1.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Regular, GraphicsUnit.Point, 0);
            CNetHelpProvider.SetHelpKeyword(textBox1, "Fenlefen Vendor Key_Form_AboutBox2.htm#AboutBox2_textBox1");
            CNetHelpProvider.SetHelpNavigator(textBox1, HelpNavigator.Topic);
            textBox1.Location = new Point(32, 17);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            CNetHelpProvider.SetShowHelp(textBox1, true);
            textBox1.Size = new Size(270, 82);
            textBox1.TabIndex = 27;
            textBox1.Text = "\r\nFor Support Contact:\r\n\r\nhttp://www.lock-support.example/support";
            textBox1.TextAlign = HorizontalAlignment.Center;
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
            Controls.Add(textBox1);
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
