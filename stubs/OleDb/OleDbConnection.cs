// Stand-in for System.Data.OleDb with the Windows-only Jet 4.0 "dBASE III" and VFPOLEDB providers:
// the called members only. Data Source names a folder; the SQL runs on its .dbf files (see Dbf.cs).
using System.Collections.Generic;
using System.IO;

namespace System.Data.OleDb
{
    internal class OleDbConnection : IDisposable
    {
        public OleDbConnection(string connectionString)
        {
            foreach (var part in connectionString.Split(';'))
            {
                var pair = part.Split(new[] { '=' }, 2);
                if (pair.Length == 2 && pair[0].Trim().Equals("Data Source", StringComparison.OrdinalIgnoreCase))
                {
                    Folder = pair[1].Trim().Replace('\\', Path.DirectorySeparatorChar);
                }
            }
        }

        internal string Folder { get; }

        /// <summary>
        /// Nothing to open: each command works on the files directly.
        /// </summary>
        public void Open()
        {
        }

        public void Dispose()
        {
        }
    }

    internal class OleDbCommand : IDisposable
    {
        public OleDbCommand()
        {
        }

        public OleDbCommand(string commandText, OleDbConnection connection)
        {
            CommandText = commandText;
            Connection = connection;
        }

        public OleDbConnection Connection { get; set; }
        public string CommandText { get; set; }
        public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

        public int ExecuteNonQuery()
        {
            return Dbf.Execute(Connection.Folder, CommandText, Parameters.Values);
        }

        public void Dispose()
        {
        }
    }

    /// <summary>
    /// Values are bound by position, as with the real providers; the names are not used.
    /// </summary>
    internal class OleDbParameterCollection
    {
        internal List<object> Values { get; } = new List<object>();

        public void AddWithValue(string parameterName, object value)
        {
            Values.Add(value);
        }

        public void Clear()
        {
            Values.Clear();
        }
    }

    internal class OleDbDataAdapter : IDisposable
    {
        private readonly OleDbCommand selectCommand;

        public OleDbDataAdapter(OleDbCommand selectCommand)
        {
            this.selectCommand = selectCommand;
        }

        public int Fill(DataTable dataTable)
        {
            return Dbf.Select(selectCommand.Connection.Folder, selectCommand.CommandText, dataTable);
        }

        public void Dispose()
        {
        }
    }
}
