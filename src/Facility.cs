/*
 * Finds a facility folder, picks one .lld file in it, and imports that file's doors into the
 * DB.VendorKey data context. GetSMSlld resolves the folders once and keeps them in static fields,
 * then records the chosen file's path, name and write time, which GetDoors reads afterwards.
 * GetDoors compares that write time with the stored company row to skip a repeat import; otherwise
 * it runs LLDecrypter.exe, reads the resulting .mdb through Jet OLE DB, and reconciles the door
 * table through one-character uploaded status codes. All state is static and shared between calls,
 * and a ForceLLD value applies to the next GetSMSlld call only.
 */
using System;
using System.Linq;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;
using System.Data.OleDb;
using System.Threading;

namespace CydaNix
{
    class Facility
    {
        /// <summary>
        /// File name, without folder, of the last chosen .lld; GetDoors stores it in the company's
        /// lldfile.
        /// </summary>
        static string SMSName;
        /// <summary>
        /// Full path of the last chosen .lld; GetDoors builds the .mdb path from it, so GetSMSlld
        /// must have set it first.
        /// </summary>
        static string SMSfile = null;
        /// <summary>
        /// Set only by FindSMS; paths are formed by appending file names directly, so it is kept
        /// with a trailing backslash.
        /// </summary>
        static string ExpressFacilityFolder = null;
        /// <summary>
        /// Folder used to locate DefaultSystem.mdw for the Jet connection; set from the registry or
        /// by setFenlefenExeFolder.
        /// </summary>
        static string FenlefenExeFolder = null;
        /// <summary>
        /// File name relative to the facility folder; cleared as soon as GetSMSlld uses it.
        /// </summary>
        static string forcelld = null;
        /// <summary>
        /// Last write time of the chosen .lld, compared in GetDoors with the company's stored
        /// lldtime.
        /// </summary>
        static DateTime lldtime;
        public static DateTime LLDtime { get { return lldtime; } }
        public static string GetSMSfolder
        {
            get { return ExpressFacilityFolder; } 
        }
        public static string GetFenlefenExeFolder
        {
            get { return FenlefenExeFolder; }
        }
        public static string ForceLLD
        {
            set { forcelld = value; }
        }

