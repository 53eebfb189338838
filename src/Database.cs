/*
 * Keeps the application database file name and its Jet OLE DB connection string; setting DbName
 * rebuilds ConnectionString from the program folder joined with that name.
 */
using CydaNix.Helpers;

namespace CydaNix
{
    public static class Database
    {
        public static string Backupfile { get; set; }
        private static string _dbFile;

        public static string DbName
        {
            get { return GlobalHelper.ProgPath() + _dbFile; }
            set
            {
                // Stored before the string is rebuilt, because the rebuild reads the path back
                // through the DbName getter.
                _dbFile = value;
                ConnectionString =
                    "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=<app-db-password>;Data Source=" 
                    + DbName;
            }
        }
    
        public static string ConnectionString =
            "Provider=Microsoft.Jet.OLEDB.4.0;Jet OLEDB:Database Password=<app-db-password>;Data Source=" + DbName;
    
        public static string Errormsg;

    }
}
