/*
 * Reads and writes rows of the Employees table through OleDb, using the connection that
 * RepositoryBase opens and closes. Each method calls StartConnection, builds a command on the
 * shared Connection, binds parameters, runs the command and maps any rows into EmployeeDetails,
 * EmployeeSearch or Employee objects. CloseConnection then runs in a finally block, so the
 * connection is released after errors too. Any exception is swallowed after a database error
 * message box is shown, so callers get whatever was built so far: an empty or partial list, a
 * default Employee, null, or 0. Usernames are stored encrypted with EncDec: GetEmployees,
 * GetEmployeesListSortedByLastName and GetAllEmployees decrypt them on read, and
 * GetEmployeesListByUserName encrypts the search value before comparing.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers.Encryption;
using CydaNix.Models.Employee;
using CydaNix.Properties;
using Employee = CydaNix.Models.Employee.Employee;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// StartConnection must run before each command is created, because every command is bound to
    /// the Connection member that RepositoryBase supplies.
    /// </summary>
    public class EmployeesRepository : RepositoryBase, IEmployeesRepository
    {
        #region Interface Methods

        /// <summary>
        /// Returns rows with Status 0 when inactive is true, and rows with Status above 0
        /// otherwise, ordered by last name.
        /// </summary>
        public IEnumerable<EmployeeDetails> GetEmployees(bool inactive)
        {
            var employees = new List<EmployeeDetails>();
            try
            {
                StartConnection();
                // The condition is one of two fixed strings, so only the boolean flag, never
                // caller text, affects the concatenated SQL.
                var statusCondition = inactive ? "Status = 0" : "Status > 0";
                string query =
                    @"Select * FROM Employees WHERE " + statusCondition + " ORDER BY LastName;";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // UserName is stored encrypted and is decrypted here with the shared
                            // EncDec.Password key before it is exposed as OperatorName.
                            var userName = EncDec.Decrypt((dataReader["UserName"]).ToString(), EncDec.Password);
                            // Name is built last-name first. For example, FirstName "Ann" and
                            // LastName "Smith" give "Smith, Ann". An empty FirstName, or a NULL
                            // one, since DBNull converts to an empty string, gives just "Smith".
                            employees.Add(new EmployeeDetails
                                {
                                    Name =
                                        (dataReader["FirstName"]).ToString().Length < 1
                                            ? (dataReader["LastName"]).ToString()
                                            : (dataReader["LastName"]) + ", " + dataReader["FirstName"],
                                    OperatorName = userName,
                                    EmployeeId = Convert.ToInt32(dataReader["EmployeeId"])
                                });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                // On any failure the user sees a message and the method still returns the list,
                // holding only the rows read before the error.
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // Runs on success and on failure, releasing the connection opened by
                // StartConnection.
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Uses the same active-status filter and ordering as GetEmployees(false), but formats
        /// names first-name first.
        /// </summary>
        public IEnumerable<EmployeeDetails> GetEmployeesListSortedByLastName()
        {
            var employees = new List<EmployeeDetails>();
            try
            {
                StartConnection();
                string query =
                    @"Select * FROM Employees WHERE Status > 0 ORDER BY LastName;";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            var userName = EncDec.Decrypt((dataReader["UserName"]).ToString(), EncDec.Password);
                            // For example, "Ann" and "Smith" give "Ann Smith", and an empty
                            // FirstName gives just "Smith".
                            employees.Add(new EmployeeDetails
                                {
                                    Name = (dataReader["FirstName"]).ToString().Length < 1
                                           ? (dataReader["LastName"]).ToString()
                                           : dataReader["FirstName"] + " " + (dataReader["LastName"]),
                                    OperatorName = userName,
                                    EmployeeId = Convert.ToInt32(dataReader["EmployeeId"])
                                });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Finds employees whose last name contains the given text, returned as "Last, First"
        /// search entries ordered by last name.
        /// </summary>
        public List<EmployeeSearch> GetEmployeesListByLastName(string lastName)
        {
            var employees = new List<EmployeeSearch>();
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees WHERE LastName LIKE @lastname ORDER BY LastName";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // The wildcards wrap the value, not the SQL. For example, "mit" becomes
                    // "%mit%" and matches "Smith", and an empty string becomes "%%", which matches
                    // every non-null last name. A % typed by the caller also acts as a wildcard.
                    cmd.Parameters.AddWithValue("@lastname", "%" + lastName + "%");

                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // Search entries always use the "Last, First" form, without the
                            // empty-first-name check used in the list methods, so an empty
                            // FirstName yields "Smith, ".
                            employees.Add(new EmployeeSearch
                                {
                                    Name = (dataReader["LastName"]) + ", " + dataReader["FirstName"],
                                    Id = Convert.ToInt32(dataReader["EmployeeId"])
                                });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Same substring search as GetEmployeesListByLastName, but on first name and ordered by
        /// first name. Names are still shown last-name first.
        /// </summary>
        public List<EmployeeSearch> GetEmployeesListByFirstName(string firstName)
        {
            var employees = new List<EmployeeSearch>();
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees WHERE FirstName LIKE @firstName ORDER BY FirstName";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // For example, "an" becomes "%an%" and matches both "Ann" and "Dana".
                    cmd.Parameters.AddWithValue("@firstName", "%" + firstName + "%");

                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            employees.Add(new EmployeeSearch
                            {
                                Name = (dataReader["LastName"]) + ", " + dataReader["FirstName"],
                                Id = Convert.ToInt32(dataReader["EmployeeId"])
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Exact username lookup. Several rows can come back if the stored username repeats, and
        /// the list is empty when nothing matches or the query fails.
        /// </summary>
        public List<EmployeeSearch> GetEmployeesListByUserName(string operatorName)
        {
            var employees = new List<EmployeeSearch>();
            try
            {
                StartConnection();
                // The column holds encrypted text, so the plain operator name is encrypted with
                // the same key as on read. A row is found only if this encryption produces exactly
                // the stored value.
                var userName = EncDec.Encrypt(operatorName, EncDec.Password);
                const string query =
                    @"Select * FROM Employees WHERE Username=@userName ORDER BY LastName";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    cmd.Parameters.AddWithValue("@userName", userName);
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            employees.Add(new EmployeeSearch
                                {
                                    Name = (dataReader["LastName"]) + ", " + dataReader["FirstName"],
                                    Id = Convert.ToInt32(dataReader["EmployeeId"])
                                });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Loads one employee by key. When no row matches, or an error occurs, a freshly
        /// constructed Employee with default field values is returned rather than null, so callers
        /// cannot test for null to detect a miss.
        /// </summary>
        public Employee GetEmployee(int employeeId)
        {
            var employee = new Employee();
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees WHERE EmployeeId = @id;";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    cmd.Parameters.AddWithValue("@id", employeeId);
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        // Reads at most one row; any further matches are ignored.
                        if (dataReader.Read())
                        {
                            employee.EmployeeId = Convert.ToInt32(dataReader["EmployeeId"]);
                            employee.FirstName = (dataReader["FirstName"]).ToString();
                            employee.LastName = (dataReader["LastName"]).ToString();
                            employee.Status = Convert.ToByte(dataReader["Status"]);
                            employee.Pin = (dataReader["PIN"]).ToString();
                            // Username and PIN are copied exactly as stored, without the
                            // decryption used by the list methods.
                            employee.Username = (dataReader["Username"]).ToString();
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employee;
        }

        /// <summary>
        /// Looks for a different employee already using the given username. It returns that
        /// employee with names and status filled in, or null when none exists or the query fails.
        /// </summary>
        public Employee GetEmployeeWithSameUsername(string username, string password, int id)
        {
            Employee employee = null;
            try
            {
                // The username is encrypted with the password argument rather than
                // EncDec.Password. It therefore matches stored values only when the caller passes
                // the key those values were written with.
                var encryptedUsername = EncDec.Encrypt(username, password);
                StartConnection();
                // NOT IN with a single value excludes the row whose key is id, so the record being
                // edited is not reported as clashing with itself.
                const string query =
                    @"Select * FROM Employees WHERE EmployeeId NOT IN (@employeeId) AND Username =@userName";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // OleDb binds parameters by position, not by name, so these calls must stay in
                    // the same order as the placeholders in the query.
                    cmd.Parameters.AddWithValue("@employeeId", id);
                    cmd.Parameters.AddWithValue("@userName", encryptedUsername);
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        if (dataReader.Read())
                        {
                            employee = new Employee
                                {
                                    FirstName = (dataReader["FirstName"]).ToString(),
                                    LastName = (dataReader["LastName"]).ToString(),
                                    Status = Convert.ToByte(dataReader["Status"])
                                };
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employee;
        }

        /// <summary>
        /// Returns the first row with Status 40 other than the given employee, or null when there
        /// is none or the query fails. The query has no ORDER BY, so which row comes first among
        /// several matches is not fixed.
        /// </summary>
        public Employee GetEmployeeWithAdminRights(int employeeId)
        {
            Employee employee = null;
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees WHERE Status=40 AND EmployeeId NOT IN(@id);";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    cmd.Parameters.AddWithValue("@id", employeeId);
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        if (dataReader.Read())
                        {
                            // All identifying fields, including Username and PIN as stored, are
                            // copied so the caller receives a complete record.
                            employee = new Employee
                                {
                                    EmployeeId = Convert.ToInt32(dataReader["EmployeeId"]),
                                    FirstName = (dataReader["FirstName"]).ToString(),
                                    LastName = (dataReader["LastName"]).ToString(),
                                    Username = (dataReader["Username"]).ToString(),
                                    Pin = (dataReader["PIN"]).ToString(),
                                    Status = Convert.ToByte(dataReader["Status"])
                                };
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employee;
        }

        /// <summary>
        /// Updates the editable columns of the row whose key is id, taking the new values from
        /// employee. The id argument, not employee.EmployeeId, selects the row.
        /// </summary>
        public Employee SaveEmployee(Employee employee, int id)
        {
            try
            {
                StartConnection();
                const string query =
                    @"UPDATE Employees SET FirstName = @firstName, LastName = @lastName, Status = @status, UserName =@username, PIN = @pin, Uploaded=@uploaded WHERE EmployeeId=@employeeId;";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // The parameters are added in the same order as the placeholders in SET and
                    // then WHERE, because OleDb binds by position; @employeeId must stay last.
                    cmd.Parameters.AddWithValue("@firstName", employee.FirstName);
                    cmd.Parameters.AddWithValue("@lastName", employee.LastName);
                    cmd.Parameters.AddWithValue("@status", employee.Status);
                    cmd.Parameters.AddWithValue("@username", employee.Username);
                    cmd.Parameters.AddWithValue("@pin", employee.Pin);
                    cmd.Parameters.AddWithValue("@uploaded", employee.Uploaded);
                    cmd.Parameters.AddWithValue("@employeeId", id);

                    var dataReader = cmd.ExecuteReader();

                    // When a row is read back, a new Employee built from it replaces the argument.
                    // Otherwise the passed object is returned unchanged.
                    if (dataReader != null)
                    {
                        if (dataReader.Read())
                        {
                            employee = new Employee
                                {
                                    FirstName = (dataReader["FirstName"]).ToString(),
                                    LastName = (dataReader["LastName"]).ToString(),
                                    Status = Convert.ToByte(dataReader["Status"]),
                                    Pin = (dataReader["PIN"]).ToString(),
                                    Username = (dataReader["Username"]).ToString(),
                                };
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employee;
        }

        /// <summary>
        /// Inserts a row and returns its new key. It returns 0 if the insert or the key lookup
        /// throws. Uploaded is not among the inserted columns.
        /// </summary>
        public int CreateEmployee(Employee employee)
        {
            // Stays 0 unless both statements succeed.
            var id = 0;
            try
            {
                StartConnection();
                const string query =
                    @"INSERT INTO Employees ([FirstName],[LastName],[Status],[UserName],[PIN]) VALUES (@firstName,@lastName,@status,@username,@pin);";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // Bound in the same order as the VALUES placeholders, as positional OleDb
                    // binding requires.
                    cmd.Parameters.AddWithValue("@firstName", employee.FirstName);
                    cmd.Parameters.AddWithValue("@lastName", employee.LastName);
                    cmd.Parameters.AddWithValue("@status", employee.Status);
                    cmd.Parameters.AddWithValue("@username", employee.Username);
                    cmd.Parameters.AddWithValue("@pin", employee.Pin);

                    cmd.ExecuteNonQuery();
                    // The same command, and so the same open connection, is reused for @@Identity.
                    // That value reports the last identity generated on the connection, so both
                    // statements must run before CloseConnection. The old parameters stay
                    // attached, but the new text has no placeholders.
                    cmd.CommandText = "Select @@Identity";
                    id = Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return id;
        }

        /// <summary>
        /// Finds an employee with Status above 0 whose Username and PIN equal the given values
        /// exactly, with no encryption step applied here. It returns null when nothing matches or
        /// the query fails, and it is virtual so a subclass can replace the lookup.
        /// </summary>
        public virtual Employee GetLoggedInEmployee(string username, string pin)
        {
            Employee employee = null;
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees WHERE Username =@username and PIN=@pin and Status > 0";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    // Bound in placeholder order: username first, then pin.
                    cmd.Parameters.AddWithValue("@username", username);
                    cmd.Parameters.AddWithValue("@pin", pin);
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        if (dataReader.Read())
                        {
                            // Only the key, names and status are loaded; Username and PIN stay
                            // unset on the returned object.
                            employee = new Employee
                                {
                                    EmployeeId = Convert.ToInt32(dataReader["EmployeeId"]),
                                    FirstName = (dataReader["FirstName"]).ToString(),
                                    LastName = (dataReader["LastName"]).ToString(),
                                    Status = Convert.ToByte(dataReader["Status"])
                                };
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employee;
        }

        /// <summary>
        /// Returns every row regardless of status, in the order the database yields, with usernames
        /// decrypted and PIN left unset.
        /// </summary>
        public List<Employee> GetAllEmployees()
        {
            var employees = new List<Employee>();
            try
            {
                StartConnection();
                const string query =
                    @"Select * FROM Employees";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    OleDbDataReader dataReader = cmd.ExecuteReader();

                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            employees.Add(new Employee
                                {
                                    EmployeeId = Convert.ToInt32(dataReader["EmployeeId"]),
                                    FirstName = (dataReader["FirstName"]).ToString(),
                                    LastName = (dataReader["LastName"]).ToString(),
                                    Status = Convert.ToByte(dataReader["Status"]),
                                    Username =
                                        EncDec.Decrypt((dataReader["UserName"]).ToString(), EncDec.Password),
                                });
                        }
                    }
                }
            }
            catch (Exception)
            {
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
            return employees;
        }

        /// <summary>
        /// Deletes every row whose Username equals the given value as passed. Matching no rows is
        /// not an error, and the number of removed rows is not reported.
        /// </summary>
        public void DeleteEmployee(string username)
        {
            try
            {
                StartConnection();
                const string query =
                    @"Delete From Employees where Username=@username";

                using (var cmd = new OleDbCommand(query, Connection))
                {
                    cmd.Parameters.AddWithValue("@username", username);
                    cmd.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
                // Failures only show the message, so the caller cannot tell whether the delete
                // happened.
                MessageBox.Show(Resources.DatabaseErrorMsg,
                                Resources.DbError,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                CloseConnection();
            }
        }

        #endregion
    }
}
