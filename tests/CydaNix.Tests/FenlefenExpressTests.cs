/*
 * Tests the facility-file side of the program against a temporary database. It checks door syncing
 * from an encrypted facility file, finding the chosen file through a legacy registry entry and the
 * ini file, and the order in which the locator tries install folders. The locator's folders and
 * chosen file are static, so each test sets them before use. TestDatabase supplies the folder and
 * database and is disposed at the end of each test.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CydaNix.DatabaseAccess;
using CydaNix.Helpers.FenlefenExpressHandler;
using CydaNix.Helpers.IniFileHandler;
using Microsoft.Win32;
using Mono.Data.Sqlite;
using Xunit;

namespace CydaNix.Tests
{
    public class FenlefenExpressTests
    {
        /// <summary>
        /// Writes an encrypted .lld facility file; the stand-in's transform is its own inverse.
        /// </summary>
        private static void WriteLld(string path, DateTime writeTime, params object[] doors)
        {
            // The plain SQLite file is built beside the target and deleted once the encrypted copy
            // is written.
            var plain = path + ".plain";
            using (var connection = new SqliteConnection("Data Source=" + plain))
            {
                connection.Open();
                var sql = "CREATE TABLE Facility (FacilityName TEXT); CREATE TABLE Door (number INTEGER, name TEXT, type INTEGER);" +
                          "INSERT INTO Facility VALUES ('Lakeside');";
                // Doors come in threes of number, name and type, so 1, "A-01", 9 becomes INSERT
                // INTO Door VALUES (1, 'A-01', 9).
                for (var i = 0; i < doors.Length; i += 3)
                    sql += string.Format("INSERT INTO Door VALUES ({0}, '{1}', {2});", doors[i], doors[i + 1], doors[i + 2]);
                new SqliteCommand(sql, connection).ExecuteNonQuery();
            }
            new InnKeeper.Encryption { Serial = "ABC" }.DecryptFile(plain, path, true);
            File.Delete(plain);
            // Each write sets a distinct write time, so every rewritten file differs in time from
            // the one before.
            File.SetLastWriteTime(path, writeTime);
        }

        private static string Doors(TestDatabase db)
        {
            var result = new List<string>();
            using (var connection = new SqliteConnection("Data Source=" + db.File))
            {
                connection.Open();
                var reader = new SqliteCommand("SELECT DoorNumber, DoorName, Uploaded FROM Doors ORDER BY DoorNumber", connection).ExecuteReader();
                while (reader.Read()) result.Add(reader[0] + ":" + reader[1] + ":" + reader[2]);
            }
            // Gives number:name:uploaded for each row in door-number order, joined by spaces, for
            // example "1:A-01:F 2:A-02:F".
            return string.Join(" ", result);
        }

        [Fact]
        public void GetDoorsSyncsDeadboltsFromTheFacilityFile()
        {
            using (var db = new TestDatabase())
            {
                var lld = db.Folder + "Lakeside.lld";
                // The locator's static facility folder and chosen file are set directly, so
                // GetDoors reads the file in db.Folder.
                FenlefenExpressLocator.FenlefenExpressFacilityFolder = db.Folder;
                FenlefenExpressLocator.SelectedLld = null;
                WriteLld(lld, new DateTime(2026, 1, 1, 8, 0, 0), 1, "A-01", 9, 2, "A-02", 9, 3, "A-03", 9, 7, "Gate", 2);
                var retriever = new FenlefenExpressDataRetriever();

                Assert.Equal(Properties.Resources.Success, retriever.GetDoors());
                // Door 7, of type 2, is not stored; the type 9 doors are, each with Uploaded F.
                Assert.Equal("1:A-01:F 2:A-02:F 3:A-03:F", Doors(db));
                var company = new CompanyRepository().GetCompanyInformation();
                Assert.Equal("Lakeside", company.Name);
                Assert.Equal("Lakeside.lld", company.LldFile);
                // No .mdb file of the facility's name is left in the folder after the sync.
                Assert.False(File.Exists(db.Folder + "Lakeside.mdb"));

                // Door 2 renamed, door 3 gone from the file.
                WriteLld(lld, new DateTime(2026, 1, 2, 8, 0, 0), 1, "A-01", 9, 2, "A-2B", 9, 7, "Gate", 2);
                Assert.Equal(Properties.Resources.Success, retriever.GetDoors());
                // The renamed door keeps number 2 with its new name, and door 3, no longer in the
                // file, stays with Uploaded D.
                Assert.Equal("1:A-01:F 2:A-2B:F 3:A-03:D", Doors(db));

                // Door A-01 under a new number is the same door.
                WriteLld(lld, new DateTime(2026, 1, 3, 8, 0, 0), 5, "A-01", 9, 2, "A-2B", 9, 7, "Gate", 2);
                Assert.Equal(Properties.Resources.Success, retriever.GetDoors());
                // The door is matched by name: A-01 now has number 5, and no row is left under
                // number 1.
                Assert.Equal("2:A-2B:F 3:A-03:D 5:A-01:F", Doors(db));

                // An unchanged file is not read again: a door deleted here stays deleted.
                db.Execute("DELETE FROM Doors WHERE DoorNumber = 5");
                Assert.Equal(Properties.Resources.Success, retriever.GetDoors());
                // The file was not rewritten, so its write time is unchanged and the deleted row
                // is not restored.
                Assert.Equal("2:A-2B:F 3:A-03:D", Doors(db));
            }
        }

        [Fact]
        public void LegacyProgramEntryStillFindsTheChosenFacilityFile()
        {
            // The registry key is created under LocalMachine for this test and removed in the
            // finally block, even when the assertion fails.
            const string appPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\SMS Express.exe";
            using (var db = new TestDatabase())
            {
                var sites = db.Folder + "sites/";
                Directory.CreateDirectory(sites);
                WriteLld(sites + "Lakeside.lld", new DateTime(2026, 1, 1, 8, 0, 0), 1, "A-01", 9);
                // Newer.lld has the later write time, so the assertion shows that the chosen file
                // wins over the newest one.
                WriteLld(sites + "Newer.lld", new DateTime(2026, 1, 2, 8, 0, 0), 1, "A-01", 9);
                // The legacy entry names the program's folder only; the ini names the facilities'.
                // Without MONO_IOMAP the backslash of the program's path is part of its file name.
                using (var key = Registry.LocalMachine.CreateSubKey(appPath))
                    key.SetValue("Path", db.Folder + "fe");
                File.WriteAllText(db.Folder + @"fe\Fenlefen Express.exe", "");
                Ini.SetIniValue("System", "FacilityFolder", sites);
                // Both static folders are emptied, so GetLastUsedLldFile must find them from the
                // registry entry and the ini file.
                FenlefenExpressLocator.FenlefenExpressFacilityFolder = "";
                FenlefenExpressLocator.FenlefenExeFolder = "";
                // Chosen at the login before the folders are known.
                FenlefenExpressLocator.SelectedLld = "Lakeside.lld";
                try
                {
                    Assert.Equal(sites + "Lakeside.lld", new FenlefenExpressDataRetriever().GetLastUsedLldFile());
                }
                finally
                {
                    Registry.LocalMachine.DeleteSubKeyTree(appPath);
                }
            }
        }

        /// <summary>
        /// Folders plays the file system. A directory exists only if listed, and a file exists only
        /// if what remains after removing the backslash and executable name is a listed folder.
        /// </summary>
        private class FakeLocator : FenlefenExpressLocator
        {
            public HashSet<string> Folders = new HashSet<string>();
            public override bool DirectoryExists(string dirPath) { return dirPath != null && Folders.Contains(dirPath); }
            public override bool FileExists(string fileName) { return Folders.Contains(fileName.Replace("\\Fenlefen Express.exe", "")); }
        }

        [Fact]
        public void LocatorTriesIniThenSecondaryDefaultTertiary()
        {
            using (new TestDatabase())
            {
                var locator = new FakeLocator();
                FenlefenExpressLocator.FenlefenExeFolder = "";
                FenlefenExpressLocator.FenlefenExpressFacilityFolder = "";
                // With nothing listed, neither folder is found.
                Assert.False(locator.SetFenlefenExeFolder());
                Assert.False(locator.SetFenlefenExpressFacilityFolder());

                locator.Folders.Add(@"C:\Fenlefen Express\");
                locator.Folders.Add(@"C:\Fenlefen Express\Facilities\");
                // The folder under C: and its Facilities subfolder are found and stored in the
                // static fields.
                Assert.True(locator.SetFenlefenExeFolder());
                Assert.Equal(@"C:\Fenlefen Express\", FenlefenExpressLocator.FenlefenExeFolder);
                Assert.True(locator.SetFenlefenExpressFacilityFolder());
                Assert.Equal(@"C:\Fenlefen Express\Facilities\", FenlefenExpressLocator.FenlefenExpressFacilityFolder);

                locator.Folders.Add(@"C:\Program Files (x86)\Fenlefen Express\");
                locator.Folders.Add(@"C:\Program Files (x86)\Fenlefen Express\Facilities\");
                // Once the Program Files (x86) folders exist they replace the earlier ones, so
                // they are tried before the C: root folder.
                locator.SetFenlefenExeFolder();
                locator.SetFenlefenExpressFacilityFolder();
                Assert.Equal(@"C:\Program Files (x86)\Fenlefen Express\", FenlefenExpressLocator.FenlefenExeFolder);
                Assert.Equal(@"C:\Program Files (x86)\Fenlefen Express\Facilities\", FenlefenExpressLocator.FenlefenExpressFacilityFolder);

                // The ini file's folders come first; the keys are read without regard to case.
                Ini.SetIniValue("System", "FenlefenEXEfolder", "/opt/fe/");
                Ini.SetIniValue("System", "FacilityFolder", "/opt/fe/sites/");
                locator.Folders.Add("/opt/fe/");
                locator.Folders.Add("/opt/fe/sites/");
                locator.SetFenlefenExeFolder();
                locator.SetFenlefenExpressFacilityFolder();
                // Once the ini's folders are listed, they win over both defaults.
                Assert.Equal("/opt/fe/", FenlefenExpressLocator.FenlefenExeFolder);
                Assert.Equal("/opt/fe/sites/", FenlefenExpressLocator.FenlefenExpressFacilityFolder);

                // A folder without the program is no install.
                locator.Folders.Clear();
                locator.Folders.Add(@"C:\Fenlefen Express\Facilities\");
                // Only the Facilities folder is listed, so no candidate holds the executable and
                // no program folder is found.
                Assert.False(locator.SetFenlefenExeFolder());
            }
        }
    }
}
