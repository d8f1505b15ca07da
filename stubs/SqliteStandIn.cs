// Shared core of the Access (Jet) and SQL Server stand-ins: neither engine can be had on these
// machines, so each database is kept as an SQLite file and the SQL is handed to SQLite through
// Microsoft.Data.Sqlite. Only the members that Collection.cs calls are here.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;
using Microsoft.Data.Sqlite;

namespace SqliteStandIn
{
    public abstract class StandInConnection
    {
        internal SqliteConnection Sqlite;
        private readonly string connectionString;

        protected StandInConnection(string connectionString)
        {
            this.connectionString = connectionString;
        }

        public ConnectionState State
        {
            get { return Sqlite == null ? ConnectionState.Closed : Sqlite.State; }
        }

        /// <summary>
        /// A value of the connection string, found by key whatever its case.
        /// </summary>
        protected string Setting(string key)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            object value;
            return builder.TryGetValue(key, out value) ? value.ToString() : "";
        }

        /// <summary>
        /// The SQLite file that holds this connection's database.
        /// </summary>
        protected abstract string DatabaseFile();

        /// <summary>
        /// The error that the real engine gives for a database that isn't there.
        /// </summary>
        protected abstract Exception NoDatabase(string file);

        public void Open()
        {
            Open(false);
        }

        internal void Open(bool create)
        {
            string file = DatabaseFile();
            if (!create && !File.Exists(file))
                throw NoDatabase(file);
            SqliteConnectionStringBuilder builder = new SqliteConnectionStringBuilder();
            builder.DataSource = file;
            builder.Mode = create ? SqliteOpenMode.ReadWriteCreate : SqliteOpenMode.ReadWrite;
            // Closed is closed, as with the real engines: no pooled handle keeps an old file open.
            builder.Pooling = false;
            SqliteConnection sqlite = new SqliteConnection(builder.ToString());
            sqlite.Open();
            Sqlite = sqlite;
        }

        public void Close()
        {
            if (Sqlite != null)
                Sqlite.Dispose();
            Sqlite = null;
        }
    }

    public class StandInParameters
    {
        internal readonly List<KeyValuePair<string, object>> Values = new List<KeyValuePair<string, object>>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(new KeyValuePair<string, object>(parameterName, value));
        }
    }

    public abstract class StandInCommand : IDisposable
    {
        private readonly string sql;
        private readonly StandInConnection connection;
        private readonly StandInParameters parameters = new StandInParameters();

        protected StandInCommand(string sql, StandInConnection connection)
        {
            this.sql = sql;
            this.connection = connection;
        }

        public StandInParameters Parameters
        {
            get { return parameters; }
        }

        /// <summary>
        /// The command as SQLite takes it, with each value under the name that it binds to.
        /// </summary>
        protected abstract string ToSqlite(string sql, List<KeyValuePair<string, object>> values);

        private SqliteCommand Prepare()
        {
            List<KeyValuePair<string, object>> values = new List<KeyValuePair<string, object>>(parameters.Values);
            SqliteCommand command = connection.Sqlite.CreateCommand();
            command.CommandText = ToSqlite(sql, values);
            foreach (KeyValuePair<string, object> value in values)
                command.Parameters.AddWithValue(value.Key, value.Value ?? DBNull.Value);
            return command;
        }

        public int ExecuteNonQuery()
        {
            using (SqliteCommand command = Prepare())
                return command.ExecuteNonQuery();
        }

        protected SqliteDataReader Execute()
        {
            return Prepare().ExecuteReader();
        }

        public void Dispose()
        {
        }
    }

    public class StandInReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal StandInReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read()
        {
            return reader.Read();
        }

        public object this[int i]
        {
            get { return reader.GetValue(i); }
        }

        /// <summary>
        /// A column by name whatever its case, as both engines find it.
        /// </summary>
        public object this[string name]
        {
            get { return reader.GetValue(reader.GetOrdinal(name)); }
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }
}
