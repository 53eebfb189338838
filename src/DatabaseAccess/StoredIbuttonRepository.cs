/*
 * Reads and writes rows of the StoredIbuttons table, which link an iButton address to an iButton
 * program and give each link a Starts–Ends window. Each public method calls StartConnection from
 * the base class, runs its own commands on the shared Connection, and calls CloseConnection in
 * finally, so no state is carried between calls and they can run in any order. Most reads keep
 * only rows whose Ends is after the current time, rows whose Uploaded is not 'D', or both. Ending
 * a row moves its Ends to now, while the delete methods remove rows outright. Every method catches
 * any exception, shows the database error box and returns its default (null, an empty or partial
 * list, or 0), so callers never see the exception.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data.OleDb;
using System.Windows.Forms;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Models.IbuttonProgram;
using CydaNix.Models.StoredIbutton;
using CydaNix.Models.Transaction;
using CydaNix.Properties;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// StartConnection, CloseConnection and Connection come from RepositoryBase. Caller values are
    /// bound as OLE DB parameters, which match placeholders by position and not by name, so the
    /// order of the AddWithValue calls must follow the order of the placeholders in each SQL
    /// string.
    /// </summary>
    public class StoredIbuttonRepository : RepositoryBase, IStoredIbuttonRepository
    {
        /// <summary>
        /// Gets the iButtons assigned for a given ibutton program
        /// </summary>
        /// <param name="programId"></param>
        /// <returns>StoredIbutton</returns>
        /// <param name="address"></param>
        public StoredIbutton GetIbuttonsForAProgram(int programId, string address)
        {
            // Stays null when no row matches or when the query fails, so a null result does not
            // tell the caller which of the two happened.
            StoredIbutton storedIbutton = null;
            try {
                StartConnection();
                // Under SQL rules a NULL Uploaded makes NOT IN('D') unknown rather than true, so
                // rows with no Uploaded value are left out along with the 'D' rows.
                using(var command = new OleDbCommand(
                    "Select * FROM StoredIbuttons WHERE IbuttonProgramId = @id AND Uploaded NOT IN('D') AND IbuttonId=@address;",
                    Connection))
                {
                    // The @id placeholder comes before @address in the SQL, so programId must be
                    // added first.
                    command.Parameters.AddWithValue("@id", programId);
                    command.Parameters.AddWithValue("@address", address);
                    var reader = command.ExecuteReader();
                    if (reader != null) {
                        // Only the first matching row is read; any further rows for the same
                        // program and address are ignored.
                        if (reader.Read()) {
                            // A DBNull in any of these columns makes its Convert call throw
                            // InvalidCastException, which the catch below turns into a message box
                            // and a null result.
                            storedIbutton = new StoredIbutton {
                                Id = Convert.ToInt32(reader["ID"]),
                                IbuttonProgramId = Convert.ToInt32(reader["IbuttonProgramId"]),
                                IbuttonId = reader["IbuttonId"].ToString(),
                                Uploaded = Convert.ToChar(reader["Uploaded"]),
                                Starts = Convert.ToDateTime(reader["Starts"]),
                                Ends = Convert.ToDateTime(reader["Ends"])
                            };
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception)
            {
                // The error is shown to the user and not rethrown, so execution falls through to
                // the return of whatever was set before the failure.
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return storedIbutton;
        }

        /// <summary>
        /// Gets the iButtons stored for a given iButton address that are still valid
        /// </summary>
        /// <returns>IEnumerable StoredIbutton</returns>
        /// <param name="address"></param>
        public IEnumerable<StoredIbutton> GetIbuttons(string address)
        {
            var iButtons = new List<StoredIbutton>();
            try {
                StartConnection();
                // The invariant culture formats Now as MM/dd/yyyy HH:mm:ss, with the month first
                // as the # literal needs. Because the test is a strict >, a row whose Ends equals
                // the current second is already treated as expired. Unlike the other reads, this
                // query does not filter on Uploaded.
                string sqlSelect = "Select * FROM StoredIbuttons WHERE IbuttonId=@address AND Ends > #" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "#;";
                using(var command = new OleDbCommand(sqlSelect, Connection))
                {
                    command.Parameters.AddWithValue("@address", address);
                    var reader = command.ExecuteReader();
                    if (reader != null) {
                        // If a Convert call throws partway through, the rows added so far stay in
                        // the list, and the catch lets that partial list be returned.
                        while (reader.Read()) {
                            iButtons.Add(
                                new StoredIbutton
                                    {
                                        Id = Convert.ToInt32(reader["ID"]),
                                        IbuttonProgramId = Convert.ToInt32(reader["IbuttonProgramId"]),
                                        IbuttonId = reader["IbuttonId"].ToString(),
                                        Uploaded = Convert.ToChar(reader["Uploaded"]),
                                        Starts = Convert.ToDateTime(reader["Starts"]),
                                        Ends = Convert.ToDateTime(reader["Ends"])
                                    });
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return iButtons;
        }

        /// <summary>
        /// Writes only the Ends column and ignores every other field of iButton. If no row has that
        /// Id, the update changes nothing and raises no error.
        /// </summary>
        public void Update(StoredIbutton iButton)
        {
            try {
                StartConnection();
                const string sqlSelect = "UPDATE StoredIbuttons SET Ends = @ends WHERE ID=@id;";
                using(var command = new OleDbCommand(sqlSelect, Connection))
                {
                    // Bound by position: Ends first, then the ID of the WHERE clause.
                    command.Parameters.AddWithValue("@ends", iButton.Ends);
                    command.Parameters.AddWithValue("@id", iButton.Id);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Adds a new iButton in the StoredIbuttons table
        /// </summary>
        /// <returns>
        /// The ID of the added iButton
        /// 0 if the iButton could not be added
        /// </returns>
        /// <param name="newIbutton">Holds StoredIbutton values.</param>
        public int AddIbutton(StoredIbutton newIbutton)
        {
            // Stays 0 if the insert or the identity lookup fails, which is the failure value the
            // summary promises.
            int ibuttonId = 0;
            try {
                StartConnection();
                string startTime = "", endTime = "";
                try {
                    // The explicit pattern puts the month before the day, the order Jet expects
                    // inside # literals, whatever the machine's culture. Seconds are dropped, so
                    // a time of 14:05:59 is stored as 2:05 PM.
                    startTime = newIbutton.Starts.ToString("M/d/yyyy h:mm tt", CultureInfo.InvariantCulture);
                    endTime = newIbutton.Ends.ToString("M/d/yyyy h:mm tt", CultureInfo.InvariantCulture);
                }
                catch (Exception err) {
                    // A formatting error is only logged, and execution goes on to build and run
                    // the insert.
                    GlobalHelper.ErrorLog("Error is - " + err.Message, "");
                }
                // Seven columns are bound as parameters and the two dates are spliced in as #
                // literals, so the seven Add calls below must follow the placeholder order from
                // @iButtonProgramId to @uploaded.
                var sqlString = "INSERT INTO StoredIbuttons(" +
                                "[IbuttonProgramId]," +
                                "[IbuttonId]," +
                                "[Location]," +
                                "[Employee]," +
                                "[AddedBy]," +
                                "[Activity]," +
                                "[Uploaded]," +
                                "[Starts]," +
                                "[Ends]) Values(" +
                                "@iButtonProgramId,@iButtonId,@location,@employee,@addedBy,@activity,@uploaded, " +
                                "#" + startTime + "#" +
                                ", #" + endTime + "#);";
                using (var command = new OleDbCommand(sqlString, Connection))
                {
                    command.Parameters.AddWithValue("@iButtonProgramId", newIbutton.IbuttonProgramId);
                    command.Parameters.AddWithValue("@iButtonId", newIbutton.IbuttonId);
                    command.Parameters.AddWithValue("@location", newIbutton.Location);
                    command.Parameters.AddWithValue("@employee", newIbutton.Employee);
                    command.Parameters.AddWithValue("@addedBy", newIbutton.AddedBy);
                    command.Parameters.AddWithValue("@activity", newIbutton.Activity);
                    command.Parameters.AddWithValue("@uploaded", newIbutton.Uploaded);
                    command.ExecuteNonQuery();
                    // The same command and open connection are reused, because @@Identity reports
                    // the autonumber last generated on this connection. It must therefore run
                    // after the insert and before CloseConnection. If the insert was given ID 42,
                    // ExecuteScalar returns 42 and that becomes the result.
                    command.CommandText = "Select @@Identity";
                    ibuttonId = Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return ibuttonId;
        }

        /// <summary>
        /// Updates the ibutton in the StoredIbuttons table
        /// based on the ID
        /// </summary>
        /// <param name="ibutton">Holds StoredIbutton values</param>
        public void UpdateIbutton(StoredIbutton ibutton)
        {
            try {
                StartConnection();
                // The dates are inlined using the invariant culture's default pattern MM/dd/yyyy
                // HH:mm:ss, which keeps seconds. AddIbutton's pattern drops them, so a row saved
                // here can hold 14:05:59 where AddIbutton would have stored 14:05.
                var sqlString = "UPDATE StoredIbuttons " +
                                "SET IbuttonProgramId=@iButtonProgramId, " +
                                "IbuttonId=@iButtonId, " +
                                "Uploaded=@uploaded, " +
                                "Ends= #" + ibutton.Ends.ToString(CultureInfo.InvariantCulture) + "#, " +
                                "Starts= #" + ibutton.Starts.ToString(CultureInfo.InvariantCulture) + "# " +
                                "WHERE ID=@id";
                using (OleDbCommand command = new OleDbCommand(sqlString, Connection))
                {
                    // Because both dates are literals, the SQL has just four placeholders, and
                    // these four Add calls follow their order: program id, address, uploaded, then
                    // the id of the WHERE clause.
                    command.Parameters.AddWithValue("@iButtonProgramId", ibutton.IbuttonProgramId);
                    command.Parameters.AddWithValue("@iButtonId", ibutton.IbuttonId);
                    command.Parameters.AddWithValue("@uploaded", ibutton.Uploaded);
                    command.Parameters.AddWithValue("@id", ibutton.Id);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }


        /// <summary>
        /// Updates the end time of the stored iButton with the given ID
        /// if it is still valid
        /// </summary>
        public void MarkIbuttonAsDeleted(string iButtonId)
        {
            try {
                StartConnection();
                // The Ends > now guard leaves rows that have already ended untouched, so their
                // original end time is kept.
                var sqlString = "UPDATE StoredIbuttons SET Ends=@ends WHERE ID=@id AND Ends > #" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "#";
                using (var command = new OleDbCommand(sqlString, Connection))
                {
                    // The row ends now; bound by position before the ID.
                    command.Parameters.AddWithValue("@ends", DateTime.Now);
                    command.Parameters.AddWithValue("@id", iButtonId);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Gets the work order information
        /// associated with the door name and iButton address
        /// </summary>
        /// <returns>
        /// A list of AuditDetails
        /// </returns>
        /// <param name="doorName">Door name.</param>
        /// <param name="iButtonAddress">IButton address.</param>
        public virtual List<AuditDetails> GetWorkOrderForATransaction(string doorName, string iButtonAddress)
        {
            // Returned empty when nothing matches or on error; the caller cannot tell these cases
            // apart.
            List<AuditDetails> workOrderDetails = new List<AuditDetails>();
            try {
                StartConnection();
                // The unaliased Starts, Ends and Location are the program's columns, because the
                // stored iButton's own Starts and Ends are aliased to Expr4 and Expr3. The times
                // returned are therefore the program's window, and Unit is the program's location,
                // which equals doorName.
                const string query = "SELECT programs.ID, programs.Employee, programs.Starts, programs.Ends," +
                                     " programs.Activity, programs.Location, programs.Loaded," +
                                     " programs.Uploaded, programs.AddedBy, ibuttons.ID AS Expr1," +
                                     " ibuttons.IbuttonProgramId, ibuttons.IbuttonId, ibuttons.Uploaded AS Expr2," +
                                     " ibuttons.Ends AS Expr3, ibuttons.Starts AS Expr4 FROM (IbuttonPrograms programs" +
                                     " INNER JOIN StoredIbuttons ibuttons ON programs.ID = ibuttons.IbuttonProgramId)" +
                                     " WHERE (programs.Location = @doorName) AND (ibuttons.IbuttonId = @iButtonAddress)" +
                                     " AND (ibuttons.Uploaded NOT IN ('D')) ORDER BY ibuttons.IbuttonId DESC;";

                using (var command = new OleDbCommand(query, Connection))
                {
                    command.Parameters.AddWithValue("@doorName", doorName);
                    command.Parameters.AddWithValue("@iButtonAddress", iButtonAddress);
                    var reader = command.ExecuteReader();
                    if(reader != null)
                    {
                        while (reader.Read())
                        {
                            workOrderDetails.Add(
                                new AuditDetails
                                {
                                    Employee = Convert.ToInt32(reader["Employee"]),
                                    Activity = Convert.ToInt32(reader["Activity"]),
                                    AddedBy = Convert.ToInt32(reader["AddedBy"]),
                                    Id = Convert.ToInt32(reader["Expr1"].ToString()),
                                    Unit = reader["Location"].ToString(),
                                    Starts = Convert.ToDateTime(reader["Starts"]),
                                    Ends = Convert.ToDateTime(reader["Ends"])
                                });
                        }
                        reader.Close();
                    }

                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return workOrderDetails;

        }

        /// <summary>
        /// Lists stored iButtons whose Ends is after now and whose Uploaded is either not 'D' or
        /// NULL. The explicit IS NULL test keeps rows that NOT IN alone would drop. Results are
        /// sorted by address, descending.
        /// </summary>
        public virtual List<IbuttonProgramRecords> GetActiveRecords()
        {
            List<IbuttonProgramRecords> ibuttonProgramRecords = new List<IbuttonProgramRecords>();
            try
            {
                StartConnection();
                // The INNER JOIN drops any stored row whose Activity has no matching Activities
                // row. The two LEFT OUTER JOINs attach the assigned employee and the employee who
                // added the row, and keep the stored row even when either employee is missing.
                string sql = "SELECT ibuttons.IbuttonProgramId, ibuttons.IbuttonId, ibuttons.Uploaded, " +
                                   "ibuttons.Employee, ibuttons.Location, ibuttons.AddedBy, ibuttons.Ends, ibuttons.Starts, " +
                                   "ibuttons.Activity, activities.ActivityId, activities.Description, employees.EmployeeId, " +
                                   "employees.FirstName, employees.LastName, employees.Status, employees.Username, employees.PIN, " +
                                   "employees1.EmployeeId AS Expr5, employees1.FirstName AS Expr6, employees1.LastName AS Expr7, " +
                                   "employees1.Status AS Expr8 " +
                                   "FROM (((StoredIbuttons ibuttons INNER JOIN Activities activities ON ibuttons.Activity = activities.ActivityId) " +
                                   "LEFT OUTER JOIN Employees employees ON ibuttons.Employee = employees.EmployeeId) LEFT OUTER JOIN " +
                                   "Employees employees1 ON ibuttons.AddedBy = employees1.EmployeeId) " +
                                   "WHERE (ibuttons.Ends > #" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "#) " +
                                   "AND (ibuttons.Uploaded NOT IN ('D') OR ibuttons.Uploaded IS NULL) " +
                                   "ORDER BY ibuttons.IbuttonId DESC";
                using (var command = new OleDbCommand(sql, Connection))
                {
                    var reader = command.ExecuteReader();
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // When an employee join finds no match, the name columns hold DBNull,
                            // and ToString on DBNull yields an empty string, so the names come out
                            // blank rather than failing. Expr6 and Expr7 are the adder's names
                            // from the second Employees join.
                            ibuttonProgramRecords.Add(
                                new IbuttonProgramRecords
                                    {
                                        Unit = reader["Location"].ToString(),
                                        IbuttonStartTime = Convert.ToDateTime(reader["Starts"]),
                                        IbuttonEndTime = Convert.ToDateTime(reader["Ends"]),
                                        AddedByFirstName = reader["Expr6"].ToString(),
                                        AddedByLastName = reader["Expr7"].ToString(),
                                        FirstName = reader["FirstName"].ToString(),
                                        LastName = reader["LastName"].ToString(),
                                        ActivityDescription = reader["Description"].ToString(),
                                        ActivityId = Convert.ToInt32(reader["Activity"])
                                    });
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return ibuttonProgramRecords;
        }

        /// <summary>
        /// Lists programs still in force (Ends after now, Uploaded not 'D') whose window is not yet
        /// mirrored by a stored iButton. That covers programs with no stored row at all, and
        /// programs whose stored row has different Starts or Ends.
        /// </summary>
        public virtual List<IbuttonProgramRecords> GetPendingRecords()
        {
            List<IbuttonProgramRecords> ibuttonProgramRecords = new List<IbuttonProgramRecords>();
            try
            {
                StartConnection();
                // The LEFT OUTER JOIN gives a program with no stored row NULL ibuttons columns,
                // which passes both the Uploaded IS NULL test and the Ends IS NULL test. For a
                // stored row where Starts matches but Ends differs, programs.Ends NOT
                // IN(ibuttons.Ends) is true, so the program is listed. If both times match, the
                // row is filtered out. DISTINCT merges a program that pairs the same way with
                // several stored rows.
                string sql = "SELECT DISTINCT programs.ID, programs.Employee, programs.Starts, programs.Ends, programs.Activity, programs.Location, programs.Loaded, " +
                                   "programs.Uploaded, programs.AddedBy, ibuttons.IbuttonProgramId, ibuttons.Uploaded AS Expr2, activities.ActivityId, activities.Description, employees.EmployeeId, " +
                                   "employees.FirstName, employees.LastName, employees.Status, employees.Username, employees.PIN, employees1.EmployeeId AS Expr5, employees1.FirstName AS Expr6, employees1.LastName AS Expr7, " +
                                   "employees1.Status AS Expr8 " +
                                   "FROM ((((IbuttonPrograms programs LEFT OUTER JOIN StoredIbuttons ibuttons ON programs.ID = ibuttons.IbuttonProgramId) INNER JOIN Activities activities ON programs.Activity = activities.ActivityId) " +
                                   "LEFT OUTER JOIN Employees employees ON programs.Employee = employees.EmployeeId) LEFT OUTER JOIN Employees employees1 ON programs.AddedBy = employees1.EmployeeId) " +
                                   "WHERE (programs.Ends > #" + DateTime.Now.ToString(CultureInfo.InvariantCulture) + "#) " +
                                   "AND (programs.Uploaded NOT IN ('D')) " +
                                   "AND (ibuttons.Uploaded NOT IN ('D') OR ibuttons.Uploaded IS NULL) " +
                                   "AND  (ibuttons.Ends IS NULL OR ibuttons.Starts IS NULL OR programs.Ends NOT IN(ibuttons.Ends) OR programs.Starts NOT IN(ibuttons.Starts)) ";
                using(var command = new OleDbCommand(sql, Connection))
                {
                    var reader = command.ExecuteReader();
                    if (reader != null)
                    {
                        while (reader.Read())
                        {
                            // Both start as DateTime.MinValue, so a NULL Starts or Ends in the
                            // program row comes through as that value instead of throwing.
                            DateTime? startTime = new DateTime();
                            DateTime? endTime = new DateTime();
                            // Starts and Ends here are the program's columns, because the stored
                            // iButton's columns are not selected under those names.
                            if (reader["Starts"].GetType() != typeof(DBNull))
                            {
                                startTime = Convert.ToDateTime(reader["Starts"]);
                            }
                            if (reader["Ends"].GetType() != typeof(DBNull))
                            {
                                endTime = Convert.ToDateTime(reader["Ends"]);
                            }
                            ibuttonProgramRecords.Add(
                                new IbuttonProgramRecords
                                {
                                    Unit = reader["Location"].ToString(),
                                    IbuttonProgramStartTime = startTime.Value,
                                    IbuttonProgramEndTime = endTime.Value,
                                    AddedByFirstName = reader["Expr6"].ToString(),
                                    AddedByLastName = reader["Expr7"].ToString(),
                                    FirstName = reader["FirstName"].ToString(),
                                    LastName = reader["LastName"].ToString(),
                                    ActivityDescription = reader["Description"].ToString(),
                                    ActivityId = Convert.ToInt32(reader["Activity"])
                                });
                        }
                        reader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return ibuttonProgramRecords;
        }

        /// <summary>
        /// Mark the iButton that has been returned to audit as not programmed.
        /// </summary>
        public void MarkIbuttonAsNotProgrammed(string storedIbuttonId)
        {
            try {
                StartConnection();
                // A single timestamp string is used for both the new Ends and the comparison, so
                // each row that is still valid at that instant is ended at exactly that instant.
                var now = DateTime.Now.ToString(CultureInfo.InvariantCulture);
                var sqlString = "UPDATE StoredIbuttons " +
                                "SET Ends = #" + now + "# " +
                                "WHERE IbuttonId=@id and Ends > #" + now + "#;";
                using (var command = new OleDbCommand(sqlString, Connection))
                {
                    command.Parameters.AddWithValue("@id", storedIbuttonId);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }

        /// <summary>
        /// Deletes the ibutton for a given ibutton id
        /// </summary>
        /// <param name="ibuttonId">Ibutton ID</param>
        public void DeleteIbutton(int ibuttonId)
        {
            try
            {
                StartConnection();
                // Removes the row outright instead of moving its Ends. A nonexistent ID deletes
                // nothing and raises no error.
                const string sqlString = "Delete From StoredIbuttons where ID=@programId";
                using(var command = new OleDbCommand(sqlString, Connection))
                {
                    command.Parameters.AddWithValue("@programId", ibuttonId);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }

        public void DeleteIbuttonWithIbuttonAddress(string address)
        {
            try
            {
                StartConnection();
                // Deletes every row for the address, whatever its Ends or Uploaded value,
                // including rows that already ended.
                const string sqlString = "Delete From StoredIbuttons where IbuttonId=@address";
                using (var command = new OleDbCommand(sqlString, Connection))
                {
                    command.Parameters.AddWithValue("@address", address);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
