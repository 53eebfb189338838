/*
 * Reads and rewrites the single row of the Company table, and uses that read to test the database
 * connection. GetCompanyInformation fills a Company from the first row it finds.
 * UpdateCompanyRecord writes every column back to the row whose CompanyId matches, and
 * TryConnection reports whether the read produced anything. Errors are logged through
 * GlobalHelper.ErrorLog and never thrown, so callers see a failed read as null and cannot tell a
 * failed update from a successful one.
 */
using System;
using System.Data.OleDb;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Models.Company;
using CydaNix.Properties;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// The one-row Company table of the facility database.
    /// </summary>
    public class CompanyRepository : RepositoryBase, ICompanyRepository
    {
        /// <summary>
        /// Returns null when there is no row or the query fails.
        /// </summary>
        public Company GetCompanyInformation()
        {
            Company company = null;
            try
            {
                StartConnection();
                using (var command = new OleDbCommand("Select * FROM Company;", Connection))
                {
                    var reader = command.ExecuteReader();
                    // Only the first row is read; any further rows are ignored.
                    if (reader.Read())
                    {
                        // The three date columns may be empty, so their DBNull becomes a null
                        // DateTime? instead of reaching Convert.ToDateTime. A DBNull in a text
                        // column becomes an empty string through ToString. A DBNull in CompanyId,
                        // CustomerNumber or Uploaded makes its conversion throw, which is logged
                        // and leaves company null.
                        company = new Company
                            {
                                CompanyId = Convert.ToInt32(reader["CompanyId"]),
                                Name = reader["Name"].ToString(),
                                Starts = reader["Starts"].ToString(),
                                Ends = reader["Ends"].ToString(),
                                BackedUp = reader["BackedUp"] is DBNull ? (DateTime?)null : Convert.ToDateTime(reader["BackedUp"]),
                                ProgKey = reader["ProgKey"].ToString(),
                                BackUpPath = reader["BackUpPath"].ToString(),
                                CustomerNumber = Convert.ToInt32(reader["CustomerNumber"]),
                                Uploaded = Convert.ToChar(reader["Uploaded"]),
                                LldTime = reader["LldTime"] is DBNull ? (DateTime?)null : Convert.ToDateTime(reader["LldTime"]),
                                LldUploaded = reader["LldUploaded"] is DBNull ? (DateTime?)null : Convert.ToDateTime(reader["LldUploaded"]),
                                LldFile = reader["LldFile"].ToString()
                            };
                    }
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
            return company;
        }

        public void UpdateCompanyRecord(Company company)
        {
            try
            {
                StartConnection();
                using (var command = new OleDbCommand(
                    "UPDATE Company SET Name=@name, Starts=@starts, Ends=@ends, BackedUp=@backedUp, ProgKey=@progKey, BackUpPath=@backUpPath, " +
                    "CustomerNumber=@customerNumber, Uploaded=@uploaded, LldTime=@lldTime, LldUploaded=@lldUploaded, LldFile=@lldFile WHERE CompanyId=@companyId;",
                    Connection))
                {
                    // OleDb ignores the parameter names and binds by position, so these twelve
                    // calls must follow the placeholder order in the SQL, with @companyId last.
                    command.Parameters.AddWithValue("@name", company.Name);
                    command.Parameters.AddWithValue("@starts", company.Starts);
                    command.Parameters.AddWithValue("@ends", company.Ends);
                    // A null date is passed as DBNull.Value so the column is written as NULL;
                    // LldTime and LldUploaded below are handled the same way.
                    command.Parameters.AddWithValue("@backedUp", (object)company.BackedUp ?? DBNull.Value);
                    command.Parameters.AddWithValue("@progKey", company.ProgKey);
                    command.Parameters.AddWithValue("@backUpPath", company.BackUpPath);
                    command.Parameters.AddWithValue("@customerNumber", company.CustomerNumber);
                    command.Parameters.AddWithValue("@uploaded", company.Uploaded);
                    command.Parameters.AddWithValue("@lldTime", (object)company.LldTime ?? DBNull.Value);
                    command.Parameters.AddWithValue("@lldUploaded", (object)company.LldUploaded ?? DBNull.Value);
                    command.Parameters.AddWithValue("@lldFile", company.LldFile);
                    command.Parameters.AddWithValue("@companyId", company.CompanyId);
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

        /// <summary>
        /// True when the facility database opens and its company row can be read.
        /// </summary>
        public bool TryConnection()
        {
            // A missing row and a failed query both come back as null here, so either gives false.
            return GetCompanyInformation() != null;
        }
    }
}
