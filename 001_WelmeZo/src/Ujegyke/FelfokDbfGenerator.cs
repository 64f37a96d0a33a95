/*
 * Creates FELFOK.DBF in a given folder through the Jet OLE DB dBASE III provider and fills it with
 * one row per Felfok. CreateDbf checks its inputs and runs CREATE TABLE on one command, which
 * PopulateDbf then reuses for every INSERT. Any failure inside the connection work is rethrown as
 * a new Exception naming the file, with the original as inner exception. The method either returns
 * true or throws.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Writes the FELFOK table of ledger accounts, in the same steps as the other generators.
    /// </summary>
    public class FelfokDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELFOK";
        public string FileName => FileNameWithoutExtension + "." + Extension;
        public string Extension { get; } = "DBF";

        public bool CreateDbf(string path, List<Felfok> list)
        {
            // These checks sit before the try, so these two exceptions reach the caller unwrapped.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException($"A {path} könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));
            // With the dBASE provider the data source is the folder, and each table is a .DBF file
            // inside it.
            var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {path};Extended Properties=dBASE III;";
            var query = $"CREATE TABLE {FileNameWithoutExtension}(FOKSZAM char(8), FOKNEV char(40))";
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandText = query;
                        cmd.ExecuteNonQuery();
                        PopulateDbf(list, cmd);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception($"Hiba lépett fel a {FileName} fájl létrehozása során!", e);
            }
        }

        private void PopulateDbf(List<Felfok> list, OleDbCommand cmd)
        {
            string query = $"INSERT INTO {FileNameWithoutExtension}(FOKSZAM, FOKNEV) VALUES (@FOKSZAM, @FOKNEV)";
            foreach (var felfok in list)
            {
                cmd.CommandText = query;
                cmd.Parameters.AddWithValue("@FOKSZAM", felfok.Fokszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKNEV", felfok.Foknev ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // OLE DB binds by position, so without clearing, the next row's INSERT would keep
                // using the first two parameters, this row's values.
                cmd.Parameters.Clear();
            }
        }
    }
}
