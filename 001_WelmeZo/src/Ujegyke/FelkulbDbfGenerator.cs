/*
 * Creates a dBASE III table file named FELKULB in an existing directory through the Jet OLE DB
 * provider, then writes one row into it for each Felkulb object. CreateDbf first checks the
 * directory and the list. It then runs CREATE TABLE on one open connection and hands the same
 * command object to PopulateDbf, which reuses it for one parameterized INSERT per item. Any
 * failure after the two checks surfaces as a single wrapped Exception that names the file.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// FELKULB tábla létrehozására specializálódott osztály
    /// </summary>
    public class FelkulbDbfGenerator
    {
        /// <summary>
        /// Létrehozandó tábla névkiterjesztés nélküli neve (FELKULB)
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELKULB";

        /// <summary>
        /// Létrehozandó fájl kiterjesztése (DBF)
        /// </summary>
        public string Extension { get; } = "DBF";

        /// <summary>
        /// Létrehozandó fájl teljes neve kiterjesztéssel (FELKULB.DBF)
        /// </summary>
        public string FileName => FileNameWithoutExtension + "." + Extension;

        /// <summary>
        /// A feltöltésre kerülő tábla létrehozása és feltöltése.
        /// </summary>
        /// <param name="path">A létrehozáshoz szükséges elérési útvonal</param>
        /// <param name="list">A feltöltéshez szükséges lista</param>
        /// <exception cref="DirectoryNotFoundException">Megadott elérési útvonal nem létezik.</exception>
        /// <exception cref="ArgumentNullException">A megadott feltöltéshez szükséges listát nem adtam meg (null).</exception>
        public bool CreateDbf(string path, List<Felkulb> list)
        {
            // The directory check runs before the try block, so a missing directory reaches the
            // caller as a DirectoryNotFoundException rather than as the wrapped Exception thrown
            // further down.
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            }

            // A null list is rejected before any file is touched. An empty list is accepted and
            // produces a table with its columns defined but no rows.
            if (list == null)
            {
                throw new ArgumentNullException(nameof(list));
            }

            // With the dBASE extended property, Jet treats the Data Source directory as the
            // database and each table as a separate file in it, so the FELKULB table below is
            // written as FELKULB.DBF inside path.
            string connStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + path + ";Extended Properties=dBASE III;";

            // The types and widths declared here fix the file layout: a char(n) column holds at
            // most n characters, ARFOLYAM keeps six decimals and the decimal(18,2) amount columns
            // keep two. The INSERT in PopulateDbf names its columns explicitly, so its column
            // order may differ from the order declared here; for example, TESZOR and TERMSZOLG are
            // swapped there.
            string cmdTxt = "CREATE TABLE " + FileNameWithoutExtension + "(SZAMLA char(7), " +
                "VSZ char(5), " +
                "ADOSZAM char(11), " +
                "VSZNEV char(30), " +
                "SZALLSZAM char(30), " +
                "AZON char(10), " +
                "FOLYTELJ char(1), " +
                "SZTELJD date, " +
                "TELJDAT date, " +
                "KIBDAT date, " +
                "ESEDAT date," +
                "FIZMOD char(1)," +
                "BANKKOD char(5), " +
                "BANKKOD2 char(5), " +
                "PENZNEM char(3), " +
                "ARFOLYAM numeric(18,6), " +
                "ARFEGYS decimal, " +
                "EZBELF char(1), " +
                "AFAKOD1 char(2), " +
                "AFAKOD2 char(2), " +
                "AFAKOD3 char(2), " +
                "AFAKOD4 char(2), " +
                "DEVALAP1 decimal(18,2), " +
                "DEVALAP2 decimal(18,2), " +
                "DEVALAP3 decimal(18,2), " +
                "DEVALAP4 decimal(18,2)," +
                "DEVAFA1 decimal(18,2), " +
                "DEVAFA2 decimal(18,2), " +
                "DEVAFA3 decimal(18,2), " +
                "DEVAFA4 decimal(18,2), " +
                "DEVOSSZ1 decimal(18,2), " +
                "DEVOSSZ2 decimal(18,2), " +
                "DEVOSSZ3 decimal(18,2), " +
                "DEVOSSZ4 decimal(18,2), " +
                "FTOSSZ1 decimal(18,2), " +
                "FTOSSZ2 decimal(18,2), " +
                "FTOSSZ3 decimal(18,2), " +
                "FTOSSZ4 decimal(18,2), " +
                "VEGOFT decimal(18,2), " +
                "VEGOSSZ decimal(18,2), " +
                "ATERTEK decimal(18,2), " +
                "EUHSZOG char(1), " +
                "NOA60 logical, " +
                "HULLADEK char(1), " +
                "SZAFAFT decimal(18,2), " +
                "VAMHATD date, " +
                "EAFAGYF1 char(2), " +
                "EAFAGYF2 char(2), " +
                "EAFAGYF3 char(2), " +
                "EAFAGYF4 char(2), " +
                "EAFAGYL1 char(2), " +
                "EAFAGYL2 char(2), " +
                "EAFAGYL3 char(2), " +
                "EAFAGYL4 char(2), " +
                "KATASSZLA char(1), " +
                "TERMSZOLG char(1), " +
                "TESZOR char(6), " +
                "PFSZLA char(1), " +
                "AFAKOTDS date, " +
                "PUREND65 char(1), " +
                "PU65ONELL char(1))";

            // Everything that touches the file sits inside this try. A failure while opening the
            // connection, creating the table or inserting any row is rethrown as one Exception,
            // with the provider's error as its InnerException.
            try
            {
                using (OleDbConnection conn = new OleDbConnection(connStr))
                {
                    conn.Open();

                    // The command and connection are disposed when PopulateDbf returns or throws,
                    // so both must stay inside these using blocks until the last row is written.
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = cmdTxt;
                        // The CREATE TABLE must run before PopulateDbf, because every insert
                        // targets the table it makes on this same connection.
                        cmd.ExecuteNonQuery();

                        // Rows are inserted one at a time with no transaction around them. If one
                        // insert fails, the file keeps the table and every row written before the
                        // failing item.
                        PopulateDbf(list, cmd);
                    }
                }
                // The method either returns true here or throws; no path returns false.
                return true;
            }
            catch (Exception ex)
            {
                // The original exception is kept as the inner exception, and callers must read it
                // to learn which step failed.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", ex);
            }
        }

        /// <summary>
        /// Expects cmd to be attached to an open connection on which the FELKULB table already
        /// exists. It overwrites the command's text and empties its parameter collection after each
        /// row.
        /// </summary>
        private void PopulateDbf(List<Felkulb> list, OleDbCommand cmd)
        {
            // The @ names are only placeholders, because the Jet OLE DB provider binds parameters
            // by position, not by name. The AddWithValue calls in the loop must therefore follow
            // this VALUES list exactly. Adding, removing or reordering a column means changing the
            // column list, the VALUES list and the loop together.
            string cmdTxt = "INSERT INTO " + FileNameWithoutExtension + "(SZAMLA," +
                "VSZ," +
                "ADOSZAM," +
                "VSZNEV," +
                "SZALLSZAM," +
                "AZON," +
                "FOLYTELJ," +
                "SZTELJD," +
                "TELJDAT," +
                "KIBDAT," +
                "ESEDAT," +
                "FIZMOD," +
                "BANKKOD," +
                "BANKKOD2," +
                "PENZNEM," +
                "ARFOLYAM," +
                "ARFEGYS," +
                "EZBELF," +
                "AFAKOD1," +
                "AFAKOD2," +
                "AFAKOD3," +
                "AFAKOD4," +
                "DEVALAP1," +
                "DEVALAP2," +
                "DEVALAP3," +
                "DEVALAP4," +
                "DEVAFA1," +
                "DEVAFA2," +
                "DEVAFA3," +
                "DEVAFA4," +
                "DEVOSSZ1," +
                "DEVOSSZ2," +
                "DEVOSSZ3," +
                "DEVOSSZ4," +
                "FTOSSZ1," +
                "FTOSSZ2," +
                "FTOSSZ3," +
                "FTOSSZ4," +
                "VEGOFT," +
                "VEGOSSZ," +
                "ATERTEK," +
                "EUHSZOG," +
                "NOA60," +
                "HULLADEK," +
                "SZAFAFT," +
                "VAMHATD," +
                "EAFAGYF1," +
                "EAFAGYF2," +
                "EAFAGYF3," +
                "EAFAGYF4," +
                "EAFAGYL1," +
                "EAFAGYL2," +
                "EAFAGYL3," +
                "EAFAGYL4," +
                "KATASSZLA," +
                "TESZOR," +
                "TERMSZOLG," +
                "PFSZLA," +
                "AFAKOTDS," +
                "PUREND65," +
                "PU65ONELL)" +
                " VALUES (" +
                "@SZAMLA," +
                "@VSZ," +
                "@ADOSZAM," +
                "@VSZNEV," +
                "@SZALLSZAM," +
                "@AZON," +
                "@FOLYTELJ," +
                "@SZTELJD," +
                "@TELJDAT," +
                "@KIBDAT," +
                "@ESEDAT," +
                "@FIZMOD," +
                "@BANKKOD," +
                "@BANKKOD2," +
                "@PENZNEM," +
                "@ARFOLYAM," +
                "@ARFEGYS," +
                "@EZBELF," +
                "@AFAKOD1," +
                "@AFAKOD2," +
                "@AFAKOD3," +
                "@AFAKOD4," +
                "@DEVALAP1," +
                "@DEVALAP2," +
                "@DEVALAP3," +
                "@DEVALAP4," +
                "@DEVAFA1," +
                "@DEVAFA2," +
                "@DEVAFA3," +
                "@DEVAFA4," +
                "@DEVOSSZ1," +
                "@DEVOSSZ2," +
                "@DEVOSSZ3," +
                "@DEVOSSZ4," +
                "@FTOSSZ1," +
                "@FTOSSZ2," +
                "@FTOSSZ3," +
                "@FTOSSZ4," +
                "@VEGOFT," +
                "@VEGOSSZ," +
                "@ATERTEK," +
                "@EUHSZOG," +
                "@NOA60," +
                "@HULLADEK," +
                "@SZAFAFT," +
                "@VAMHATD," +
                "@EAFAGYF1," +
                "@EAFAGYF2," +
                "@EAFAGYF3," +
                "@EAFAGYF4," +
                "@EAFAGYL1," +
                "@EAFAGYL2," +
                "@EAFAGYL3," +
                "@EAFAGYL4," +
                "@KATASSZLA," +
                "@TESZOR," +
                "@TERMSZOLG," +
                "@PFSZLA," +
                "@AFAKOTDS," +
                "@PUREND65," +
                "@PU65ONELL)";

            // Each item produces one INSERT. With an empty list the body never runs and the table
            // stays empty.
            foreach (Felkulb item in list)
            {
                // On the first pass this replaces the CREATE TABLE text still held by the shared
                // command; later passes set the same text again.
                cmd.CommandText = cmdTxt;
                // The ?? swaps a null value for DBNull.Value, which the provider writes as a
                // database NULL. The (object) cast gives both sides of ?? a common type.
                cmd.Parameters.AddWithValue("@SZAMLA", item.Szamla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZ", item.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", item.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", item.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZALLSZAM", item.Szallszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AZON", item.Azon ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOLYTELJ", item.Folytelj ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZTELJD", item.Szteljd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TELJDAT", item.Teljdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KIBDAT", item.Kibdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ESEDAT", item.Esedat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FIZMOD", item.Fizmod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BANKKOD", item.Bankkod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BANKKOD2", item.Bankkod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PENZNEM", item.Penznem ?? (object)DBNull.Value);
                // Numeric values are cast to double before binding. AddWithValue derives the OLE
                // DB type from the value's CLR type, so these reach the provider as doubles rather
                // than decimals. They get no DBNull fallback here.
                cmd.Parameters.AddWithValue("@ARFOLYAM", (double)item.Arfolyam);
                // Arfegys is bound with no cast and no null fallback, so the property's own type
                // decides the parameter type.
                cmd.Parameters.AddWithValue("@ARFEGYS", item.Arfegys);
                cmd.Parameters.AddWithValue("@EZBELF", item.Ezbelf ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD1", item.Afakod1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD2", item.Afakod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD3", item.Afakod3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD4", item.Afakod4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@DEVALAP1", (double)item.Devalap1);
                cmd.Parameters.AddWithValue("@DEVALAP2", (double)item.Devalap2);
                cmd.Parameters.AddWithValue("@DEVALAP3", (double)item.Devalap3);
                cmd.Parameters.AddWithValue("@DEVALAP4", (double)item.Devalap4);
                cmd.Parameters.AddWithValue("@DEVAFA1", (double)item.Devafa1);
                cmd.Parameters.AddWithValue("@DEVAFA2", (double)item.Devafa2);
                cmd.Parameters.AddWithValue("@DEVAFA3", (double)item.Devafa3);
                cmd.Parameters.AddWithValue("@DEVAFA4", (double)item.Devafa4);
                cmd.Parameters.AddWithValue("@DEVOSSZ1", (double)item.Devossz1);
                cmd.Parameters.AddWithValue("@DEVOSSZ2", (double)item.Devossz2);
                cmd.Parameters.AddWithValue("@DEVOSSZ3", (double)item.Devossz3);
                cmd.Parameters.AddWithValue("@DEVOSSZ4", (double)item.Devossz4);
                cmd.Parameters.AddWithValue("@FTOSSZ1", (double)item.Ftossz1);
                cmd.Parameters.AddWithValue("@FTOSSZ2", (double)item.Ftossz2);
                cmd.Parameters.AddWithValue("@FTOSSZ3", (double)item.Ftossz3);
                cmd.Parameters.AddWithValue("@FTOSSZ4", (double)item.Ftossz4);
                cmd.Parameters.AddWithValue("@VEGOFT", (double)item.Vegoft);
                cmd.Parameters.AddWithValue("@VEGOSSZ", (double)item.Vegossz);
                cmd.Parameters.AddWithValue("@ATERTEK", (double)item.Atertek);
                cmd.Parameters.AddWithValue("@EUHSZOG", item.Euhszog ?? (object)DBNull.Value);
                // Noa60, which goes into the logical column, is likewise bound as-is with no null
                // fallback.
                cmd.Parameters.AddWithValue("@NOA60", item.Noa60);
                cmd.Parameters.AddWithValue("@HULLADEK", item.Hulladek ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZAFAFT", (double)item.Szafaft);
                cmd.Parameters.AddWithValue("@VAMHATD", item.Vamhatd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF1", item.Eafagyf1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF2", item.Eafagyf2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF3", item.Eafagyf3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF4", item.Eafagyf4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL1", item.Eafagyl1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL2", item.Eafagyl2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL3", item.Eafagyl3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL4", item.Eafagyl4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KATASSZLA", item.Katasszla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TESZOR", item.Teszor ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TERMSZOLG", item.Termszolg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PFSZLA", item.Pfszla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOTDS", item.Afakotds ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PUREND65", item.Purend65 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PU65ONELL", item.Pu65onell ?? (object)DBNull.Value);
                // If this throws, the exception leaves the loop, and the items after this one are
                // not inserted.
                cmd.ExecuteNonQuery();
                // Clearing is required because the command is reused. Without it, the next item's
                // parameters would be appended after this item's, and positional binding would
                // feed the old values into the placeholders.
                cmd.Parameters.Clear();
            }
        }
    }
}
