/*
 * Builds its labels in the constructor from Language texts and the executing assembly's
 * attributes, and closes with DialogResult.OK when OK or Enter is pressed.
 */
using System.Reflection;
using System.Windows.Forms;

namespace CydaNix.Views
{
    /// <summary>
    /// The product's name and version, read from the assembly.
    /// </summary>
    public class About : Form
    {
        public About()
        {
            var assembly = Assembly.GetExecutingAssembly();
            // The product label dereferences this result, so the assembly must carry an
            // AssemblyProductAttribute.
            var product = (AssemblyProductAttribute)assembly.GetCustomAttribute(typeof(AssemblyProductAttribute));
            Text = Language.About;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(320, 110);
            // Setting DialogResult on the button closes the form when it is shown with ShowDialog.
            var okButton = new Button { Text = "OK", Left = 120, Top = 72, Width = 80, DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[]
                {
                    new Label { Text = Language.ProductName + ": " + product.Product, Left = 15, Top = 15, Width = 290 },
                    new Label { Text = Language.Version + ": " + assembly.GetName().Version, Left = 15, Top = 40, Width = 290 },
                    okButton
                });
            AcceptButton = okButton;
        }
    }
}
