/*
 * Writes a list of Felnt items into a new dBASE III table, FELNT.DBF, in an existing directory via
 * Jet OLE DB. CreateDbf validates its arguments and creates the table on one connection, then
 * PopulateDbf reuses that command for one INSERT per item. Success returns true; failures after
 * the checks are rethrown wrapped with the file name.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using WelmeZo.Ujegyke;

namespace WelmeZo.Wujegyke
{
    public class FelntDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELNT";
        public string Extension { get; } = "DBF";

        public string FileName
        {
            get
            {
                return FileNameWithoutExtension + "." + Extension;
            }
        }

        /// <summary>
        /// A null list or a missing directory throws before any file is touched; an empty list
        /// leaves an empty table.
        /// </summary>
        public bool CreateDbf(string path, List<Ujegyke.Felnt> list)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source= " + path + ";" +
                "Extended Properties=dBASE III;";

            // Widths match the Wujegyke Felnt constants, for example GYUJTO char(8) against the
            // 8-character Gyujto cut; OSSZ holds 18 digits, 2 of them after the point.
            string createTable = $"CREATE TABLE {FileNameWithoutExtension}" +
                "(NAPLO char(1), " +
                "SORSZAM char(5), " +
                "TK char(1), " +
                "FOKSZAM char(8), " +
                "OSSZ decimal(18,2), " +
                "ALAPAFA char(2), " +
                "AFAGYKOD char(2), " +
                "AFAKOD char(2), " +
                "GYUJTO char(8))";

            try
            {
                using (OleDbConnection conn = new OleDbConnection(connectionString))
                {
                    conn.Open();
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = createTable;
                        cmd.ExecuteNonQuery();
                        PopulateDbf(list, cmd);
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", e);
            }
        }

        /// <summary>
        /// Each row is written on its own with no transaction; a failure stops the loop with the
        /// earlier rows kept.
        /// </summary>
        private void PopulateDbf(List<Ujegyke.Felnt> list, OleDbCommand cmd)
        {
            string insertCmd = $"INSERT INTO {FileNameWithoutExtension}" +
                "(NAPLO, " +
                "SORSZAM, " +
                "TK, " +
                "FOKSZAM, " +
                "OSSZ, " +
                "ALAPAFA, " +
                "AFAGYKOD, " +
                "AFAKOD, " +
                "GYUJTO) " +
                "VALUES " +
                "(@NAPLO, " + 
                "@SORSZAM, " +
                "@TK, " +
                "@FOKSZAM, " +
                "@OSSZ, " +
                "@ALAPAFA, " +
                "@AFAGYKOD, " +
                "@AFAKOD, " +
                "@GYUJTO)";
            // The foreach casts each element to Wujegyke.Felnt, the nearer name, so base-only
            // instances fail with InvalidCastException.
            foreach (Felnt item in list)
            {
                cmd.CommandText = insertCmd;
                // Parameters bind by position, so this order must match the nine placeholders;
                // null strings become DBNull.Value.
                cmd.Parameters.AddWithValue("@NAPLO", item.Naplo ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SORSZAM", item.Sorszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TK", item.Tk ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM", item.Fokszam ?? (object)DBNull.Value);
                // Ossz is passed as is, without the null mapping used for the text fields.
                cmd.Parameters.AddWithValue("@OSSZ", item.Ossz);
                cmd.Parameters.AddWithValue("@ALAPAFA", item.Alapafa ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD", item.Afagykod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD", item.Afakod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@GYUJTO", item.Gyujto ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Drops this row's nine parameters so the next Add calls start from an empty
                // collection.
                cmd.Parameters.Clear();
            }
        }
    }
}
