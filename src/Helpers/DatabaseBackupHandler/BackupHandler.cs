/*
 * Copies the database file to a backup file and back while a modal progress window is shown.
 * BackupDatabase and RestoreBackup store the target in the static BackupFile and queue a worker
 * with the window as its state, and then they block in ShowDialog. The worker calls Begin, runs
 * Do_Backup or Do_Restore, calls End, and writes the outcome to the static ErrorMessage, which is
 * then returned. Both fields are static, so overlapping runs share them.
 */
using System;
using System.IO;
using System.Threading;
using CydaNix.Helpers.DatabaseBackupHandler.Interface;
using CydaNix.Properties;
using CydaNix.Views;
using CydaNix.Views.Interfaces;
using MessageBox = System.Windows.Forms.MessageBox;
using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace CydaNix.Helpers.DatabaseBackupHandler
{
    public class BackupHandler : IBackUpHandler
    {
        public static string ErrorMessage;

        public static string BackupFile { get; set; }

        public virtual string BackupDatabase(string file)
        {
            ErrorMessage = "";
            BackupFile = file;
            var progressWindow = new ProgressWindow {Text = Resources.BackingUp};
            // The worker is queued before ShowDialog, and ErrorMessage is read only after the dialog
            // closes.
            ThreadPool.QueueUserWorkItem(StartBackupProcess, progressWindow);
            progressWindow.ShowDialog();
            return ErrorMessage;
        }

        /// <summary>
        /// This runs on a thread-pool thread, and the callback's Begin is given the range 0 to 100.
        /// </summary>
        public virtual void StartBackupProcess(object status)
        {
            var progressCallback = status as IProgressCallback;

            if (progressCallback != null)
            {
                progressCallback.Begin(0, 100);
                ErrorMessage = Do_Backup();
                progressCallback.End();
            }
            else
            {
                // When status is not a progress callback, no copy runs and ErrorMessage stays at the
                // empty value set by BackupDatabase.
                MessageBox.Show(Resources.BackupFailed, Resources.Backup, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Both paths lose the text after their last dot, so both need a dot. With backup
        /// "backups\copy.zip" and database "data\main.mdb", the method copies data\main.mdb to
        /// backups\copy.bak.
        /// </summary>
        public string Do_Backup()
        {
            var error = "";
            var backupPath = BackupFile.Substring(0, BackupFile.LastIndexOf(".", StringComparison.Ordinal));
            var databasePath = Database.DbName.Substring(0, Database.DbName.LastIndexOf(".", StringComparison.Ordinal));
            int i;
            // Makes up to ten attempts, 100 ms apart, each one overwriting the target, and keeps
            // the last exception message.
            for (i = 0; i < 10; i++)
            {
                try
                {
                    File.Copy(databasePath + ".mdb", backupPath + ".bak", true);
                }
                catch (Exception e)
                {
                    GlobalHelper.ErrorLog(e.Message, e.StackTrace);
                    Thread.Sleep(100);
                    error = e.Message;
                    continue;
                }
                break;
            }
            // An i below 10 means an attempt succeeded and broke out of the loop, so earlier
            // errors are cleared. For example, failing twice and then succeeding leaves i at 2 and
            // returns an empty string.
            if (i < 10)
            {
                error = "";
            }
            return error;
        }

        public virtual string RestoreBackup(string file)
        {
            ErrorMessage = "";
            BackupFile = file;
            var progressWindow = new ProgressWindow {Text = Resources.Restoring};
            ThreadPool.QueueUserWorkItem(StartBackUpRestoreProcess, progressWindow);
            progressWindow.ShowDialog();
            return ErrorMessage;
        }

        public virtual void StartBackUpRestoreProcess(object status)
        {
            var progressCallback = status as IProgressCallback;
            if (progressCallback != null)
            {
                progressCallback.Begin(0, 100);
                ErrorMessage = Do_Restore();
                progressCallback.End();
            }
            else
            {
                MessageBox.Show(Resources.RestoreFailed, Resources.Restore, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        public string Do_Restore()
        {
            var error = "";
            string backupPath = BackupFile.Substring(0, BackupFile.LastIndexOf(".", StringComparison.Ordinal));
            string databasePath = Database.DbName.Substring(0, Database.DbName.LastIndexOf(".", StringComparison.Ordinal));
            int i;
            for (i = 0; i < 10; i++)
            {
                try
                {
                    // Each attempt first opens the .bak file for reading and closes it, and then
                    // copies it over the database's .mdb file.
                    File.OpenRead(backupPath + ".bak").Close();
                    File.Copy(backupPath + ".bak", databasePath + ".mdb", true);
                }
                catch (Exception e)
                {
                    GlobalHelper.ErrorLog(e.Message, e.StackTrace);
                    Thread.Sleep(100);
                    error = e.Message;
                    continue;
                }
                break;
            }
            if (i < 10)
            {
                error = "";
            }
            return error;
        }
    }
}
