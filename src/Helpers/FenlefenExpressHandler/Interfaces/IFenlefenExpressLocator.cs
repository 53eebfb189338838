namespace CydaNix.Helpers.FenlefenExpressHandler.Interfaces
{
    public interface IFenlefenExpressLocator
    {
        /// <summary>
        /// This is a separate lookup beside FindFenlefenExpress, with the same bool result.
        /// </summary>
        bool FindSMS_Legacy();

        /// <summary>
        /// Function to find the install location of the FenlefenExpress
        /// </summary>
        /// <returns>Boolean value to show that FenlefenExpress is found or not.</returns>
        bool FindFenlefenExpress();
        /// <summary>
        /// Function to set the execution folder
        /// </summary>
        /// <returns>Boolean value to show execution folder is set or not.</returns>
        bool SetFenlefenExeFolder();
        /// <summary>
        /// Function to set the facility folder
        /// </summary>
        /// <returns>Boolean value to show that facility folder is set or not.</returns>
        bool SetFenlefenExpressFacilityFolder();
        /// <summary>
        /// Function to check File
        /// </summary>
        /// <param name="fileName">Path of file.</param>
        /// <returns>Boolean value Value to show that file exists or not.</returns>
        bool FileExists(string fileName);
        /// <summary>
        /// Function to check Directory
        /// </summary>
        /// <param name="dirPath">Path of folder.</param>
        /// <returns>Boolean value to show that the Path exists or not.</returns>
        bool DirectoryExists(string dirPath);
    }
}
