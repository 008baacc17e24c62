// Stand-in for the Jet OLE DB provider, which runs on Windows only: it hands the SQL that
// OleHelper sends to SQLite through the NuGet package Microsoft.Data.Sqlite. Only the members that
// OleHelper calls are here. The database file is the connection string's Data Source; values come
// back typed as Jet types them; Jet's "Select Top N ..." runs as SQLite's "... Limit N".
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace System.Data.OleDb
{
    public class OleDbConnection : SqliteConnection
    {
        public OleDbConnection(string connectionString)
            : base(new SqliteConnectionStringBuilder { DataSource = FilePath(connectionString) }.ToString())
        {
        }

        private static string FilePath(string connectionString)
        {
            DbConnectionStringBuilder builder = new DbConnectionStringBuilder { ConnectionString = connectionString };
            return ((string)builder["Data Source"]).Replace('\\', '/');
        }

        public new OleDbCommand CreateCommand()
        {
            return new OleDbCommand { Connection = this };
        }

        public new OleDbTransaction BeginTransaction()
        {
            return new OleDbTransaction(base.BeginTransaction());
        }
    }

    public class OleDbTransaction
    {
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(SqliteTransaction inner)
        {
            Inner = inner;
        }

        public void Commit()
        {
            Inner.Commit();
        }
    }

    /// <summary>
    /// Parameters bind by name in this stub, as SQLite binds them, whereas the OleDb provider binds
    /// them by position and ignores their names.
    /// </summary>
    public class OleDbParameter : SqliteParameter
    {
        public OleDbParameter(string name, object value) : base(name, value)
        {
        }
    }

    public class OleDbCommand : SqliteCommand
    {
        private static readonly Regex Top = new Regex(@"^\s*Select\s+Top\s+(\d+)\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);

        public override string CommandText
        {
            get { return base.CommandText; }
            set { base.CommandText = Top.Replace(value, "Select $2 Limit $1"); }
        }

        public new OleDbTransaction Transaction
        {
            set { base.Transaction = value.Inner; }
        }

        public new OleDbDataReader ExecuteReader(CommandBehavior behavior = CommandBehavior.Default)
        {
            return new OleDbDataReader(base.ExecuteReader(behavior));
        }

        public override object ExecuteScalar()
        {
            using (OleDbDataReader reader = ExecuteReader())
            {
                return reader.Read() ? reader[0] : null;
            }
        }
    }

    public class OleDbDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal OleDbDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public int FieldCount
        {
            get { return reader.FieldCount; }
        }

        public string GetName(int i)
        {
            return reader.GetName(i);
        }

        public bool Read()
        {
            return reader.Read();
        }

        // A column declared INTEGER comes back as int, BIT as bool, DATETIME as DateTime.
        public object this[int i]
        {
            get
            {
                if (reader.IsDBNull(i))
                    return DBNull.Value;
                switch (reader.GetDataTypeName(i).ToUpperInvariant())
                {
                    case "INTEGER": return reader.GetInt32(i);
                    case "BIT": return reader.GetBoolean(i);
                    case "DATETIME": return reader.GetDateTime(i);
                    default: return reader.GetValue(i);
                }
            }
        }

        public void Close()
        {
            reader.Close();
        }

        public void Dispose()
        {
            reader.Dispose();
        }
    }

    public class OleDbDataAdapter
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataSet dataSet)
        {
            DataTable table = dataSet.Tables.Add();
            using (OleDbDataReader reader = selectCommand.ExecuteReader())
            {
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(reader.GetName(i), typeof(object));
                while (reader.Read())
                {
                    object[] values = new object[reader.FieldCount];
                    for (int i = 0; i < values.Length; i++)
                        values[i] = reader[i];
                    table.Rows.Add(values);
                }
            }
            return table.Rows.Count;
        }
    }
}
