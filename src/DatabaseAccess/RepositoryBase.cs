using System.Data;
using System.Data.OleDb;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// Holds the connection each repository method opens on the current facility database.
    /// </summary>
    public class RepositoryBase
    {
        protected OleDbConnection Connection { get; private set; }

        protected void StartConnection()
        {
            Connection = new OleDbConnection(Database.ConnectionString);
            Connection.Open();
        }

        protected void CloseConnection()
        {
            if (Connection != null && Connection.State != ConnectionState.Closed)
                Connection.Close();
        }
    }
}
