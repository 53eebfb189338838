/*
 * Gives each test its own temporary data folder and a facility database built from the template
 * SQL. It points the program there through two environment variables and Database.DbName. These
 * settings are process-wide, so test parallelization is turned off for the assembly. Dispose
 * deletes the folder.
 */
using System;
using System.IO;
using Mono.Data.Sqlite;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CydaNix.Tests
{
    /// <summary>
    /// A temporary data folder holding a facility database made from the template's SQL, set as
    /// the program's current database.
    /// </summary>
    public sealed class TestDatabase : IDisposable
    {
        public string Folder { get; private set; }

        public string File { get; private set; }

        public TestDatabase()
        {
            // A new GUID per instance keeps successive tests' databases apart; the trailing slash
            // lets file names be appended directly.
            Folder = Path.Combine(Path.GetTempPath(), "vam-test-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(Folder);
            Environment.SetEnvironmentVariable("VAM_DATA_FOLDER", Folder);
            Environment.SetEnvironmentVariable("VAM_INI_FILE", Folder + "config.ini");
            File = Folder + "Test.mdb";
            // SQLite creates Test.mdb when the first connection opens, so running the template
            // script both creates the file and fills it.
            Execute(System.IO.File.ReadAllText(Path.Combine(SourceFolder, "src/VAM-Database/VAM-DB.sql")));
            Database.DbName = "Test.mdb";
        }

        public static string SourceFolder
        {
            get
            {
                var folder = AppDomain.CurrentDomain.BaseDirectory;
                // Walks up from the test binaries' folder to the first folder holding
                // src/CydaNix.csproj, the root the template path is resolved against.
                while (!System.IO.File.Exists(Path.Combine(folder, "src/CydaNix.csproj")))
                    folder = Path.GetDirectoryName(folder.TrimEnd('/'));
                return folder;
            }
        }

        /// <summary>
        /// Opens a new connection for each call and binds values positionally in the order given.
        /// Returns the first column of the first row, or null when the statement yields no rows.
        /// </summary>
        public object Execute(string sql, params object[] values)
        {
            using (var connection = new SqliteConnection("Data Source=" + File))
            {
                connection.Open();
                using (var command = new SqliteCommand(sql, connection))
                {
                    foreach (var value in values)
                        command.Parameters.Add(new SqliteParameter { Value = value });
                    return command.ExecuteScalar();
                }
            }
        }

        public void Dispose()
        {
            // The environment variables still name the deleted folder until the next TestDatabase
            // sets them.
            Directory.Delete(Folder, true);
        }
    }
}
