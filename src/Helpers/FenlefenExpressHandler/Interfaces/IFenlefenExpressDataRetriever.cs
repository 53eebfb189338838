namespace CydaNix.Helpers.FenlefenExpressHandler.Interfaces
{
    public interface IFenlefenExpressDataRetriever
    {
        /// <summary>
        /// Check FenlefenExpress Installation on the system or not
        /// </summary>
        /// <returns>Boolean value signifying FenlefenExpress is installed or not.</returns>
        bool CheckFenlefenExpressInstallation();
        /// <summary>
        /// Function to Get the last used lld file
        /// </summary>
        /// <returns>Last used lld file path.</returns>
        string GetLastUsedLldFile();
        /// <summary>
        /// Function to get the doors mentioned in the LLD file used by the FenlefenExpress
        /// </summary>
        /// <returns>List of Door names.</returns>
        string GetDoors();
    }
}
