// Stand-in for the Jet OLE DB provider (System.Data.OleDb), which Mono does not implement.
// Compiled into the program; the classes hand the work to SQLite through Mono.Data.Sqlite.
// Only the members the program calls exist. Jet SQL is translated only as far as the given SQL
// needs: @name placeholders bind by position in the order parameters were added (extra
// parameters are ignored, as Jet does), #date# literals, Select @@Identity. Jet's bracketed
// names are native SQLite syntax. Dates are stored as "yyyy-MM-dd HH:mm:ss" text.
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbConnection : IDisposable
    {
        internal readonly SqliteConnection Inner;

        /// <summary>
        /// Only Data Source is read from the connection string in this stub; Provider and any other
        /// keys are ignored, unlike OleDbConnection, which rejects a string that names no Provider.
        /// </summary>
        public OleDbConnection(string connectionString)
        {
            var file = Regex.Match(connectionString, @"Data Source=([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value;
            Inner = new SqliteConnection("Data Source=" + file.Replace('\\', '/') + ";FailIfMissing=True");
        }

        public ConnectionState State { get { return Inner.State; } }

        public void Open() { Inner.Open(); }

        public void Close() { Inner.Close(); }

        public void Dispose() { Inner.Dispose(); }
    }

    public sealed class OleDbParameterCollection
    {
        internal readonly List<object> Values = new List<object>();

        /// <summary>
        /// The real AddWithValue returns the new OleDbParameter; this stub returns the value itself
        /// and ignores the name, so only the order of calls counts.
        /// </summary>
        public object AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
            return value;
        }

        public void Clear() { Values.Clear(); }
    }

    public sealed class OleDbCommand : IDisposable
    {
        private static readonly Regex Token = new Regex(@"'(?:[^']|'')*'|#([^#]+)#|@@Identity|@\w+", RegexOptions.IgnoreCase);

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
            Parameters = new OleDbParameterCollection();
        }

        public string CommandText { get; set; }
        public OleDbConnection Connection { get; set; }
        public OleDbParameterCollection Parameters { get; private set; }

        internal static object ToSqlite(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            if (value is char) return value.ToString();
            return value ?? DBNull.Value;
        }

        private SqliteCommand Translate()
        {
            var command = Connection.Inner.CreateCommand();
            var placeholders = 0;
            var sql = new StringBuilder();
            var last = 0;
            foreach (Match m in Token.Matches(CommandText))
            {
                sql.Append(CommandText, last, m.Index - last);
                last = m.Index + m.Length;
                if (m.Value[0] == '\'') sql.Append(m.Value);
                else if (m.Value[0] == '#')
                    // Jet reads #date# literals in US order (month first) whatever the locale.
                    sql.Append('\'').Append(ToSqlite(DateTime.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture))).Append('\'');
                else if (m.Value.StartsWith("@@", StringComparison.Ordinal)) sql.Append("last_insert_rowid()");
                else
                {
                    // Too few values throws InvalidOperationException here, where the OLE DB
                    // provider raises an OleDbException with this message.
                    if (placeholders >= Parameters.Values.Count)
                        throw new InvalidOperationException("No value given for one or more required parameters.");
                    sql.Append("@p").Append(placeholders);
                    command.Parameters.Add(new SqliteParameter("@p" + placeholders, ToSqlite(Parameters.Values[placeholders])));
                    placeholders++;
                }
            }
            sql.Append(CommandText, last, CommandText.Length - last);
            command.CommandText = sql.ToString();
            return command;
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Translate().ExecuteReader());
        }

        public int ExecuteNonQuery()
        {
            using (var command = Translate()) return command.ExecuteNonQuery();
        }

        public object ExecuteScalar()
        {
            using (var command = Translate()) return command.ExecuteScalar();
        }

        public void Dispose() { }
    }

    public sealed class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader _inner;

        internal OleDbDataReader(SqliteDataReader inner) { _inner = inner; }

        public object this[string name] { get { return _inner[name]; } }
        public object this[int i] { get { return _inner[i]; } }
        public bool HasRows { get { return _inner.HasRows; } }
        public int FieldCount { get { return _inner.FieldCount; } }
        public bool Read() { return _inner.Read(); }
        public object GetValue(int i) { return _inner.GetValue(i); }
        public void Close() { _inner.Close(); }
        public void Dispose() { _inner.Dispose(); }
    }
}
