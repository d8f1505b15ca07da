// Stand-in for the Access (Jet) engine behind System.Data.OleDb, which these machines lack: it is
// compiled into the program in place of System.Data's types. Each .mdb is an SQLite file at the
// connection string's "data source" (a backslash read as a folder separator). Jet's "?" markers
// are bound in order, and the Jet SQL that the program sends and SQLite lacks is translated here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using SqliteStandIn;

namespace System.Data.OleDb
{
    public class OleDbConnection : StandInConnection
    {
        public OleDbConnection(string connectionString)
            : base(connectionString)
        {
        }

        protected override string DatabaseFile()
        {
            return Setting("data source").Replace('\\', '/');
        }

        protected override Exception NoDatabase(string file)
        {
            return new FileNotFoundException("Could not find file '" + file + "'.", file);
        }
    }

    public class OleDbCommand : StandInCommand
    {
        public OleDbCommand(string sql, OleDbConnection connection)
            : base(sql, connection)
        {
        }

        public OleDbDataReader ExecuteReader()
        {
            return new OleDbDataReader(Execute());
        }

        protected override string ToSqlite(string sql, List<KeyValuePair<string, object>> values)
        {
            // Jet binds by position: the n-th "?" outside a quoted literal takes the n-th value.
            StringBuilder text = new StringBuilder();
            bool quoted = false;
            int mark = 0;
            foreach (char c in sql)
            {
                if (c == '\'')
                    quoted = !quoted;
                if (c == '?' && !quoted)
                {
                    values[mark] = new KeyValuePair<string, object>("@p" + mark, values[mark].Value);
                    text.Append("@p" + mark++);
                }
                else
                    text.Append(c);
            }
            sql = text.ToString();

            // An autonumber column.
            if (Regex.IsMatch(sql, @"^\s*create\s+table\b", RegexOptions.IgnoreCase))
                return Regex.Replace(sql, @"\bcounter\b", "integer primary key autoincrement", RegexOptions.IgnoreCase);

            // Jet adds several columns in one statement, SQLite one a statement.
            Match alter = Regex.Match(sql, @"^\s*(alter\s+table\s+.+?\s+add\s+column)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
            if (alter.Success)
            {
                StringBuilder statements = new StringBuilder();
                foreach (string column in Regex.Split(alter.Groups[2].Value, @",(?![^\[]*\])"))
                    statements.Append(alter.Groups[1].Value + " " + column.Trim() + ";");
                return statements.ToString();
            }
            return sql;
        }
    }

    public class OleDbDataReader : StandInReader
    {
        internal OleDbDataReader(Microsoft.Data.Sqlite.SqliteDataReader reader)
            : base(reader)
        {
        }
    }
}
