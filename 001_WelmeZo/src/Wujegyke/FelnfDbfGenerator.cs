/*
 * Writes a list of Felnf items into a new dBASE III table, FELNF.DBF, in a given directory through
 * the Jet OLE DB provider. CreateDbf checks its arguments, opens one connection, creates the table
 * and passes its command to PopulateDbf, which reuses it for one parameterised INSERT per item.
 * The caller gets true once every row is written, and any later failure arrives as a single
 * wrapped exception naming the file.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using WelmeZo.Ujegyke;

namespace WelmeZo.Wujegyke
{
    public class FelnfDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELNF";
        public string Extension { get; } = "DBF";

        public string FileName
        {
            get
            {
                return FileNameWithoutExtension + "." + Extension;
            }
        }

        /// <summary>
        /// Path must be an existing directory and list must be non-null; both checks run before the
        /// try, so they throw their own exception types unwrapped. An empty list yields an empty
        /// table and still returns true; the method never returns false.
        /// </summary>
        public bool CreateDbf(string path, List<Ujegyke.Felnf> list)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // With the dBASE extended property, Data Source names a directory and each table is a
            // file in it, so FELNF lands as FELNF.DBF under path.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source= " + path + ";" +
                "Extended Properties=dBASE III;";

            // SZOVEG char(40) matches the 40-character cut made by the Wujegyke Felnf getter.
            string createTable = $"CREATE TABLE {FileNameWithoutExtension}" +
                "(NAPLO char(1), " +
                "SORSZAM char(5), " +
                "BIZEV char(2), " +
                "HONAP char(2), " +
                "BIZDAT char(2), " +
                "BIZSZAM char(30), " +
                "SZOVEG char(40), " +
                "TELJDAT date, " +
                "AFAKOTD date, " +
                "KSZTELJD date, " +
                "NFVSZ char(6), " +
                "ONREV logical, " +
                "AFA132 logical, " +
                "NFKATAS char(1), " +
                "NFTERMSZ char(1), " +
                "NFTESZOR char(6), " +
                "ADOSZAM char(11))";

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
                // Any error from opening, creating or inserting surfaces here with FileName in the
                // message and the original error as the inner exception.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", e);
            }
        }

        /// <summary>
        /// Uses the caller's open command and no transaction: a failing row stops the loop, the
        /// table and the rows already written stay, and the error reaches the catch in CreateDbf.
        /// </summary>
        private void PopulateDbf(List<Ujegyke.Felnf> list, OleDbCommand cmd)
        {
            string insertCmd = $"INSERT INTO {FileNameWithoutExtension}" +
                "(NAPLO, " +
                "SORSZAM, " +
                "BIZEV, " +
                "HONAP, " +
                "BIZDAT, " +
                "BIZSZAM, " +
                "SZOVEG, " +
                "TELJDAT, " +
                "AFAKOTD, " +
                "KSZTELJD, " +
                "NFVSZ, " +
                "ONREV, " +
                "AFA132, " +
                "NFKATAS, " +
                "NFTERMSZ, " +
                "NFTESZOR, " +
                "ADOSZAM) " +
                "VALUES " +
                "(@NAPLO, " + 
                "@SORSZAM, " +
                "@BIZEV, " +
                "@HONAP, " +
                "@BIZDAT, " +
                "@BIZSZAM, " +
                "@SZOVEG, " +
                "@TELJDAT, " +
                "@AFAKOTD, " +
                "@KSZTELJD, " +
                "@NFVSZ, " +
                "@ONREV, " +
                "@AFA132, " +
                "@NFKATAS, " +
                "@NFTERMSZ, " +
                "@NFTESZOR, " +
                "@ADOSZAM)";
            // The loop type is Wujegyke.Felnf, which takes precedence over the imported
            // Ujegyke.Felnf, so each element is cast; a plain base instance throws
            // InvalidCastException. The cast is what gives access to Onrev and Afa132.
            foreach (Felnf item in list)
            {
                cmd.CommandText = insertCmd;
                // OLE DB binds by position, so this Add order must follow the placeholder order in
                // insertCmd. A null property is sent as DBNull.Value and stored as NULL.
                cmd.Parameters.AddWithValue("@NAPLO", item.Naplo ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SORSZAM", item.Sorszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BIZEV", item.Bizev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HONAP", item.Honap ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BIZDAT", item.Bizdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BIZSZAM", item.Bizszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZOVEG", item.Szoveg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TELJDAT", item.Teljdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOTD", item.Afakotd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KSZTELJD", item.Kszteljd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFVSZ", item.Nfvsz ?? (object)DBNull.Value);
                // Non-nullable bools, passed straight into the logical columns.
                cmd.Parameters.AddWithValue("@ONREV", item.Onrev);
                cmd.Parameters.AddWithValue("@AFA132", item.Afa132);
                cmd.Parameters.AddWithValue("@NFKATAS", item.Nfkatas ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFTERMSZ", item.Nftermsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFTESZOR", item.Nfteszor ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", item.Adoszam ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Needed because the command is reused: without it the next item would add 17 more
                // parameters behind these.
                cmd.Parameters.Clear();
            }
        }
    }
}
