/*
 * Shows the company row's customer number in a small dialog and, on OK, parses the typed text and
 * writes it back through ICompanyRepository. The repository is passed to the constructor or
 * created by the parameterless one. The company row is read once to fill the box and read again on
 * every save, so the save works on the row as it stands at that moment.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Properties;

namespace CydaNix.Views
{
    /// <summary>
    /// Shows the facility's customer number and saves a new one to the company row.
    /// </summary>
    public class AccessCode : Form
    {
        private readonly TextBox _customerNumber = new TextBox { Left = 110, Top = 12, Width = 120 };
        private readonly ICompanyRepository _companyRepository;

        /// <summary>
        /// Builds the dialog over a new CompanyRepository; the other constructor lets the same form
        /// run over any ICompanyRepository.
        /// </summary>
        public AccessCode() : this(new CompanyRepository())
        {
        }

        public AccessCode(ICompanyRepository companyRepository)
        {
            _companyRepository = companyRepository;
            Text = Resources.ProgramName;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(250, 80);
            var okButton = new Button { Text = "OK", Left = 70, Top = 45 };
            var cancelButton = new Button { Text = "Cancel", Left = 155, Top = 45, DialogResult = DialogResult.Cancel };
            // OK has no DialogResult of its own, so the form closes only when SaveCustomerNumber
            // succeeds and sets DialogResult itself.
            okButton.Click += (sender, e) => SaveCustomerNumber(_customerNumber.Text);
            Controls.AddRange(new Control[] { new Label { Text = Language.CustNo, Left = 10, Top = 15, Width = 95 }, _customerNumber, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
            var company = _companyRepository.GetCompanyInformation();
            // With no company row the box stays empty. The number is shown with invariant digits,
            // so it parses back the same way on save.
            if (company != null)
                _customerNumber.Text = company.CustomerNumber.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Saves a whole number as the customer number and closes; anything else shows
        /// InvalidCustno and keeps the form open.
        /// </summary>
        public bool SaveCustomerNumber(string text)
        {
            int number;
            var company = _companyRepository.GetCompanyInformation();
            // Trim plus NumberStyles.Integer accepts an optional sign: " 1234 " saves 1234 and
            // "-5" saves -5. "1,234", "12.0" or a value beyond Int32 fail and leave the form open.
            if (company == null || !int.TryParse(text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                MessageBox.Show(Language.InvalidCustno, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            company.CustomerNumber = number;
            // Uploaded is set to 'F' with every new number, as ProgramKeys does for the rows it
            // adds.
            company.Uploaded = 'F';
            _companyRepository.UpdateCompanyRecord(company);
            MessageBox.Show(Language.CustnoUpdated, Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Setting DialogResult closes a form shown with ShowDialog and hands OK to its caller.
            DialogResult = DialogResult.OK;
            return true;
        }
    }
}
