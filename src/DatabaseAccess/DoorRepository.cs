/*
 * Reads and writes the Doors table over the OleDb connection that RepositoryBase opens, and uses
 * the one-character Uploaded column as a sync status. Each method opens the connection, runs one
 * SQL statement and closes the connection in its finally block, so no connection stays open
 * between calls. Errors are caught: they are logged, or shown in a message box for the iButton
 * lookup, and the method returns its default, which is an empty list, null or 0. Inserts set
 * Uploaded to 'N' and edits set it to 'C'. The bulk Mark methods move flags between '0', '1', 'T',
 * 'F' and 'D', and 'D' hides a row from most reads.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Windows.Forms;
using CydaNix.DatabaseAccess.Interfaces;
using CydaNix.Helpers;
using CydaNix.Models.Door;
using CydaNix.Properties;

namespace CydaNix.DatabaseAccess
{
	public class DoorRepository: RepositoryBase, IDoorRepository
	{
		public IEnumerable<Door> GetAllDoors()
		{
			var doors = new List<Door>();
			try
			{
				StartConnection();
				// Rows flagged 'D' are left out, and the rest come back ordered by name. If a read
				// fails partway, the list still holds the rows added before the error.
				using (var command = new OleDbCommand("Select * FROM Doors WHERE Uploaded NOT IN ('D') ORDER BY DoorName;", Connection))
				{
					var reader = command.ExecuteReader();
					if (reader != null)
						while (reader.Read())
						{
							doors.Add(new Door
							          	{
							          		DoorNumber = Convert.ToInt32(reader["DoorNumber"]),
							          		DoorName = reader["DoorName"].ToString(),
							          		Uploaded = Convert.ToChar(reader["Uploaded"])
							          	});
						}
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
			return doors;
		}

		/// <summary>
		/// Returns null when no row matches, when the only match is flagged 'D', or when the query
		/// fails.
		/// </summary>
		public virtual Door GetDoor(int doorNumber)
		{
			Door door = null;
			try
			{
				StartConnection();
				using (
					var command =
						new OleDbCommand("Select * FROM Doors WHERE DoorNumber=@doorNumber and Uploaded NOT IN('D');",
						                 Connection))
				{
					command.Parameters.AddWithValue("@doorNumber", doorNumber);
					var reader = command.ExecuteReader();
					if (reader != null)
					{
						if (reader.Read())
						{
							// DoorNumber is taken from the argument, not read from the row,
							// because the WHERE clause already matched it.
							door = new Door
							       	{
							       		DoorName = reader["DoorName"].ToString(),
							       		Uploaded = Convert.ToChar(reader["Uploaded"]),
							       		DoorNumber = doorNumber,
							       	};
						}
						reader.Close();
					}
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
			return door;
		}

		/// <summary>
		/// Matches on name OR number and does not filter out 'D' rows, so deleted doors count as
		/// clashes. Only the first row is returned. For example, a door named Lobby with number 5
		/// returns an existing Lobby row numbered 3 if that row is read first.
		/// </summary>
		public Door GetExistingDoor(Door existingDoor)
		{
			Door door = null;
			try
			{
				StartConnection();
				using (
					var command =
						new OleDbCommand(
							"Select * FROM Doors WHERE DoorName=@doorName OR DoorNumber=@doorNumber;", Connection))
				{
					command.Parameters.AddWithValue("@doorName", existingDoor.DoorName);
					command.Parameters.AddWithValue("@doorNumber", existingDoor.DoorNumber);

					var reader = command.ExecuteReader();
					if (reader != null)
					{
						if (reader.Read())
						{
							door = new Door
							       	{
							       		DoorName = reader["DoorName"].ToString(),
							       		DoorNumber = Convert.ToInt32(reader["DoorNumber"]),
							       		Uploaded = Convert.ToChar(reader["Uploaded"]),
							       	};
						}
						reader.Close();
					}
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
			return door;
		}

		/// <summary>
		/// Unlike the other methods, a failure here shows a modal message box instead of logging,
		/// so the calling UI thread waits until the box is dismissed.
		/// </summary>
		public Door GetDoorMarkedForIbutton(string doorName)
		{
			Door door = null;
			try
			{
				StartConnection();
				using (
					var command =
						new OleDbCommand("Select * FROM Doors WHERE Uploaded NOT IN('D') and DoorName=@doorName;",
						                 Connection))
				{
					command.Parameters.AddWithValue("@doorName", doorName);
					var reader = command.ExecuteReader();
					if (reader != null)
					{
						if (reader.Read())
						{
							door = new Door
							       	{
							       		DoorNumber = Convert.ToInt32(reader["DoorNumber"]),
							       		DoorName = reader["DoorName"].ToString(),
							       		Uploaded = Convert.ToChar(reader["Uploaded"])
							       	};
						}
						reader.Close();
					}
				}
			}
			catch (Exception)
			{
				MessageBox.Show(Resources.DatabaseErrorMsg, Resources.DbError, MessageBoxButtons.OK,
				                MessageBoxIcon.Hand);
			}
			finally
			{
				CloseConnection();
			}
			return door;
		}

		public int AddDoor(Door door)
		{
			var id = 0;
			try
			{
				// The flag is set on the caller's object before the connection opens, so the
				// object reads 'N' even if the insert then fails.
				door.Uploaded = 'N';
				StartConnection();
				using (
					var command =
						new OleDbCommand(
							"Insert into Doors(DoorNumber, DoorName, Uploaded) Values (@doorNumber, @doorName, @uploaded);",
							Connection))
				{
					command.Parameters.AddWithValue("@doorNumber", door.DoorNumber);
					command.Parameters.AddWithValue("@doorName", door.DoorName);
					command.Parameters.AddWithValue("@uploaded", door.Uploaded);
					command.ExecuteNonQuery();
					// The query runs on the same command and connection as the insert, because
					// @@Identity reports the last autonumber generated on that connection.
					command.CommandText = "Select @@Identity";
					// The method returns this generated identity, not DoorNumber. If any step
					// throws, id stays 0.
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
		/// Changes the Location text of rows in IbuttonPrograms, not in Doors. For example,
		/// ("Rear", "Back") moves every program whose Location is Back to Rear.
		/// </summary>
		public void UpdateDoorName(string newDoorName, string existingDoorName)
		{
			try
			{
				StartConnection();
				using (
					var command =
						new OleDbCommand(
							"UPDATE IbuttonPrograms SET Location=@location WHERE Location = @existingLocation;", Connection))
				{
					// OleDb binds parameters by position, not by name. The first value fills
					// @location and the second fills @existingLocation, so the two calls must stay
					// in this order.
					command.Parameters.AddWithValue("@location", newDoorName);
					command.Parameters.AddWithValue("@doorNumber", existingDoorName);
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

		public void UpdateDoor(Door door)
		{
			try
			{
				StartConnection();
				// Finds the row by DoorNumber and rewrites both the name and the 'C' flag. The
				// passed door object is changed too.
				door.Uploaded = 'C';
				door.DoorName = door.DoorName;
				using (
					var command =
						new OleDbCommand(
							"UPDATE Doors SET Uploaded = @uploaded, DoorName =@doorName WHERE DoorNumber=@doorNumber;",
							Connection))
				{
					command.Parameters.AddWithValue("@uploaded", door.Uploaded);
					command.Parameters.AddWithValue("@doorName", door.DoorName);
					command.Parameters.AddWithValue("@doorNumber", door.DoorNumber);
					command.ExecuteReader();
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

		public void UpdateDoorNumber(Door door)
		{
			try
			{
				StartConnection();
				// A door that keeps its name under a new number is flagged 'C' like a renamed one.
				door.Uploaded = 'C';
				// Finds the row by DoorName, so every row that shares the name gets the new
				// number.
				using (var command = new OleDbCommand("UPDATE Doors SET Uploaded = @uploaded, DoorNumber = @doorNumber WHERE DoorName = @doorName;", Connection))
				{
					command.Parameters.AddWithValue("@uploaded", door.Uploaded);
					command.Parameters.AddWithValue("@doorNumber", door.DoorNumber);
					command.Parameters.AddWithValue("@doorName", door.DoorName);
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

		public void MarkDoorAsExistingDoor(Door existingDoor)
		{
			try
			{
				// 'T' becomes '1' and any other flag, such as 'F' or 'N', becomes '0'. This runs
				// before the update, so the object keeps the new flag even if the update fails.
				existingDoor.Uploaded = existingDoor.Uploaded == 'T' ? '1' : '0';
				StartConnection();
				using (
					var command =
						new OleDbCommand(
							"UPDATE Doors SET Uploaded = @uploaded WHERE DoorNumber=@doorNumber and DoorName=@doorName;",
							Connection))
				{
					command.Parameters.AddWithValue("@uploaded", existingDoor.Uploaded);
					command.Parameters.AddWithValue("@doorNumber", existingDoor.DoorNumber);
					command.Parameters.AddWithValue("@doorName", existingDoor.DoorName);
					command.ExecuteReader();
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

		public void MarkDoorsAsDeleted()
		{
			try
			{
				StartConnection();
				// Any row whose flag is none of '0', '1', 'N' or 'C', for example 'T' or 'F',
				// becomes 'D'. Rows not touched by MarkDoorAsExistingDoor, AddDoor or an update
				// therefore drop out of later reads.
				using (
					var command =
						new OleDbCommand(
							"UPDATE Doors SET Uploaded = 'D' WHERE Uploaded NOT IN ('0') and Uploaded NOT IN ('1') and Uploaded NOT IN ('N') and Uploaded NOT IN ('C');",
							Connection))
				{
					command.ExecuteReader();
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

		public void MarkDoorsAsNotUploaded()
		{
			try
			{
				StartConnection();
				// Rows flagged '0', 'N' or 'C' become 'F'. Rows flagged '1', 'T' or 'D' are left
				// alone.
				using (
					var command =
						new OleDbCommand(
							"UPDATE Doors SET Uploaded = 'F' WHERE Uploaded = '0' OR Uploaded = 'N' OR Uploaded = 'C';",
							Connection))
				{
					command.ExecuteReader();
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

		public void MarkDoorsAsUploaded()
		{
			try
			{
				StartConnection();
				// Only '1' rows change. A door that was 'T' goes to '1' through
				// MarkDoorAsExistingDoor and returns to 'T' here.
				using (
					var command =
						new OleDbCommand("UPDATE Doors SET Uploaded = 'T' WHERE Uploaded = '1';", Connection))
				{
					command.ExecuteReader();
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
