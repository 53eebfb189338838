/*
 * Declares matching backup and restore operations, each with a file-path method, a Start method
 * taking an object, and a parameterless method returning a string.
 */
namespace CydaNix.Helpers.DatabaseBackupHandler.Interface
{
    public interface IBackUpHandler
    {
        string BackupDatabase(string file);

        void StartBackupProcess(object status);

        string Do_Backup();

        string RestoreBackup(string file);

        void StartBackUpRestoreProcess(object status);

        string Do_Restore();
    }
}
