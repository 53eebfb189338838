using System;
using System.Windows.Forms;

namespace CydaNix
{
    public partial class PromptFenlefenExpressFolder : Form
    {
        private string EXEFolderPath;
        private string FACILITYFolderPath;

        public string ExeFolderPath
        {
            get { return EXEFolderPath; }
        }

        public string FacilityFolderPath
        {
            get { return FACILITYFolderPath; }
        }


        public PromptFenlefenExpressFolder()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Both folders are checked before either message is shown, so a user with two bad paths
        /// sees both errors in one click; the form stays open until both pass.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            bool isValidFacilityFolder = IsSMSFolder(FACILITYFolderPath);
            bool isValidEXEFolder = IsEXEFolder(EXEFolderPath);
            if (!isValidFacilityFolder || !isValidEXEFolder)
            {
                if (!isValidFacilityFolder)
                {
                    MessageBox.Show(Language.InvalidSMSFolder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Clearing the read-only box raises TextChanged, which also resets the backing
                    // path field.
                    this.txtFenlefenFacilityFolderPath.Text = string.Empty;
                }
                if (!isValidEXEFolder)
                {
                    MessageBox.Show(Language.InvalidEXEFolder, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    this.txtFenlefenExeFolderPath.Text = string.Empty;

                }
            }
            else
            {
                this.Close();
            }            
        }

        /// <summary>
        /// The boxes are cleared before closing so callers reading the path properties get empty
        /// strings on cancel.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            txtFenlefenFacilityFolderPath.Text = "";
            txtFenlefenExeFolderPath.Text = "";
            this.Close();
        }

        private bool IsEXEFolder(string dirPath)
        {
            // Only the folder is chosen, so the executable name is appended; a null path yields
            // just the file name, which is looked up relative to the working directory.
            string searchedFile = dirPath + @"\Fenlefen Express.exe";
            bool ret = System.IO.File.Exists(searchedFile);
            return ret;

        }
        /// <summary>
        /// A folder counts as facility data when it holds at least one .lld file; a null, missing
        /// or unreadable path is logged and treated as invalid.
        /// </summary>
        private bool IsSMSFolder(string dirPath)
        {
            try
            {
                System.IO.DirectoryInfo d = new System.IO.DirectoryInfo(dirPath);
                System.IO.FileInfo[] d2 = d.GetFiles("*.lld");
                
                if (d2.Length > 0)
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
                CydaNix.Helpers.GlobalHelper.ErrorLog(e.Message, e.StackTrace);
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
            if (fbdSMSFolder.ShowDialog() == DialogResult.OK)
                txtFenlefenFacilityFolderPath.Text = fbdSMSFolder.SelectedPath;
        }              

        /// <summary>
        /// The text boxes are read-only, so these handlers are the only way the path fields change.
        /// </summary>
        private void txtSMSFolderPath_TextChanged(object sender, EventArgs e)
        {
            FACILITYFolderPath = txtFenlefenFacilityFolderPath.Text;
        }

        private void txtFenlefenExeFolderPath_TextChanged(object sender, EventArgs e)
        {
            EXEFolderPath = txtFenlefenExeFolderPath.Text;
        }
    }
}
