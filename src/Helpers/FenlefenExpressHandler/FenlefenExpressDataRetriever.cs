/*
 * Syncs type-9 doors from a Fenlefen Express facility (.lld) file into the application's door and
 * company tables. GetLastUsedLldFile checks the installation through the inherited locator, picks
 * the selected or newest .lld, and records its path, name and write time in statics shared with
 * FenlefenExpressLocator. GetDoors calls it and stops early when the company record already holds
 * that time. Otherwise it decrypts the file to a sibling .mdb, reads the facility name and doors,
 * reconciles them through the door repository, saves the new time and deletes the .mdb. Every
 * GetDoors outcome comes back as a resource message string.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using CydaNix.DatabaseAccess;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers.LLDecryptionHandler;
using CydaNix.Helpers.FenlefenExpressHandler.Interfaces;
using CydaNix.Models.Company;
using CydaNix.Models.Door;
using CydaNix.Properties;

namespace CydaNix.Helpers.FenlefenExpressHandler
{
    public class FenlefenExpressDataRetriever : FenlefenExpressLocator, IFenlefenExpressDataRetriever
    {
        /// <summary>
        /// The repository properties are static, so building a retriever either way replaces the
        /// repositories that every locator and retriever instance uses.
        /// </summary>
        public FenlefenExpressDataRetriever()
        {
            //Create repositories locally if using this class outside of the app
            CompanyRepository = new CompanyRepository();
            DoorRepository = new DoorRepository();
        }

        public FenlefenExpressDataRetriever(ICompanyRepository companyRepository, IDoorRepository doorRepository)
        {
            CompanyRepository = companyRepository;
            DoorRepository = doorRepository;
        }

        /// <summary>
        /// Returns the chosen .lld's full path, or null when Fenlefen Express isn't found, the
        /// facility folder can't be listed or holds no .lld file, or choosing fails; a pending
        /// SelectedLld wins over the newest file and is then cleared, so it applies to one call
        /// only.
        /// </summary>
        public virtual string GetLastUsedLldFile()
        {
            if (!CheckFenlefenExpressInstallation())
                return null;


            FileInfo[] fileList;
            DirectoryInfo dirInfo;
            //First get a list of the .lld files
            try
            {
                dirInfo = new DirectoryInfo(FenlefenExpressFacilityFolder);
                fileList = dirInfo.GetFiles("*.lld");
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return null;
            }

            if (fileList.Length < 1)
                return null;

            FileInfo lld;
            //Find the most current one
            try
            {
                if (SelectedLld != null)
                {
                    // SelectedLld is a bare file name joined straight onto the facility folder, so
                    // that folder must end with a separator.
                    lld = new FileInfo(FenlefenExpressFacilityFolder + SelectedLld);
                    SelectedLld = null;
                }
                else
                {
                    // Keeps the file with the latest write time; only a strictly later time
                    // replaces the current pick, so on ties the file listed first stays.
                    lld = fileList[0];
                    foreach (var lldFile in fileList)
                    {
                        if (lldFile.LastWriteTime > lld.LastWriteTime)
                            lld = lldFile;
                    }
                }
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                return null;
            }

            LastUsedLldFilePath = lld.FullName;
            LastUsedLldFileName = lld.Name;
            LldTime = lld.LastWriteTime;

            return LastUsedLldFilePath; //Holds reference to the file path for use elsewhere
        }

        /// <summary>
        /// Returns NoFenlefenExpressFacility, FailureInFenlefenExpressDatabase (with the exception
        /// text when something throws), DecryptionFailed, NoPED500 or Success; Success needs at
        /// least one door, counted in the app's table when the lld time is unchanged and in the
        /// facility file otherwise.
        /// </summary>
        public virtual string GetDoors()
        {
            bool hasRows = false;
            Hashtable deadboltNames;
            Company company;
            // Kept outside the try, so a failed sync closes the file and deletes the decrypted copy.
            OleDbConnection conn = null;
            string mdbFileName = null;
            try
            {
                deadboltNames = new Hashtable();

                //Update the last lld property for use in data retrieval
                if (GetLastUsedLldFile() == null)
                {
                    // Covers every null case of GetLastUsedLldFile, including an installed program
                    // whose folder has no .lld file.
                    return Resources.NoFenlefenExpressFacility;
                }

                company = CompanyRepository.GetCompanyInformation();

                if (company == null)
                {
                    return Resources.FailureInFenlefenExpressDatabase;
                }

                //If the last lld time is the same as the company database there is nothing to update
                if (company.LldTime.ToString().Equals(LldTime.ToString()))
                {
                    // Reached when both times format to the same text; the default format stops at
                    // seconds, so 10:15:30.2 and 10:15:30.9 match, while a null stored time
                    // formats as empty and never matches.
                    var doorList = DoorRepository.GetAllDoors();
                    var count = doorList.Count();
                    if (count.Equals(0))
                    {
                        GlobalHelper.ErrorLog("No PED-500 deadbolts found", "");
                        return Resources.NoPED500;
                    }

                    return Resources.Success;
                }

                GlobalHelper.ErrorLog("ProgPath", GlobalHelper.ProgPath());

                //Decrypt the file
                var lld = new FileInfo(LastUsedLldFilePath);
                // Only the extension changes, whatever its case, e.g. C:\F\Site.LLD becomes
                // C:\F\Site.mdb.
                var destinationFile = lld.FullName.Substring(0, lld.FullName.LastIndexOf(".", StringComparison.Ordinal)) + ".mdb";

                var decrypter = new LldDecrypter(LastUsedLldFilePath, destinationFile);
                if (!decrypter.DecryptLldFile())
                {
                    return Resources.DecryptionFailed;
                }


                //This is just to replace the lld in the path above, to make sure the path is correct if the facility folder changes
                mdbFileName =
                    FenlefenExpressLocator.LastUsedLldFilePath.Substring(0,
                        FenlefenExpressLocator.LastUsedLldFilePath.LastIndexOf(".", StringComparison.Ordinal)) +
                    ".mdb";

                GlobalHelper.ErrorLog("mdbfile", mdbFileName);

                //Pause until decryption completes
                for (var i = 0; i < Convert.ToInt32(System.Configuration.ConfigurationManager.AppSettings.Get("MaxTries")); i++)
                {
                    try
                    {
                        // Tried up to MaxTries times, 100 ms apart, stopping at the first open
                        // that succeeds, e.g. MaxTries 50 waits about 5 seconds at most; if every
                        // try fails the code still goes on to open the connection. A missing
                        // MaxTries converts to 0 and skips the wait.
                        File.OpenRead(mdbFileName).Close();
                        break;
                    }
                    catch (Exception ex)
                    {
                        GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                        Thread.Sleep(100);
                    }
                }

                // The workgroup file is joined straight onto FenlefenExeFolder, so that folder
                // must end with a separator.
                var connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                                    "Jet OLEDB:Database Password=<facility-db-password>;Data Source=" +
                                    mdbFileName +
                                    ";" +
                                    "Jet OLEDB:System database=" + FenlefenExeFolder + "DefaultSystem.mdw";

                conn = new OleDbConnection(connectionString);

                conn.Open();

                //Output a list of Doors to the TextBox or update the db here
                var query = "SELECT * FROM Facility";
                var command = new OleDbCommand(query, conn);

                // Only the first Facility row is used: its FacilityName becomes the company name
                // cut to 25 characters, so a 30-character name keeps its first 25.
                var dataReader = command.ExecuteReader();

                if (dataReader != null)
                {
                    // With an empty Facility table the field read below throws; the inner catch
                    // logs it and the company keeps its stored name.
                    dataReader.Read();
                    //Update the database with facility info from fenlefen express
                    try
                    {
                        company.Name = dataReader["FacilityName"].ToString();
                        if (company.Name.Length > 25)
                        {
                            company.Name = company.Name.Substring(0, 25);
                        }
                    }
                    catch (Exception ex)
                    {
                        GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                    }
                    company.Uploaded = 'F';
                    dataReader.Close();
                    query = "SELECT * FROM Door WHERE type = 9";
                    command = new OleDbCommand(query, conn);
                }

                dataReader = command.ExecuteReader();
                if (dataReader != null)
                {
                    hasRows = dataReader.HasRows;
                    GlobalHelper.ErrorLog("hasrows", hasRows.ToString());
                    while (dataReader.Read())
                    {
                        // Column 0 must convert to an int door number and column 1 gives the name;
                        // a repeated number makes Hashtable.Add throw, which ends the sync in the
                        // outer catch.
                        deadboltNames.Add(Convert.ToInt32(dataReader.GetValue(0), CultureInfo.InvariantCulture), dataReader.GetValue(1).ToString());
                    }
                    dataReader.Close();
                }

                conn.Close();

                // Without rows every repository step is skipped, yet the new lld time is still
                // saved below, so the next call with the same file takes the early path and counts
                // the app's existing doors.
                if (hasRows)
                {
                    var deadbolts = deadboltNames.Cast<DictionaryEntry>().Select(dictionaryEntry => new Door
                    {
                        DoorNumber = (int)dictionaryEntry.Key,
                        DoorName = (string)dictionaryEntry.Value
                    });

                    foreach (var deadbolt in deadbolts)
                    {
                        // A door found by name under a new number gets that number.
                        var doorOnFile = DoorRepository.GetExistingDoor(deadbolt);
                        // Examples: file door 7 'Back' against stored 7 'Back' is only marked
                        // existing; against stored 7 'Rear' it is renamed, with new then old name
                        // passed to UpdateDoorName; against stored 4 'Back' UpdateDoorNumber gets
                        // door 7.
                        if (doorOnFile == null) //New deadbolt
                        {
                            DoorRepository.AddDoor(deadbolt);
                        }
                        else if ((deadbolt.DoorName.Equals(doorOnFile.DoorName)) && (deadbolt.DoorNumber == doorOnFile.DoorNumber)) //Deadbolt exists
                        {
                            DoorRepository.MarkDoorAsExistingDoor(doorOnFile);
                        }
                        else if (doorOnFile.DoorNumber == deadbolt.DoorNumber)//Name change
                        {
                            DoorRepository.UpdateDoor(deadbolt);
                            DoorRepository.UpdateDoorName(deadbolt.DoorName, doorOnFile.DoorName);
                        }
                        else //Number change
                        {
                            DoorRepository.UpdateDoorNumber(deadbolt);
                        }
                    }
                    // Run once after the loop and in this order, so they see every add, mark and
                    // update made above.
                    DoorRepository.MarkDoorsAsDeleted();
                    DoorRepository.MarkDoorsAsNotUploaded();
                    DoorRepository.MarkDoorsAsUploaded();
                }

                //Update the last lld values
                company.LldTime = LldTime;
                company.LldFile = LastUsedLldFileName;
                company.Uploaded = 'F';

                // Saving the new LldTime is what lets the next call with an unchanged file return
                // early.
                CompanyRepository.UpdateCompanyRecord(company);

                //Delete the decrypted version
                File.Delete(mdbFileName);
            }
            catch (Exception ex)
            {
                GlobalHelper.ErrorLog(ex.Message, ex.StackTrace);
                if (conn != null) conn.Close();
                if (mdbFileName != null) File.Delete(mdbFileName);
                // Any exception, e.g. a duplicate door number, ends here; the reply is the failure
                // text followed by the exception message on a new line in parentheses.
                return Resources.FailureInFenlefenExpressDatabase + "\n(" + ex.Message + ")";
            }

            if (!hasRows)
            {
                return Resources.NoPED500;
            }
            return Resources.Success;
        }
    }
}
