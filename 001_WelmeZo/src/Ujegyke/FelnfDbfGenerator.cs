/*
 * Creates a dBASE III table file named FELNF in an existing directory through the Jet OLE DB
 * provider, then writes one row into it for each Felnf object. CreateDbf validates its inputs and
 * creates the table on a single connection. It then passes the same command to PopulateDbf, which
 * runs one parameterized INSERT per item. Errors after validation are wrapped in one Exception
 * that names FELNF.DBF.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// FELNF tábla létrehozására specializálódott osztály
    /// </summary>
    public class FelnfDbfGenerator
    {
        /// <summary>
        /// Létrehozandó tábla névkiterjesztés nélküli neve (FELNF)
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELNF";

        /// <summary>
        /// Létrehozandó fájl kiterjesztése (DBF)
        /// </summary>
        public string Extension { get; } = "DBF";

        /// <summary>
        /// Létrehozandó fájl teljes neve kiterjesztéssel (FELNF.DBF)
        /// </summary>
        public string FileName => FileNameWithoutExtension + "." + Extension;

        /// <summary>
        /// A feltöltésre kerülő tábla létrehozása és feltöltése.
        /// </summary>
        /// <param name="path">A létrehozáshoz szükséges elérési útvonal</param>
        /// <param name="list">A feltöltéshez szükséges lista</param>
        /// <exception cref="DirectoryNotFoundException">Megadott elérési útvonal nem létezik.</exception>
        /// <exception cref="ArgumentNullException">A megadott feltöltéshez szükséges listát nem adtam meg (null).</exception>
        public bool CreateDbf(string path, List<Felnf> list)
        {
            // Both argument checks run before the try block, so their exceptions reach the caller
            // unwrapped. An empty list still yields an empty table.
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            }

            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            // In dBASE mode Jet treats path as the database directory, so the FELNF table becomes
            // the file FELNF.DBF there.
            string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + path + ";Extended Properties=dBASE III;";

            // The char widths here match the *_COLUMN_LENGTH constants in Felnf, whose getters cut
            // longer strings down to these widths. For example, a 35-character Bizszam is bound as
            // its first 30 characters.
            string cmdTxt = "CREATE TABLE " + FileNameWithoutExtension + "(NAPLO char(1), " +
                "SORSZAM char(5), " +
                "BIZEV char(2), " +
                "HONAP char(2), " +
                "BIZDAT char(2), " +
                "BIZSZAM char(30), " +
                "SZOVEG char(25), " +
                "TELJDAT date, " +
                "AFAKOTD date, " +
                "KSZTELJD date, " +
                "NFVSZ char(6), " +
                "ONREV char(1), " +
                "AFA132 char(1), " +
                "NFKATAS char(1), " +
                "NFTERMSZ char(1), " +
                "NFTESZOR char(6), " +
                "ADOSZAM char(11))";

            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();

                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = cmdTxt;
                        // The table must exist before PopulateDbf runs its inserts on the same
                        // command. The rows are not wrapped in a transaction, so a failure keeps
                        // the rows already written.
                        cmd.ExecuteNonQuery();

                        PopulateDbf(list, cmd);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any failure from the connection, the table creation or the inserts arrives here,
                // with the provider's exception kept as InnerException.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", ex);
            }
        }

        private void PopulateDbf(List<Felnf> list, OleDbCommand cmd)
        {
            // Under the Jet OLE DB provider, parameters bind by position and the @ names serve
            // only as placeholders. The AddWithValue calls below must therefore follow this VALUES
            // order.
            string cmdTxt = "INSERT INTO " + FileNameWithoutExtension + "(NAPLO," +
                " SORSZAM," +
                " BIZEV," +
                " HONAP," +
                " BIZDAT," +
                " BIZSZAM," +
                " SZOVEG," +
                " TELJDAT," +
                " AFAKOTD," +
                " KSZTELJD," +
                " NFVSZ," +
                " ONREV," +
                " AFA132," +
                " NFKATAS," +
                " NFTERMSZ," +
                " NFTESZOR," +
                " ADOSZAM)" +
                " VALUES (" +
                "@NAPLO," +
                " @SORSZAM," +
                " @BIZEV," +
                " @HONAP," +
                " @BIZDAT," +
                " @BIZSZAM," +
                " @SZOVEG," +
                " @TELJDAT," +
                " @AFAKOTD," +
                " @KSZTELJD," +
                " @NFVSZ," +
                " @ONREV," +
                " @AFA132," +
                " @NFKATAS," +
                " @NFTERMSZ," +
                " @NFTESZOR," +
                " @ADOSZAM)";


            foreach (Felnf item in list)
            {
                cmd.CommandText = cmdTxt;
                // Null strings and empty nullable dates become DBNull.Value, so those columns are
                // written as NULL. The string values come through Felnf's truncating getters.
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
                cmd.Parameters.AddWithValue("@ONREV", item.Onrev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFA132", item.Afa132 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFKATAS", item.Nfkatas ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFTERMSZ", item.Nftermsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NFTESZOR", item.Nfteszor ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", item.Adoszam ?? (object)DBNull.Value);

                cmd.ExecuteNonQuery();
                // The command is reused for every item, so the parameters must be cleared.
                // Otherwise the next row's values would be appended behind these, and the wrong
                // values would be bound.
                cmd.Parameters.Clear();
            }
        }
    }
}
