// Stand-in for SQL Server Compact 4.0 (System.Data.SqlServerCe.dll): hands the program's SQL on to
// SQLite through Mono.Data.Sqlite, which already gives INT and BIT columns back as Int32 and Boolean.
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public class SqlCeEngine : IDisposable
    {
        private readonly string path;

        public SqlCeEngine(string connectionString)
        {
            path = SqlCeConnection.PathOf(connectionString);
        }

        /// <summary>
        /// An existing file is emptied here, whereas SQL CE's CreateDatabase throws when the
        /// database file already exists.
        /// </summary>
        public void CreateDatabase() => SqliteConnection.CreateFile(path);

        public void Dispose() { }
    }

    public class SqlCeConnection : IDisposable
    {
        internal readonly SqliteConnection connection;

        /// <summary>
        /// Takes "Data Source = path"; like SQL CE, opening a missing file fails.
        /// </summary>
        public SqlCeConnection(string connectionString)
        {
            connection = new SqliteConnection("Data Source=" + PathOf(connectionString) + ";FailIfMissing=True");
        }

        internal static string PathOf(string connectionString)
        {
            // Everything after the first '=' becomes the path, so a further keyword such as a
            // password ends up in it; SQL CE parses each keyword.
            string path = connectionString.Substring(connectionString.IndexOf('=') + 1).Trim();
            return Path.DirectorySeparatorChar == '/' ? path.Replace('\\', '/') : path;
        }

        public void Open() => connection.Open();

        public SqlCeTransaction BeginTransaction() => new SqlCeTransaction(connection.BeginTransaction());

        public SqlCeCommand CreateCommand() => new SqlCeCommand(null, this);

        public void Dispose() => connection.Dispose();
    }

    public class SqlCeTransaction : IDisposable
    {
        internal readonly SqliteTransaction transaction;

        internal SqlCeTransaction(SqliteTransaction transaction)
        {
            this.transaction = transaction;
        }

        public void Commit() => transaction.Commit();

        public void Rollback() => transaction.Rollback();

        public void Dispose() => transaction.Dispose();
    }

    public class SqlCeCommand : IDisposable
    {
        internal readonly SqliteCommand command;

        public SqlCeCommand(string commandText, SqlCeConnection connection)
        {
            command = connection.connection.CreateCommand();
            CommandText = commandText;
        }

        /// <summary>
        /// SQL CE adds several columns in one ALTER TABLE ... ADD; SQLite takes one per statement.
        /// </summary>
        public string CommandText
        {
            get => command.CommandText;
            set
            {
                Match alter = Regex.Match(value ?? "", @"^\s*ALTER\s+TABLE\s+(\S+)\s+ADD\s+(.*)$", RegexOptions.IgnoreCase | RegexOptions.Singleline);
                command.CommandText = !alter.Success ? value : string.Join(";",
                    Regex.Split(alter.Groups[2].Value, @",(?![^(]*\))").Select(column => "ALTER TABLE " + alter.Groups[1].Value + " ADD " + column));
            }
        }

        public SqliteParameterCollection Parameters => command.Parameters;

        public SqlCeTransaction Transaction
        {
            set => command.Transaction = value.transaction;
        }

        public int ExecuteNonQuery() => command.ExecuteNonQuery();

        public SqlCeDataReader ExecuteReader() => new SqlCeDataReader(command.ExecuteReader());

        public void Dispose() => command.Dispose();
    }

    public class SqlCeDataReader : IDisposable
    {
        private readonly SqliteDataReader reader;

        internal SqlCeDataReader(SqliteDataReader reader)
        {
            this.reader = reader;
        }

        public bool Read() => reader.Read();

        public int GetOrdinal(string name) => reader.GetOrdinal(name);

        public string GetString(int i) => reader.GetString(i);

        public int GetInt32(int i) => reader.GetInt32(i);

        public bool GetBoolean(int i) => reader.GetBoolean(i);

        public void Dispose() => reader.Dispose();
    }

    public class SqlCeDataAdapter : IDisposable
    {
        private readonly SqliteDataAdapter adapter;

        public SqlCeDataAdapter(SqlCeCommand command)
        {
            adapter = new SqliteDataAdapter(command.command);
        }

        public int Fill(DataTable dataTable) => adapter.Fill(dataTable);

        public void Dispose() => adapter.Dispose();
    }
}
