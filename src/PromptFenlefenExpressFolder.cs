/*
 * Dialog that asks for two folders: one holding the program's executable and one holding facility
 * files. The Browse buttons fill read-only text boxes from one shared folder browser, and each
 * TextChanged handler copies the text into the backing field that the read-only properties expose.
 * OK checks both folders, shows an error for each one that fails and clears it, and closes only
 * when both pass. Cancel clears both boxes and then closes, so callers get an empty or null path.
 */
using System;
using System.Windows.Forms;

namespace CydaNix
{
    public partial class PromptFenlefenExpressFolder : Form
    {
        private string _exeFolderPath;
        private string _facilityFolderPath;

        public string ExeFolderPath
        {
            get { return _exeFolderPath; }
        }

        public string FacilityFolderPath
        {
            get { return _facilityFolderPath; }
        }


        public PromptFenlefenExpressFolder()
        {
            InitializeComponent();
        }
        private void btnOK_Click(object sender, EventArgs e)
        {
            // Both checks run before any message is shown, so one click reports every invalid
            // field.
            bool isValidFacilityFolder = IsSMSFolder(_facilityFolderPath);
            bool isValidExeFolder = IsExeFolder(_exeFolderPath);
            if (!isValidFacilityFolder || !isValidExeFolder)
            {
                if (!isValidFacilityFolder)
                {
                    MessageBox.Show(Language.InvalidSMSFolder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clearing the box raises TextChanged, which also resets the backing field to
                    // an empty string.
                    txtFenlefenFacilityFolderPath.Text = string.Empty;
                }
                if (!isValidExeFolder)
                {
                    MessageBox.Show(Language.InvalidEXEFolder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    txtFenlefenExeFolderPath.Text = string.Empty;

                }
            }
            else
            {
                Close();
            }            
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtFenlefenFacilityFolderPath.Text = "";
            txtFenlefenExeFolderPath.Text = "";
            Close();
        }

        private bool IsExeFolder(string dirPath)
        {
            // Builds the file path by appending a backslash and the fixed file name; for example,
            // C:\X becomes C:\X\ followed by that name.
            return System.IO.File.Exists(dirPath + @"\Fenlefen Express.exe");

        }
        private bool IsSMSFolder(string dirPath)
        {
            try
            {
                System.IO.DirectoryInfo folder = new System.IO.DirectoryInfo(dirPath);
                // Searches the top folder only; one .lld file is enough to accept the folder.
                System.IO.FileInfo[] lldFiles = folder.GetFiles("*.lld");
                
                if (lldFiles.Length > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch (Exception e)
            {
                // A null or missing path throws here, so it is logged and treated as not valid.
                Helpers.GlobalHelper.ErrorLog(e.Message, e.StackTrace);
                return false;
            }
        }

        private void btnBrowseExe_Click(object sender, EventArgs e)
        {
            // The browser is shared by both fields, so a cancelled pick leaves the field as it was.
            if (fbdSMSFolder.ShowDialog() == DialogResult.OK)
                txtFenlefenExeFolderPath.Text = fbdSMSFolder.SelectedPath;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Because the browser is shared, it opens at whichever folder was picked last in
            // either field.
            if (fbdSMSFolder.ShowDialog() == DialogResult.OK)
                txtFenlefenFacilityFolderPath.Text = fbdSMSFolder.SelectedPath;
        }              

        private void txtFenlefenFacilityFolderPath_TextChanged(object sender, EventArgs e)
        {
            // The TextChanged handlers are the only writers of the backing fields.
            _facilityFolderPath = txtFenlefenFacilityFolderPath.Text;
        }

        private void txtFenlefenExeFolderPath_TextChanged(object sender, EventArgs e)
        {
            _exeFolderPath = txtFenlefenExeFolderPath.Text;
        }
    }
}