        /// <summary>
        /// Returns the full path of the facility file to read, or null after showing a message. The
        /// legacy registry lookup is tried before the folder search; only the folder search sets
        /// ExpressFacilityFolder, so it also runs after a legacy find.
        /// </summary>
        public static string GetSMSlld()
        {
            // The search runs only while the folder is unknown; once found, it is reused for every
            // later call.
            if (String.IsNullOrEmpty(ExpressFacilityFolder))
            {
                bool success = false;
                // Check for Express version 1.0
                success = FindSMS_Legacy();
                // FindSMS calls setFenlefenExeFolder, so it replaces the exe folder that the
                // registry lookup may have just set.
                if (!success || String.IsNullOrEmpty(ExpressFacilityFolder))
                {
                    // check for version 2.0
                    success = FindSMS();
                }
                if (!success)
                {
                    MessageBox.Show(Language.SMSNotInstalled, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    return null;
                }
            }
            FileInfo[] Files;
            try
            {
                DirectoryInfo di = new DirectoryInfo(ExpressFacilityFolder);
                Files = di.GetFiles("*.lld");
            }
            catch (Exception e)
            {
                Common.ErrorLog(e.Message, e.StackTrace);
                MessageBox.Show(Language.NoSMSFacility, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }
            if (Files.Length < 1)
            {
                MessageBox.Show(Language.NoSMSFacility, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            FileInfo File = null;
            try
            {
                // The forced name is joined to the folder with no separator added, and clearing it
                // limits it to this one call.
                if (forcelld != null)
                {
                    File = new FileInfo(ExpressFacilityFolder + forcelld);
                    forcelld = null;
                }
                else
                {
                    // Keeps the newest file by LastWriteTime; on equal times the earlier entry in
                    // the array stays, e.g. files written at 10:00 and 11:00 give the 11:00 one.
                    File = Files[0];
                    foreach (FileInfo f in Files)
                        if (f.LastWriteTime > File.LastWriteTime)
                            File = f;
                }
            }
            catch (Exception e)
            {
                Common.ErrorLog(e.Message, e.StackTrace);
                MessageBox.Show(Language.NoSMSFacility, Language.ProgramName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return null;
            }

            // These three fields are what GetDoors relies on, not the return value.
            SMSfile = File.FullName;
            SMSName = File.Name;
            lldtime = File.LastWriteTime;
            return SMSfile;
        }

        /// <summary>
        /// Returns "" on success, Language.NoPED500 when no type-9 doors are found, or a failure
        /// message with the exception text appended.
        /// </summary>
        public static string GetDoors()
        {
            bool hasrows;
            OleDbConnection accessdb = null;
            try
            {
                Hashtable Doors = new Hashtable();
                // The return value is ignored; only the static fields GetSMSlld sets are used
                // below.
                GetSMSlld();
                // Takes the first company row; if there is none, the next line throws and the
                // outer catch reports a failure.
                company FacCompany = DB.VendorKey.companies.FirstOrDefault(p => true);
                // Times are compared as default-format strings, which carry no fractions of a
                // second, so 10:00:00.2 and 10:00:00.7 count as the same file.
                if (FacCompany.lldtime.ToString().Equals(lldtime.ToString()))
                {
                    // we already loaded this file before, use the local copy
                    door hasKC2 = DB.VendorKey.doors.FirstOrDefault(p => !(p.uploaded.Equals('D')));
                    if (hasKC2 == null)
                    {
                        Common.ErrorLog("No KC2 deadbolts found 1", "");
                        return Language.NoPED500;
                    }

                    return "";
                }
                Common.ErrorLog("ProgPath", Common.ProgPath());
                // The decrypter is given the .lld path; the .mdb read below is looked for beside
                // it with the same base name.
                Process.Start(Common.ProgPath() + "LLDecrypter.exe", SMSfile);
                
                // The process is found by name rather than through the object Start returned; if
                // it has already exited, nothing is waited on.
                Process[] processes = Process.GetProcessesByName("LLDecrypter");
                if (processes.Length > 0)
                {
                    Process FenlefenProcess = processes[0];
                    // Polls without sleeping until the process exits, killing it when it stops
                    // responding.
                    while (!FenlefenProcess.HasExited)
                    {
                        if (!FenlefenProcess.Responding) // the process may hang waiting for input, so we will kill it
                        {
                            try { FenlefenProcess.Kill(); }
                            catch (Exception e) { Common.ErrorLog(e.Message, e.StackTrace); }
                        }                        
                    }
                }

                // Replaces only the last extension, e.g. C:\Fac\site.lld becomes C:\Fac\site.mdb.
                string mdbfile = SMSfile.Substring(0, SMSfile.LastIndexOf(".", StringComparison.Ordinal)) + ".mdb";
                Common.ErrorLog("mdbfile", mdbfile);
                int i;
                // Up to 20 tries 100 ms apart, about two seconds; if all fail the code goes on,
                // and opening the connection then throws into the outer catch.
                for (i = 0; i < 20; i++)
                {
                    try
                    {
                        // Opening and closing a read stream shows the file exists and is no longer
                        // locked.
                        System.IO.File.OpenRead(mdbfile).Close();
                        break;
                    }
                    catch (Exception e)
                    {
                        Common.ErrorLog(e.Message, e.StackTrace);
                        Thread.Sleep(100);
                    }
                }
                
                accessdb = new OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;Data Source=" + mdbfile + ";Jet OLEDB:System database=" + GetFenlefenExeFolder + @"DefaultSystem.mdw");
                accessdb.Open();

                OleDbCommand accesscmd = new OleDbCommand("SELECT * FROM Facility", accessdb);
                OleDbDataReader accessrdr = accesscmd.ExecuteReader();
                // Only the first Facility row is read; column 1 holds the name, and the empty
                // catch below keeps any error reading it from stopping the import.
                accessrdr.Read();
                // The name is cut to 25 characters; a shorter name is kept whole.
                try { var name = accessrdr.GetValue(1).ToString(); FacCompany.name = name.Substring(0, Math.Min(25, name.Length)); }
                catch { }
                FacCompany.uploaded = 'F';
                accessrdr.Close();

                // set up the reader to get the doors
                accesscmd = new OleDbCommand("SELECT * FROM Door WHERE type = 9", accessdb);
                accessrdr = accesscmd.ExecuteReader();
                // Captured before reading so the final return can report NoPED500 even though the
                // reconciliation below still runs.
                hasrows = accessrdr.HasRows;

                Common.ErrorLog("hasrows", hasrows.ToString());
                while (accessrdr.Read())
                {
                    // Hashtable.Add throws on a repeated door number, which ends the import
                    // through the outer catch.
                    Doors.Add(Convert.ToInt32(accessrdr.GetValue(0), CultureInfo.InvariantCulture), accessrdr.GetValue(1).ToString());
                }
                accessrdr.Close();
                //close db
                accessdb.Close();

                // Hashtable enumeration order is unspecified, so doors are processed in no set
                // order.
                foreach (DictionaryEntry DN in Doors)
                {
                    door newDoor = new door();
                    newDoor.DoorNumber = (int)DN.Key;
                    newDoor.DoorName = (string)DN.Value;
                 
                    // Matches an existing door by name or by number, so a door whose number
                    // changed but name stayed is found and given its new number.
                    door d = DB.VendorKey.doors.FirstOrDefault(dr => dr.DoorName.Equals(newDoor.DoorName) || dr.DoorNumber == newDoor.DoorNumber);
                    // A new door is marked 'N' and submitted on its own.
                    if (d == null) // it isn't already in the database, so add it
                    {
                        newDoor.uploaded = 'N';
                        DB.VendorKey.doors.InsertOnSubmit(newDoor);
                        DB.VendorKey.SubmitChanges();
                    }
                    else if (d.DoorName.Equals(newDoor.DoorName) && d.DoorNumber == newDoor.DoorNumber) // It is already in the db and has not changed
                    {
                        if (d.uploaded == 'T') // it has not changed and is in the kc2
                            d.uploaded = '1'; // still in system/kc2
                        else
                            d.uploaded = '0'; // still in the system
                        DB.VendorKey.SubmitChanges();
                    }
                    else
                    {
                        // Reached only when exactly one of name or number differs; either case is
                        // marked 'C'.
                        if (d.DoorNumber == newDoor.DoorNumber) // the name has changed but not the number
                        {
                            d.DoorName = newDoor.DoorName;
                            d.uploaded = 'C';
                        }
                        else // the number has changed but not the name
                        {
                            d.DoorNumber = newDoor.DoorNumber;
                            d.uploaded = 'C';
                        }
                        DB.VendorKey.SubmitChanges();
                    }
                }

                // mark doors that are no longer in the SMS file as deleted
                IQueryable<door> DelDoors = DB.VendorKey.doors.Where(dr => dr.uploaded != 48 && dr.uploaded != 49 && dr.uploaded != 78 && dr.uploaded != 67);

                foreach (door d in DelDoors) 
                {
                    d.uploaded = 'D';
                }
                DB.VendorKey.SubmitChanges();
                // reset the uploaded status to failed, so it can try again
                // 48 is 0, 49 is 1
                // 78 is N meaning door is not in kc2
                // 67 is C meaning door is not in kc2
                foreach (door d in DB.VendorKey.doors.Where(dr => dr.uploaded == 48 || dr.uploaded == 78 || dr.uploaded == 67))
                    d.uploaded = 'F';
                // go through doors and set status to 'T' if 1
                foreach (door d in DB.VendorKey.doors.Where(dr => dr.uploaded == 49))
                    d.uploaded = 'T';

                // Storing the time and name lets the next call with an unchanged file take the
                // early return, and this SubmitChanges also saves the 'F' and 'T' updates above.
                FacCompany.lldtime = lldtime;
                FacCompany.lldfile = SMSName;
                FacCompany.uploaded = 'F';
                DB.VendorKey.SubmitChanges();
                // Reached only after a complete import, so the .mdb is removed only when every
                // step has succeeded.
                File.Delete(mdbfile);
            }
            catch (Exception e)
            {
                Common.ErrorLog(e.Message, e.StackTrace);
                // Closing the connection closes its readers and frees the file.
                if (accessdb != null) accessdb.Close();
                return Language.FailedSMSFacility + "\n(" + e.Message + ")";
            } 
            // With no type-9 rows every door has already been marked 'D' before this message is
            // returned.
            if (!hasrows)
                 return Language.NoPED500;
            return "";
        }

        /// <summary>
        /// Reads the Path value of the App Paths registry entry into FenlefenExeFolder and returns
        /// true only when it is non-empty; it never sets the facility folder.
        /// </summary>
        private static bool FindSMS_Legacy()
        {
            RegistryKey key;
            try
            {
                key = Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\App Paths\\SMS Express.exe");
                // A key with no values or no Path value counts as not installed.
                if (key == null || key.ValueCount < 1 || key.GetValue("Path") == null)
                {
                    // No Express Version 1.0
                    if (key != null) key.Close();
                    return false;
                }
            }
            catch (Exception e)
            {
                Common.ErrorLog(e.Message, e.StackTrace);
                return false;
            }

            FenlefenExeFolder = key.GetValue("Path").ToString();
            key.Close();
            if (string.IsNullOrEmpty(FenlefenExeFolder)) // can get null exe folder
                return false;
            return true;
        }


        /// <summary>
        /// Takes the first existing folder among the ini FacilityFolder value and two Program Files
        /// defaults, then asks the user when that folder or the exe folder is still unknown, and
        /// returns true only when both are set.
        /// </summary>
        private static bool FindSMS()
        {
            // check for the default version 2.0 install
            string FenlefenInstallFolder = ini.getIniValue("System", "FacilityFolder", @"c:\FenlefenExpress\Facilities\");
            string x64Fenlefen = @"c:\Program Files\Fenlefen\Fenlefen Express\Facilities\";
            string x32Fenlefen = @"c:\Program Files (x86)\Fenlefen\Fenlefen Express\Facilities\";

            DirectoryInfo di = new DirectoryInfo(FenlefenInstallFolder);
            DirectoryInfo di64 = new DirectoryInfo(x64Fenlefen);
            DirectoryInfo di32 = new DirectoryInfo(x32Fenlefen);
                        
            // pre-set the fenlefenexe folder
            FenlefenExeFolder = setFenlefenExeFolder();

            // If no candidate exists, ExpressFacilityFolder keeps its previous value, which is
            // null on the first search.
            if (di.Exists)
            {
                ExpressFacilityFolder = FenlefenInstallFolder;
                
            }
            else if (di64.Exists) // check for default x64 install
            {
                ExpressFacilityFolder = x64Fenlefen;
            }
            else if (di32.Exists) // check for default x32 install 
            {
                ExpressFacilityFolder = x32Fenlefen;
            }
            if (String.IsNullOrEmpty(FenlefenExeFolder) || String.IsNullOrEmpty(ExpressFacilityFolder))
            {
                DialogResult response = MessageBox.Show(Language.KnowExpress, Language.ProgramName, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (response == DialogResult.Yes)
                {
                    PromptSMSFolder setsms = new PromptSMSFolder();
                    setsms.ShowDialog();

                    // Both values are taken from the dialog without checking how it closed.
                    ExpressFacilityFolder = setsms.facilityFolderPath;
                    FenlefenExeFolder = setsms.exeFolderPath;
                    // add trailing back slash if needed
                    if (!String.IsNullOrEmpty(ExpressFacilityFolder) && !ExpressFacilityFolder.EndsWith("\\"))
                    {
                        ExpressFacilityFolder = ExpressFacilityFolder + "\\";
                    }
                    if (!String.IsNullOrEmpty(FenlefenExeFolder) && !FenlefenExeFolder.EndsWith("\\"))
                    {
                        FenlefenExeFolder = FenlefenExeFolder + "\\";
                    }
                    // store to ini
                    ini.setIniValue("System", "FenlefenEXEfolder", FenlefenExeFolder);
                    ini.setIniValue("System", "FacilityFolder", ExpressFacilityFolder);
                }

            }
            if (!String.IsNullOrEmpty(FenlefenExeFolder) && !String.IsNullOrEmpty(ExpressFacilityFolder))
                return true;
            return false;

        }

        // Finds the folder holding the Express executable, from the ini or the default install locations
        private static string setFenlefenExeFolder()
        {
            string FenlefenInstallFolder = ini.getIniValue("System", "FenlefenEXEFolder", @"c:\Program Files\Fenlefen Express\");
            string x32Default = @"c:\Program Files (x86)\Fenlefen Express\";
            string x64Default = @"c:\Program Files\Fenlefen Express\";
            DirectoryInfo de = new DirectoryInfo(FenlefenInstallFolder);
            DirectoryInfo de64 = new DirectoryInfo(x32Default);
            DirectoryInfo de32 = new DirectoryInfo(x64Default);
            // If no folder exists, FenlefenExeFolder keeps whatever value it already had.
            if (de.Exists)
            {
                FenlefenExeFolder = FenlefenInstallFolder;
            }
            else if (de64.Exists)
            {
                FenlefenExeFolder = x32Default;
            }
            else if (de32.Exists)
            {
                FenlefenExeFolder = x64Default;
            }
            // Empty when the executable is not in the folder, which makes FindSMS prompt the user.
            if (!File.Exists(FenlefenExeFolder + @"\Fenlefen Express.exe"))
                FenlefenExeFolder = "";
            else if( FenlefenInstallFolder != FenlefenExeFolder)
            {
                // store to ini
                ini.setIniValue("System", "FenlefenEXEFolder", FenlefenExeFolder);
            }

            return FenlefenExeFolder;
        }
    }
}
