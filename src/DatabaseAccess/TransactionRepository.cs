/*
 * Reads and writes rows of the Transactions table through OLE DB, mapping them to Transaction
 * objects or, for reports, to TransactionRecords joined with employee and activity names. Every
 * method follows the same sequence: StartConnection, build a parameterised OleDbCommand on the
 * shared Connection from RepositoryBase, execute it, then CloseConnection in a finally block so
 * the connection is released on both success and failure. Any exception is caught, a database
 * error message box is shown, and the method returns whatever it had built so far, so callers
 * cannot tell failure from an empty result. GetAudits and UpdateRecords select rows by NewRead
 * with the same condition, so a set of rows can be listed and then reset to 'F'.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Models.Transaction;
using CydaNix.Properties;
using System.Windows.Forms;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// Each public method opens and closes the inherited connection itself, so no method may be
    /// called while another still holds the reader open on that connection.
    /// </summary>
    public class TransactionRepository : RepositoryBase, ITransactionRepository
    {
        /// <summary>
        /// Returns every row whose Clock, Employee, Out and Unit all equal those of the given
        /// transaction; an empty list means either no match or a swallowed error.
        /// </summary>
        public virtual List<Transaction> GetTransactions(Transaction transaction)
        {
            var transactionList = new List<Transaction>();
            try
            {
                StartConnection();
                // OleDbCommand with plain SQL binds parameters by position, not by name, so the
                // four AddWithValue calls below must stay in the same order as the placeholders in
                // this query.
                using (var dataCommand = new OleDbCommand("Select * FROM Transactions WHERE Clock=@clock AND Employee = @employee AND Out = @out AND Unit = @unit;", Connection))
                {
                    // Because binding is positional, this first value fills @clock regardless of
                    // the name passed here.
                    dataCommand.Parameters.AddWithValue("@address", transaction.Clock);
                    dataCommand.Parameters.AddWithValue("@employee", transaction.Employee);
                    dataCommand.Parameters.AddWithValue("@out", transaction.Out);
                    dataCommand.Parameters.AddWithValue("@unit", transaction.Unit);
                    // The reader is closed explicitly only after a full read; if a conversion
                    // throws mid-loop, control jumps to the catch block and the list keeps the
                    // rows added before the failure.
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // Convert.ToChar on a string column throws unless the value is exactly
                            // one character, so Uploaded and NewRead must each hold a single
                            // character in the database.
                            transactionList.Add(new Transaction
                            {
                                TransactionId = Convert.ToInt32(dataReader["TransactionId"]),
                                Clock = Convert.ToDateTime(dataReader["Clock"]),
                                Employee = Convert.ToInt32(dataReader["Employee"]),
                                IbuttonId = dataReader["IbuttonId"].ToString(),
                                Unit = dataReader["Unit"].ToString(),
                                Activity = Convert.ToInt32(dataReader["Activity"]),
                                Out = Convert.ToBoolean(dataReader["Out"]),
                                Uploaded = Convert.ToChar(dataReader["Uploaded"]),
                                Battery = Convert.ToInt32(dataReader["Battery"]),
                                AddedBy = Convert.ToInt32(dataReader["AddedBy"]),
                                NewRead = Convert.ToChar(dataReader["NewRead"])
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            // The message and caption come from the resource file; the exception itself is
            // discarded, so no detail about the failing statement reaches the user or the caller.
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                // Runs after both the normal path and the catch block, releasing the connection
                // opened by StartConnection.
                CloseConnection();
            }
            return transactionList;
        }
        /// <summary>
        /// Inserts one row and returns the autonumber key the database assigned to it, or 0 if
        /// anything failed.
        /// </summary>
        public virtual int AddTransaction(Transaction transaction)
        {
            var lastTransaction = 0;
            try
            {
                StartConnection();
                // TransactionId is left out of the column list because the database generates it;
                // the ten values are bound positionally in the order listed here.
                var updateTransaction =
                    "INSERT INTO Transactions ([Clock],[Employee],[iButtonId],[Unit],[Activity],[Out],[Uploaded],[Battery],[AddedBy],[NewRead])  VALUES (@clock,@employee,@ibuttonId,@unit,@activity,@out,@uploaded,@battery,@addedBy,@newRead);";
                using (var dataCommand = new OleDbCommand(updateTransaction, Connection))
                {
                    dataCommand.Parameters.AddWithValue("@clock", transaction.Clock);
                    dataCommand.Parameters.AddWithValue("@employee", transaction.Employee);
                    dataCommand.Parameters.AddWithValue("@ibuttonId", transaction.IbuttonId);
                    dataCommand.Parameters.AddWithValue("@unit", transaction.Unit);
                    dataCommand.Parameters.AddWithValue("@activity", transaction.Activity);
                    dataCommand.Parameters.AddWithValue("@out", transaction.Out);
                    dataCommand.Parameters.AddWithValue("@uploaded", transaction.Uploaded);
                    dataCommand.Parameters.AddWithValue("@battery", transaction.Battery);
                    dataCommand.Parameters.AddWithValue("@addedBy", transaction.AddedBy);
                    dataCommand.Parameters.AddWithValue("@newRead", transaction.NewRead);
                    // The insert must run before the identity query below, on the same connection,
                    // for @@Identity to report this row's key.
                    dataCommand.ExecuteNonQuery();
                    // Reusing the same command object keeps the query on the open connection;
                    // @@Identity returns the last autonumber produced on that connection, so it
                    // must be read before CloseConnection runs.
                    dataCommand.CommandText = "Select @@Identity";
                    // ExecuteScalar returns the single value of the first column, converted here
                    // to the new TransactionId; for example, if the table's last key was 41, this
                    // yields 42 under normal autonumber behaviour.
                    lastTransaction = Convert.ToInt32(dataCommand.ExecuteScalar());
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            // Stays 0 when the insert or the identity query threw, so 0 is the caller's only
            // failure signal.
            return lastTransaction;
        }
        /// <summary>
        /// Overwrites all ten data columns of the row whose TransactionId matches; if no row
        /// matches, the update affects nothing and no error is raised.
        /// </summary>
        public virtual void UpdateTransaction(Transaction transaction)
        {
            try
            {
                StartConnection();
                var updateTransaction =
                    "UPDATE Transactions SET Clock = @clock, Employee = @employee, iButtonId = @ibuttonId, Unit =@unit, Activity = @activity, Out = @out, Uploaded=@uploaded, Battery =@battery, AddedBy = @addedBy, NewRead = @newRead WHERE TransactionId=@transactionId;";
                using (var dataCommand = new OleDbCommand(updateTransaction, Connection))
                {
                    dataCommand.Parameters.AddWithValue("@clock", transaction.Clock);
                    dataCommand.Parameters.AddWithValue("@employee", transaction.Employee);
                    dataCommand.Parameters.AddWithValue("@ibuttonId", transaction.IbuttonId);
                    dataCommand.Parameters.AddWithValue("@unit", transaction.Unit);
                    dataCommand.Parameters.AddWithValue("@activity", transaction.Activity);
                    dataCommand.Parameters.AddWithValue("@out", transaction.Out);
                    dataCommand.Parameters.AddWithValue("@uploaded", transaction.Uploaded);
                    dataCommand.Parameters.AddWithValue("@battery", transaction.Battery);
                    dataCommand.Parameters.AddWithValue("@addedBy", transaction.AddedBy);
                    dataCommand.Parameters.AddWithValue("@newRead", transaction.NewRead);
                    // The key is added last because it fills the final placeholder in the WHERE
                    // clause; moving it earlier would shift every positional binding.
                    dataCommand.Parameters.AddWithValue("@transactionId", transaction.TransactionId);
                    dataCommand.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Lists units whose most recent transaction reports a battery level of 8 or below,
        /// together with the name of the employee on that transaction.
        /// </summary>
        public List<TransactionRecords> GetBatteryRecords()
        {
            var transactionRecords = new List<TransactionRecords>();
            try
            {
                StartConnection();
                // The subquery finds the latest Clock per Unit, and joining on both Unit and Clock
                // keeps only that latest row per unit; two rows sharing the same maximum Clock for
                // one unit would both appear. The inner join to Employees drops any unit whose
                // latest row names an employee not in that table, and the battery filter is
                // applied after picking the latest row, so an older low reading is ignored once a
                // newer higher one exists.
                const string getBatteryReports = "SELECT [transaction].Clock, [transaction].Unit, [transaction].Battery, employees.FirstName, employees.LastName FROM ((Transactions [transaction] INNER JOIN (SELECT Unit, MAX(Clock) AS timestamp1 FROM Transactions GROUP BY Unit) lastEntry ON [transaction].Unit = lastEntry.Unit AND [transaction].Clock = lastEntry.timestamp1) INNER JOIN Employees employees ON [transaction].Employee = employees.EmployeeId) WHERE ([transaction].Battery <= 8)";
                using (var dataCommand = new OleDbCommand(getBatteryReports, Connection))
                {
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            transactionRecords.Add(new TransactionRecords
                            {
                                Unit = dataReader["Unit"].ToString(),
                                Clock = Convert.ToDateTime(dataReader["Clock"]),
                                Battery = Convert.ToInt32(dataReader["Battery"]),
                                FirstName = dataReader["FirstName"].ToString(),
                                LastName = dataReader["LastName"].ToString(),
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            // Empty when no unit qualifies or when the query failed.
            return transactionRecords;
        }
        /// <summary>
        /// Returns transactions filtered by their NewRead flag, newest first, with the activity
        /// description and the names of both the employee and the employee who added the row.
        /// </summary>
        public virtual List<TransactionRecords> GetAudits(char newRead)
        {
            var transactionRecords = new List<TransactionRecords>();
            try
            {
                StartConnection();
                // Picks the WHERE condition: 'F' selects every row whose flag is anything other
                // than 'F', while any other character selects rows equal to it. For example, 'T'
                // yields "NewRead = @newRead" bound to 'T', whereas 'F' yields "NewRead NOT IN
                // ('F')" with the parameter unused by the text.
                var value = newRead.Equals('F') ? " NOT IN ('F')" : "= @newRead";
                // Activities is inner-joined, so transactions whose Activity has no matching row
                // are omitted; both Employees joins are left outer, so rows stay even when the
                // employee or the adding employee is missing. The second Employees alias exposes
                // the adding employee's columns as Expr3 to Expr9.
                var oldTransactionRecordsSql = "SELECT transactions.TransactionId, transactions.Clock, transactions.Employee, transactions.iButtonId, transactions.Unit, transactions.Activity, transactions.Out, "
                                                        + " transactions.Uploaded, transactions.Battery, transactions.AddedBy, transactions.NewRead, activities.ActivityId, activities.Description, activities.Uploaded AS Expr1, "
                                                        + " employees.EmployeeId, employees.FirstName, employees.LastName, employees.Status, employees.Username, employees.PIN, employees.Uploaded AS Expr2, "
                                                        + " employees1.EmployeeId AS Expr3, employees1.FirstName AS Expr4, employees1.LastName AS Expr5, employees1.Status AS Expr6, "
                                                        + " employees1.Username AS Expr7, employees1.PIN AS Expr8, employees1.Uploaded AS Expr9 FROM (((Transactions transactions INNER JOIN "
                                                        + " Activities activities ON transactions.Activity = activities.ActivityId) LEFT OUTER JOIN Employees employees ON transactions.Employee = employees.EmployeeId) "
                                                        +"LEFT OUTER JOIN Employees employees1 ON transactions.AddedBy = employees1.EmployeeId) " +
                                                        "WHERE (transactions.NewRead "+value+" ) ORDER BY transactions.Clock DESC";
                using (var dataCommand = new OleDbCommand(oldTransactionRecordsSql, Connection))
                {
                    // Added in both branches of the condition above; it is referenced only when
                    // the text contains @newRead.
                    dataCommand.Parameters.AddWithValue("@newRead", newRead);
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // Expr4 and Expr5 are the adding employee's first and last names; when
                            // the outer join finds no match they are DBNull, and ToString turns
                            // them into empty strings.
                            transactionRecords.Add(new TransactionRecords
                            {
                                Activity = dataReader["Description"].ToString(),
                                Unit = dataReader["Unit"].ToString(),
                                ActivityId = Convert.ToInt32(dataReader["Activity"]),
                                Clock = Convert.ToDateTime(dataReader["Clock"]),
                                Employee = Convert.ToInt32(dataReader["Employee"]),
                                Out = Convert.ToBoolean(dataReader["Out"]),
                                Battery = Convert.ToInt32(dataReader["Battery"]),
                                AddedByFirstName = dataReader["Expr4"].ToString(),
                                AddedByLastName = dataReader["Expr5"].ToString(),
                                FirstName = dataReader["FirstName"].ToString(),
                                LastName = dataReader["LastName"].ToString()
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            CloseConnection();
            return transactionRecords;
        }
        /// <summary>
        /// Sets NewRead to 'F' on the same set of rows that GetAudits would return for the same
        /// argument, so calling GetAudits first and this afterwards lists a batch and then marks
        /// it; in the reverse order the listing would find none of them.
        /// </summary>
        public virtual void UpdateRecords(char existingValueForNewRead)
        {
            try
            {
                StartConnection();
                // Mirrors the condition in GetAudits: 'F' resets every row not already 'F', any
                // other character resets only rows holding that character.
                var value = existingValueForNewRead.Equals('F') ? "NewRead NOT IN ('F');" : "NewRead=@existingValue;";
                // The value written to every matched row.
                const char reset = 'F';
                var updateTransactionSql = "UPDATE Transactions SET NewRead = @newRead WHERE " + value;
                using (var dataCommand = new OleDbCommand(updateTransactionSql, Connection))
                {
                    // Fills the first placeholder, the SET value, because binding is positional.
                    dataCommand.Parameters.AddWithValue("@newRead", reset);
                    // Fills the WHERE placeholder when one exists; with the 'F' branch the text
                    // has only the SET placeholder.
                    dataCommand.Parameters.AddWithValue("@existingValue", existingValueForNewRead);
                    dataCommand.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Returns every row whose NewRead flag is anything other than 'F', as plain Transaction
        /// objects without joined names.
        /// </summary>
        public List<Transaction> GetNewlyRetrievedAudits()
        {
            var transactions = new List<Transaction>();
            try
            {
                StartConnection();
                // Uses the same "not 'F'" condition as the 'F' branch of GetAudits and
                // UpdateRecords.
                const string auditRecord = "SELECT * FROM Transactions WHERE NewRead NOT IN ('F');";
                using (var dataCommand = new OleDbCommand(auditRecord, Connection))
                {
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // Unlike the other readers, this mapping does not populate
                            // TransactionId.
                            transactions.Add(new Transaction
                            {
                                Clock = Convert.ToDateTime(dataReader["Clock"]),
                                Employee = Convert.ToInt32(dataReader["Employee"]),
                                IbuttonId = dataReader["IbuttonId"].ToString(),
                                Unit = dataReader["Unit"].ToString(),
                                Activity = Convert.ToInt32(dataReader["Activity"]),
                                Out = Convert.ToBoolean(dataReader["Out"]),
                                Uploaded = Convert.ToChar(dataReader["Uploaded"]),
                                Battery = Convert.ToInt32(dataReader["Battery"]),
                                AddedBy = Convert.ToInt32(dataReader["AddedBy"]),
                                NewRead = Convert.ToChar(dataReader["NewRead"])
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            return transactions;
        }
        /// <summary>
        /// Returns every transaction with joined activity and employee names, newest first, using
        /// the same joins as GetAudits but without a NewRead filter.
        /// </summary>
        public virtual List<TransactionRecords> GetAllTransactions()
        {
            var transactionRecords = new List<TransactionRecords>();
            try
            {
                StartConnection();
                // Same join shape as in GetAudits: the inner join to Activities drops rows without
                // a matching activity, and the left outer joins keep rows whose employee or adding
                // employee is absent.
                const string transactionRecordSql = "SELECT transactions.TransactionId, transactions.Clock, transactions.Employee, transactions.iButtonId, transactions.Unit, transactions.Activity, transactions.Out, "
                    + " transactions.Uploaded, transactions.Battery, transactions.AddedBy, transactions.NewRead, activities.ActivityId, activities.Description, activities.Uploaded AS Expr1, "
                    + " employees.EmployeeId, employees.FirstName, employees.LastName, employees.Status, employees.Username, employees.PIN, employees.Uploaded AS Expr2, "
                    + " employees1.EmployeeId AS Expr3, employees1.FirstName AS Expr4, employees1.LastName AS Expr5, employees1.Status AS Expr6, "
                    + " employees1.Username AS Expr7, employees1.PIN AS Expr8, employees1.Uploaded AS Expr9 FROM (((Transactions transactions INNER JOIN "
                    + " Activities activities ON transactions.Activity = activities.ActivityId) LEFT OUTER JOIN Employees employees ON transactions.Employee = employees.EmployeeId) "
                    + "LEFT OUTER JOIN Employees employees1 ON transactions.AddedBy = employees1.EmployeeId) ORDER BY transactions.Clock DESC";
                using (var dataCommand = new OleDbCommand(transactionRecordSql, Connection))
                {
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        while (dataReader.Read())
                        {
                            // A DBNull in Clock, Employee, Activity, Out or Battery makes its
                            // Convert call throw, which ends the loop and returns only the rows
                            // read so far.
                            transactionRecords.Add(new TransactionRecords
                            {
                                Clock = Convert.ToDateTime(dataReader["Clock"]),
                                Employee = Convert.ToInt32(dataReader["Employee"]),
                                Unit = dataReader["Unit"].ToString(),
                                ActivityId = Convert.ToInt32(dataReader["Activity"]),
                                Out = Convert.ToBoolean(dataReader["Out"]),
                                Battery = Convert.ToInt32(dataReader["Battery"]),
                                AddedByFirstName = dataReader["Expr4"].ToString(),
                                AddedByLastName = dataReader["Expr5"].ToString(),
                                FirstName = dataReader["FirstName"].ToString(),
                                LastName = dataReader["LastName"].ToString(),
                                Activity = dataReader["Description"].ToString()
                            });
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            return transactionRecords;
        }
        /// <summary>
        /// Deletes the transaction from database.
        /// </summary>
        /// <param name="transactionId">The transaction identifier.</param>
        public void DeleteTransaction(int transactionId)
        {
            try
            {
                StartConnection();
                // Deleting a TransactionId that does not exist affects no rows and raises no
                // error.
                const string deleteSql = "Delete From Transactions where TransactionId=@transactionId";
                using (var dataCommand = new OleDbCommand(deleteSql, Connection))
                {
                    dataCommand.Parameters.AddWithValue("@transactionId", transactionId);
                    dataCommand.ExecuteNonQuery();
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
        }
        /// <summary>
        /// Loads a single row by key; when no row matches or the query fails, it returns a fresh
        /// Transaction with only its default values rather than null.
        /// </summary>
        public Transaction GetTransactionById(int id)
        {
            // Created before the query so that a caller always receives an object, whether or not
            // a row was found.
            var transaction = new Transaction();
            try
            {
                StartConnection();
                using (var dataCommand = new OleDbCommand("Select * FROM Transactions WHERE TransactionId=@id;", Connection))
                {
                    dataCommand.Parameters.AddWithValue("@id", id);
                    var dataReader = dataCommand.ExecuteReader();
                    if (dataReader != null)
                    {
                        // TransactionId is the key, so at most one row is expected and only the
                        // first is read.
                        if (dataReader.Read())
                        {
                            transaction.TransactionId = Convert.ToInt32(dataReader["TransactionId"]);
                            transaction.Clock = Convert.ToDateTime(dataReader["Clock"]);
                            transaction.Employee = Convert.ToInt32(dataReader["Employee"]);
                            transaction.IbuttonId = dataReader["IbuttonId"].ToString();
                            transaction.Unit = dataReader["Unit"].ToString();
                            transaction.Activity = Convert.ToInt32(dataReader["Activity"]);
                            transaction.Out = Convert.ToBoolean(dataReader["Out"]);
                            transaction.Uploaded = Convert.ToChar(dataReader["Uploaded"]);
                            transaction.Battery = Convert.ToInt32(dataReader["Battery"]);
                            transaction.AddedBy = Convert.ToInt32(dataReader["AddedBy"]);
                            transaction.NewRead = Convert.ToChar(dataReader["NewRead"]);
                        }
                        dataReader.Close();
                    }
                }
            }
            catch (Exception)
            {
            MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
                MessageBoxIcon.Error);
        }
            finally
            {
                CloseConnection();
            }
            // The caller must check the returned fields to tell a found row from the unpopulated
            // default.
            return transaction;
        }
    }
}
