/*
 * Shows a fixed dialog with the caller's question and two buttons whose texts the caller supplies.
 * The answer comes back from ShowDialog as the DialogResult of the button pressed.
 */
using System.Windows.Forms;
using CydaNix.Properties;

namespace CydaNix.Views
{
    /// <summary>
    /// A question with two answers whose button texts the caller names: the first gives OK, the
    /// second Cancel.
    /// </summary>
    public class QuestionBox : Form
    {
        public QuestionBox(string text, string okButtonText, string cancelButtonText)
        {
            Text = Resources.ProgramName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(340, 110);
            var okButton = new Button { Text = okButtonText, Left = 70, Top = 70, Width = 90, DialogResult = DialogResult.OK };
            var cancelButton = new Button { Text = cancelButtonText, Left = 180, Top = 70, Width = 90, DialogResult = DialogResult.Cancel };
            Controls.AddRange(new Control[] { new Label { Text = text, Left = 15, Top = 15, Width = 310, Height = 45 }, okButton, cancelButton });
            // Enter picks the first button and Escape the second, so the keyboard gives the same
            // OK or Cancel as the buttons.
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }
    }
}
