/*
 * Finds the Fenlefen Express program and facility folders and keeps them in statics shared with
 * FenlefenExpressDataRetriever. CheckFenlefenExpressInstallation returns at once when a facility
 * folder is already known; otherwise it tries FindSMS_Legacy and then FindFenlefenExpress.
 * FindFenlefenExpress runs both Set methods, which take the first existing folder among an ini
 * value and configured locations. It asks the user when either folder stays empty, and writes both
 * folders back to the ini file. The file-system checks go through virtual FileExists and
 * DirectoryExists, so subclasses can replace them.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers.FenlefenExpressHandler.Interfaces;
using CydaNix.Properties;
using CydaNix.Views;

namespace CydaNix.Helpers.FenlefenExpressHandler
{
    /// <summary>
    /// Finds the Fenlefen Express program and facility folders. The state is held in statics, so
    /// every instance and subclass reads and writes the same values.
    /// </summary>
    public class FenlefenExpressLocator : IFenlefenExpressLocator
    {
        public static string LastUsedLldFilePath;

        //Used to share repositories between this class and subclasses
        public static ICompanyRepository CompanyRepository { get; set; }

        public static IDoorRepository DoorRepository { get; set; }

        public static DateTime LldTime { get; set; }

        /// <summary>
        /// Once non-empty, it makes CheckFenlefenExpressInstallation return true without searching,
        /// for as long as the process keeps the value.
        /// </summary>
        public static string FenlefenExpressFacilityFolder { get; set; }

        public static string FenlefenExeFolder { get; set; }

        /// <summary>
        /// A file name relative to the facility folder; GetLastUsedLldFile uses it once and then
        /// clears it.
        /// </summary>
        public static string SelectedLld { get; set; }

        public static string LastUsedLldFileName { get; set; }

        /// <summary>
        /// Reads the Path value of the App Paths entry for SMS Express.exe under HKLM into
        /// FenlefenExeFolder; a missing key, no values, no Path or a registry error gives false. It
        /// never sets the facility folder, so the caller still searches after a success.
        /// </summary>
        public bool FindSMS_Legacy()
        {
            //If not SE4 find SMS in Registry
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine
                    .OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\SMS Express.exe");

                if (key == null || key.ValueCount < 1 || key.GetValue("Path") == null)
                {
                    if (key != null) key.Close();
                    return false;
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return false;
            }
            FenlefenExeFolder = key.GetValue("Path").ToString();
            key.Close();

            return !string.IsNullOrEmpty(FenlefenExeFolder);
        }

        /// <summary>
        /// Both Set methods run on every call and overwrite what FindSMS_Legacy stored; the user is
        /// asked only if a folder is still empty, and answering No shows a stop message and returns
        /// false without writing the ini.
        /// </summary>
        public bool FindFenlefenExpress()
        {
            SetFenlefenExeFolder();
            SetFenlefenExpressFacilityFolder();

            if (string.IsNullOrEmpty(FenlefenExeFolder) || string.IsNullOrEmpty(FenlefenExpressFacilityFolder))
            {
                var result = MessageBox.Show(Resources.KnowExpress,
                    Resources.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    var folderPrompt = new PromptFenlefenExpressFolder();
                    folderPrompt.ShowDialog();
                    // Dialog results replace both folders even when left blank; non-empty ones get
                    // a trailing backslash, e.g. C:\Facility becomes C:\Facility\.
                    FenlefenExpressFacilityFolder = folderPrompt.FacilityFolderPath;
                    FenlefenExeFolder = folderPrompt.ExeFolderPath;

                    if (!string.IsNullOrEmpty(FenlefenExpressFacilityFolder) &&
                        !FenlefenExpressFacilityFolder.EndsWith(@"\"))
                    {
                        FenlefenExpressFacilityFolder += @"\";
                    }

                    if (!string.IsNullOrEmpty(FenlefenExeFolder) &&
                        !FenlefenExeFolder.EndsWith(@"\"))
                    {
                        FenlefenExeFolder += @"\";
                    }
                }
                else
                {
                    MessageBox.Show(Resources.FenlefenExpressNotInstalled,
                        Resources.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return false;
                }
            }
            // Saves both folders, empty or not, so the Set methods read these values back on a
            // later search.
            IniFileHandler.Ini.SetIniValue("System", "FenlefenEXEfolder", FenlefenExeFolder);
            IniFileHandler.Ini.SetIniValue("System", "FacilityFolder", FenlefenExpressFacilityFolder);

            return !string.IsNullOrEmpty(FenlefenExeFolder) && !string.IsNullOrEmpty(FenlefenExpressFacilityFolder);
        }

        /// <summary>
        /// Holds the last result of CheckFenlefenExpressInstallation; the early return on a known
        /// facility folder leaves it as it was.
        /// </summary>
        public static bool FenlefenExpressInstalled { get; set; }

        /// <summary>
        /// Checks the legacy registry lookup first and falls back to the folder search when that
        /// fails or leaves the facility folder unknown, as the legacy entry names only the
        /// program. Any exception counts as not installed.
        /// </summary>
        public virtual bool CheckFenlefenExpressInstallation()
        {
            try
            {
                if (!string.IsNullOrEmpty(FenlefenExpressFacilityFolder)) return true;

                FenlefenExpressInstalled = FindSMS_Legacy();

                if (!FenlefenExpressInstalled || string.IsNullOrEmpty(FenlefenExpressFacilityFolder))
                {
                    FenlefenExpressInstalled = FindFenlefenExpress();
                }
                return FenlefenExpressInstalled;
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                FenlefenExpressInstalled = false;
                return false;
            }
        }

        public virtual bool FileExists(string fileName)
        {
            return File.Exists(fileName);
        }

        public virtual bool DirectoryExists(string dirPath)
        {
            return Directory.Exists(dirPath);
        }

        /// <summary>
        /// Takes the first existing folder among the ini value (falling back to
        /// DefaultExeLocationForSE), then SecondaryExeLocationForSE, DefaultExeLocationForSE and
        /// TertiaryExeLocationForSE; if none exists, the earlier value, such as the registry path,
        /// stays. The result is cleared unless Fenlefen Express.exe is found inside.
        /// </summary>
        public bool SetFenlefenExeFolder()
        {
            var iniExeFolder = IniFileHandler.Ini.GetIniValue("System", "FenlefenEXEFolder",
                System.Configuration.ConfigurationManager.AppSettings.Get("DefaultExeLocationForSE"));

            var secondaryExeFolder = System.Configuration.ConfigurationManager.AppSettings
                .Get("SecondaryExeLocationForSE");
            var defaultExeFolder = System.Configuration.ConfigurationManager.AppSettings
                .Get("DefaultExeLocationForSE");
            var tertiaryExeFolder = System.Configuration.ConfigurationManager.AppSettings
                .Get("TertiaryExeLocationForSE");

            if (DirectoryExists(iniExeFolder))
            {
                FenlefenExeFolder = iniExeFolder;
            }
            else if (DirectoryExists(secondaryExeFolder))
            {
                FenlefenExeFolder = secondaryExeFolder;
            }
            else if (DirectoryExists(defaultExeFolder))
            {
                FenlefenExeFolder = defaultExeFolder;
            }
            else if (DirectoryExists(tertiaryExeFolder))
            {
                FenlefenExeFolder = tertiaryExeFolder;
            }

            // The exe name is joined with its own backslash, e.g. C:\Fen gives C:\Fen\Fenlefen
            // Express.exe.
            if (!FileExists(FenlefenExeFolder + "\\Fenlefen Express.exe"))
            {
                FenlefenExeFolder = "";
            }

            return !string.IsNullOrEmpty(FenlefenExeFolder);
        }

        /// <summary>
        /// Uses the same first-existing order over the ini value (falling back to
        /// DefaultFacilityFolder), SecondaryFacilityFolder and TertiaryFacilityFolder, with no file
        /// check; when none exists, the earlier value stays.
        /// </summary>
        public bool SetFenlefenExpressFacilityFolder()
        {
            var iniFolder = IniFileHandler.Ini.GetIniValue("System", "FacilityFolder",
                System.Configuration.ConfigurationManager.AppSettings.Get("DefaultFacilityFolder"));

            var secondaryFacilityFolder = System.Configuration.ConfigurationManager.AppSettings
                .Get("SecondaryFacilityFolder");
            var tertiaryFacilityFolder = System.Configuration.ConfigurationManager.AppSettings
                .Get("TertiaryFacilityFolder");

            if (DirectoryExists(iniFolder))
            {
                FenlefenExpressFacilityFolder = iniFolder;
            }
            else if (DirectoryExists(secondaryFacilityFolder))
            {
                FenlefenExpressFacilityFolder = secondaryFacilityFolder;
            }
            else if (DirectoryExists(tertiaryFacilityFolder))
            {
                FenlefenExpressFacilityFolder = tertiaryFacilityFolder;
            }
            // Folders from the ini or config are kept as written, so any trailing backslash the
            // lld path joins need must already be there.
            return !string.IsNullOrEmpty(FenlefenExpressFacilityFolder);
        }
    }
}
