/*
 * Stores the IbuttonPrograms rows and answers the lookups built on them, some joined with
 * StoredIbuttons, Employees and Activities. Almost every call goes through Query or Execute. These
 * open the connection, bind the given values as @p0, @p1 and so on, run the SQL and close the
 * connection again, while Read turns a plain program row into an IbuttonProgram. Deletion comes in
 * two forms: MarkProgramAsDeleted only sets Uploaded to 'D', which every lookup for a user or unit
 * filters out, while DeleteIbuttonProgram removes the row. GetIbuttonProgram and
 * GetAllIbuttonPrograms still return the marked rows.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Helpers.Encryption;
using CydaNix.Models.Employee;
using CydaNix.Models.IbuttonProgram;
using CydaNix.Properties;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// The work orders: one program is one vendor, one activity and one unit (the door's name in
    /// Location) from Starts to Ends. Deleted programs keep their row with Uploaded 'D'.
    /// </summary>
    public class IbuttonProgramRepository : RepositoryBase, IIbuttonProgramRepository
    {
        /// <summary>
        /// Expects every column of an IbuttonPrograms row, as the Select * queries return. A DBNull
        /// in any column but Location makes its conversion throw inside Query, which logs it and
        /// stops reading.
        /// </summary>
        private static IbuttonProgram Read(OleDbDataReader reader)
        {
            return new IbuttonProgram
                {
                    Id = Convert.ToInt32(reader["ID"]),
                    Employee = Convert.ToInt32(reader["Employee"]),
                    Starts = Convert.ToDateTime(reader["Starts"]),
                    Ends = Convert.ToDateTime(reader["Ends"]),
                    Activity = Convert.ToInt32(reader["Activity"]),
                    Location = reader["Location"].ToString(),
                    Loaded = Convert.ToBoolean(reader["Loaded"]),
                    Uploaded = Convert.ToChar(reader["Uploaded"]),
                    AddedBy = Convert.ToInt32(reader["AddedBy"])
                };
        }

        /// <summary>
        /// Runs one query and reads each row with read; a failure is logged and ends the list.
        /// </summary>
        private List<T> Query<T>(string sql, Func<OleDbDataReader, T> read, params object[] values)
        {
            var rows = new List<T>();
            try
            {
                StartConnection();
                using (var command = new OleDbCommand(sql, Connection))
                {
                    // OleDb binds by position, so the names @p0, @p1 never have to match the SQL;
                    // what matters is that values come in the order their placeholders appear. For
                    // example, GetIbuttonProgramForAUnit passes Employee, Location, Activity,
                    // Starts and Ends, matching @employee through @ends from left to right.
                    for (var i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    var reader = command.ExecuteReader();
                    while (reader.Read()) rows.Add(read(reader));
                    reader.Close();
                }
            }
            catch (Exception e)
            {
                GlobalHelper.ErrorLog(e.Message, Resources.DatabaseErrorMsg);
            }
            finally
            {
                CloseConnection();
            }
            return rows;
        }

        /// <summary>
        /// Runs a statement that returns no rows, binding values as Query does. An error is logged
        /// and swallowed, so callers get no sign that nothing changed.
        /// </summary>
        private void Execute(string sql, params object[] values)
        {
            try
            {
                StartConnection();
                using (var command = new OleDbCommand(sql, Connection))
                {
                    for (var i = 0; i < values.Length; i++)
                        command.Parameters.AddWithValue("@p" + i, values[i]);
                    command.ExecuteNonQuery();
                }
            }
            catch (Exception e)
            {
                GlobalHelper.ErrorLog(e.Message, Resources.DatabaseErrorMsg);
            }
            finally
            {
                CloseConnection();
            }
        }

        public IbuttonProgram GetIbuttonProgram(int id)
        {
            var programs = Query("Select * FROM IbuttonPrograms WHERE ID=@id;", Read, id);
            return programs.Count > 0 ? programs[0] : null;
        }

        public void UpdateProgram(IbuttonProgram iButtonProgram)
        {
            // The nine values follow the SET placeholders and then the WHERE, so Id goes last.
            Execute("UPDATE IbuttonPrograms SET Employee=@employee, Starts=@starts, Ends=@ends, Activity=@activity, Location=@location, " +
                    "Loaded=@loaded, Uploaded=@uploaded, AddedBy=@addedBy WHERE ID=@id;",
                iButtonProgram.Employee, iButtonProgram.Starts, iButtonProgram.Ends, iButtonProgram.Activity, iButtonProgram.Location,
                iButtonProgram.Loaded, iButtonProgram.Uploaded, iButtonProgram.AddedBy, iButtonProgram.Id);
        }

        /// <summary>
        /// Returns the new program's ID, or 0 when the insert fails.
        /// </summary>
        public int AddNewProgramForIbuttons(IbuttonProgram iButtonProgram)
        {
            var id = 0;
            try
            {
                StartConnection();
                using (var command = new OleDbCommand(
                    "INSERT INTO IbuttonPrograms ([Employee],[Starts],[Ends],[Activity],[Location],[Loaded],[Uploaded],[AddedBy]) " +
                    "VALUES (@employee,@starts,@ends,@activity,@location,@loaded,@uploaded,@addedBy);", Connection))
                {
                    // Bound in the order of the VALUES list, since OleDb matches parameters by
                    // position.
                    command.Parameters.AddWithValue("@employee", iButtonProgram.Employee);
                    command.Parameters.AddWithValue("@starts", iButtonProgram.Starts);
                    command.Parameters.AddWithValue("@ends", iButtonProgram.Ends);
                    command.Parameters.AddWithValue("@activity", iButtonProgram.Activity);
                    command.Parameters.AddWithValue("@location", iButtonProgram.Location);
                    command.Parameters.AddWithValue("@loaded", iButtonProgram.Loaded);
                    command.Parameters.AddWithValue("@uploaded", iButtonProgram.Uploaded);
                    command.Parameters.AddWithValue("@addedBy", iButtonProgram.AddedBy);
                    command.ExecuteNonQuery();
                    // Runs on the same command and so the same open connection, which @@Identity
                    // needs in order to return the ID that this insert produced.
                    command.CommandText = "Select @@Identity";
                    id = Convert.ToInt32(command.ExecuteScalar());
                }
            }
            catch (Exception e)
            {
                GlobalHelper.ErrorLog(e.Message, Resources.DatabaseErrorMsg);
            }
            finally
            {
                CloseConnection();
            }
            return id;
        }

        /// <summary>
        /// The user's programs that are not deleted, by start.
        /// </summary>
        public IEnumerable<IbuttonProgram> GetProgramsForAUser(int employeeId)
        {
            // Uploaded NOT IN ('D') drops programs marked as deleted; programs whose Ends has
            // passed are still returned.
            return Query("Select * FROM IbuttonPrograms WHERE Employee=@employee AND Uploaded NOT IN ('D') ORDER BY Starts, Location;", Read, employeeId);
        }

        /// <summary>
        /// The user once for each live program of the user that the key carries.
        /// </summary>
        public IEnumerable<EmployeeDetails> GetListOfProgramsForAnIbutton(int employeeId, string address)
        {
            // Name is built as LastName, FirstName, and OperatorName is the Username column passed
            // through EncDec.Decrypt. An empty list means either that the key carries no live
            // program of this user or that the query failed.
            return Query("SELECT employees.EmployeeId, employees.FirstName, employees.LastName, employees.Username FROM " +
                         "((IbuttonPrograms programs INNER JOIN StoredIbuttons ibuttons ON programs.ID = ibuttons.IbuttonProgramId) " +
                         "INNER JOIN Employees employees ON programs.Employee = employees.EmployeeId) " +
                         "WHERE programs.Employee=@employee AND ibuttons.IbuttonId=@address AND programs.Uploaded NOT IN ('D');",
                reader => new EmployeeDetails
                    {
                        EmployeeId = Convert.ToInt32(reader["EmployeeId"]),
                        Name = reader["LastName"] + ", " + reader["FirstName"],
                        OperatorName = EncDec.Decrypt(reader["Username"].ToString(), EncDec.Password)
                    },
                employeeId, address);
        }

        /// <summary>
        /// The user's programs that are not deleted, expired ones included, by start, with the
        /// activity's description.
        /// </summary>
        public IEnumerable<ActivePrograms> GetListOfActiveProgramsForAUser(int employeeId)
        {
            // The INNER JOIN drops any program whose Activity has no row in Activities.
            return Query("SELECT programs.Starts, programs.Ends, programs.Activity, programs.Location, activities.Description FROM " +
                         "IbuttonPrograms programs INNER JOIN Activities activities ON programs.Activity = activities.ActivityId " +
                         "WHERE programs.Employee=@employee AND programs.Uploaded NOT IN ('D') ORDER BY programs.Starts, programs.Location;",
                reader => new ActivePrograms
                    {
                        Description = reader["Description"].ToString(),
                        Starts = Convert.ToDateTime(reader["Starts"]),
                        Ends = Convert.ToDateTime(reader["Ends"]),
                        Activity = Convert.ToInt32(reader["Activity"]),
                        Location = reader["Location"].ToString()
                    },
                employeeId);
        }

        public List<IbuttonProgram> GetAllIbuttonPrograms()
        {
            // Returns every row, the marked-deleted ones included.
            return Query("Select * FROM IbuttonPrograms ORDER BY ID;", Read);
        }

        public void DeleteIbuttonProgram(int programId)
        {
            // The row is removed for good, so no later read, GetAllIbuttonPrograms included, can
            // see it.
            Execute("Delete From IbuttonPrograms where ID=@id;", programId);
        }

        /// <summary>
        /// The live program of the same user, unit, activity and period, or null.
        /// </summary>
        public IbuttonProgram GetIbuttonProgramForAUnit(IbuttonProgram ibuttonProgram)
        {
            // All five fields must be equal, with Starts and Ends matching the stored date and
            // time exactly. When several live rows match, the first one returned is used.
            var programs = Query("Select * FROM IbuttonPrograms WHERE Employee=@employee AND Location=@location AND Activity=@activity " +
                                 "AND Starts=@starts AND Ends=@ends AND Uploaded NOT IN ('D');", Read,
                ibuttonProgram.Employee, ibuttonProgram.Location, ibuttonProgram.Activity, ibuttonProgram.Starts, ibuttonProgram.Ends);
            return programs.Count > 0 ? programs[0] : null;
        }

        public void MarkProgramAsDeleted(int id)
        {
            // Only Uploaded changes; the other columns stay as they were, so GetIbuttonProgram can
            // still read the row.
            Execute("UPDATE IbuttonPrograms SET Uploaded='D' WHERE ID=@id;", id);
        }
    }
}
