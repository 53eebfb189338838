/*
 * Reads and updates the Activities table over the connection that RepositoryBase opens and closes
 * around each call. Both methods log any database error through GlobalHelper.ErrorLog instead of
 * throwing. A failed read returns whatever rows were read before the failure, often an empty list,
 * and a failed update gives the caller no sign.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using CydaNix.Helpers;
using CydaNix.Models.Activity;
using CydaNix.Properties;

namespace CydaNix.DatabaseAccess
{
    /// <summary>
    /// The facility's activities, the work orders' kinds of work.
    /// </summary>
    public class ActivityRepository : RepositoryBase
    {
        public List<Activity> GetActivities()
        {
            var activities = new List<Activity>();
            try
            {
                StartConnection();
                using (var command = new OleDbCommand("Select * FROM Activities ORDER BY ActivityId;", Connection))
                {
                    var reader = command.ExecuteReader();
                    while (reader.Read())
                    {
                        // Uploaded is read as a single character, and Convert.ToChar throws on a
                        // longer string or a DBNull, which the catch logs and which ends the list.
                        activities.Add(new Activity
                            {
                                ActivityId = Convert.ToInt32(reader["ActivityId"]),
                                Description = reader["Description"].ToString(),
                                Uploaded = Convert.ToChar(reader["Uploaded"])
                            });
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
            return activities;
        }

        public void UpdateActivity(Activity activity)
        {
            try
            {
                StartConnection();
                using (var command = new OleDbCommand("UPDATE Activities SET Description=@description, Uploaded=@uploaded WHERE ActivityId=@activityId;", Connection))
                {
                    // OleDb binds parameters by position, not by name, so these three must stay in
                    // the order their placeholders appear in the UPDATE.
                    command.Parameters.AddWithValue("@description", activity.Description);
                    command.Parameters.AddWithValue("@uploaded", activity.Uploaded);
                    command.Parameters.AddWithValue("@activityId", activity.ActivityId);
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
    }
}
