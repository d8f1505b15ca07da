// Stand-in for SQL Server behind System.Data.SqlClient: no SQL Server runs on these machines, and
// a server that speaks its protocol would outgrow the code that calls it. It is compiled into the
// program in place of System.Data's types. Each database named by "database=" is one SQLite file,
// <database>.db, in the folder that the environment variable COLLECTION_SQLSERVER_DATA names
// (a folder SqlServer beside the exe when it is unset); a database that isn't there can't be
// opened, as on a server. The sign-in is not checked. The "@" parameters are bound by name.
using System;
using System.Collections.Generic;
using System.IO;
using SqliteStandIn;

namespace System.Data.SqlClient
{
    public class SqlConnection : StandInConnection
    {
        public SqlConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string DatabaseFile()
        {
            string folder = Environment.GetEnvironmentVariable("COLLECTION_SQLSERVER_DATA")
                ?? Path.Combine(System.Windows.Forms.Application.StartupPath, "SqlServer");
            return Path.Combine(folder, Setting("database") + ".db");
        }

        protected override Exception NoDatabase(string file)
        {
            return new InvalidOperationException("Cannot open database \"" + Setting("database") + "\" requested by the login. The login failed.");
        }
    }

    public class SqlCommand : StandInCommand
    {
        public SqlCommand(string sql, SqlConnection connection)
            : base(sql, connection)
        {
        }

        public SqlDataReader ExecuteReader()
        {
            return new SqlDataReader(Execute());
        }

        protected override string ToSqlite(string sql, List<KeyValuePair<string, object>> values)
        {
            return sql;
        }
    }

    public class SqlDataReader : StandInReader
    {
        internal SqlDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader)
            : base(reader)
        {
        }
    }
}
