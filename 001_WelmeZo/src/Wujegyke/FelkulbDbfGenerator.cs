/*
 * Writes a list of Ujegyke.Felkulb records into FELKULB.DBF, a dBASE III table created in a given
 * folder through the Jet OLE DB provider. CreateDbf validates the folder and list, opens one
 * connection on that folder and creates the table. It then passes the open command to PopulateDbf,
 * which binds each record's members to positional parameters and runs one INSERT per record. The
 * CREATE TABLE columns, the INSERT column list, its VALUES placeholders and the AddWithValue calls
 * all have to stay in the same order. Provider failures come back to the caller wrapped in one
 * exception that names the file.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Wujegyke
{
    /// <summary>
    /// Holds nothing but the fixed name parts; each CreateDbf call owns its connection and command
    /// for the length of the call, so separate calls share no state.
    /// </summary>
    public class FelkulbDbfGenerator
    {
        /// <summary>
        /// Serves as the table name in both statements; the dBASE provider stores the table as a
        /// file of that name in the folder, which is why FileName matches the file produced.
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELKULB";
        public string Extension { get; } = "DBF";

        /// <summary>
        /// Joins the name parts into "FELKULB.DBF"; within this class it appears only in the
        /// wrapped error message.
        /// </summary>
        public string FileName
        {
            get
            {
                return FileNameWithoutExtension + "." + Extension;
            }
        }

        /// <summary>
        /// Returns true only after the table is created and all records are inserted; every other
        /// outcome is an exception. An empty list gives a file with the full column layout and no
        /// rows. The directory and null checks come before the try, so their exceptions reach
        /// callers unwrapped.
        /// </summary>
        public bool CreateDbf(string path, List<Ujegyke.Felkulb> list)
        {
            // The folder must exist because it is the connection's Data Source and the table file
            // is created inside it.
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));

            // For the dBASE III ISAM the Data Source is a folder and each table is its own .DBF
            // file there, so for a folder P the statement below produces P\FELKULB.DBF.
            string strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + path +
                        ";Extended Properties=dBASE III;";

            // The column order fixes the record layout that the importer reads. Width limits apply
            // to char columns, for example PENZNEM takes up to 3 characters and TESZOR up to 6.
            // Amount columns keep two decimals and ARFOLYAM six; ARFEGYS gets the provider's default size.
            string strSQL = "CREATE TABLE " + 
                            FileNameWithoutExtension + 
                            "(SZAMLA char(7), " +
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
                            "ARFOLYAM decimal(18,6), " +
                            "ARFEGYS decimal, " +
                            "EZBELF char(1), " +
                            "AFAKOD1 char(2), " +
                            "AFAKOD2 char(2), " +
                            "AFAKOD3 char(2), " +
                            "AFAKOD4 char(2), " +
                            "DEVALAP1 decimal(18,2), " +
                            "DEVALAP2 decimal(18,2), " +
                            "DEVALAP3 decimal(18,2), " +
                            "DEVALAP4 decimal(18,2),  " +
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
                            "TESZOR char(6), " +
                            "TERMSZOLG char(1), " +
                            "PFSZLA char(1), " +
                            "AFAKOTDS date, " +
                            "PUREND65 char(1), " +
                            "PU65ONELL logical)";
            // Opening the connection, creating the table and every insert sit in this one try, so
            // they all share the single error path below.
            try
            {
                using (var conn = new OleDbConnection(strConnection))
                {
                    // One connection serves the DDL and every insert; the using blocks close the
                    // command and connection after the last record or as soon as something throws.
                    conn.Open();
                    using (var cmd = new OleDbCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = strSQL;
                        // Creates the table file, which has to happen before PopulateDbf, whose
                        // inserts need the table to exist.
                        cmd.ExecuteNonQuery();

                        // The same command is handed over so the inserts reuse the open
                        // connection; PopulateDbf replaces the command text before its first
                        // insert.
                        PopulateDbf(list, cmd);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Keeps the original error as InnerException and gives a message naming
                // FELKULB.DBF. Records inserted before the failure stay in the file, since nothing
                // here removes them.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", ex);
            }
        }

        /// <summary>
        /// Runs one INSERT per element in list order on the shared command, with no transaction
        /// around them, so each row is written by its own ExecuteNonQuery.
        /// </summary>
        private void PopulateDbf(List<Ujegyke.Felkulb> list, OleDbCommand cmd)
        {
            // OLE DB binds parameters by position and does not match them by name, so this column
            // list, the VALUES placeholders and the AddWithValue calls must list the same items in
            // the same order; a new column has to be added in all three places and in the CREATE
            // TABLE.
            string strSQL = "INSERT INTO " +
                            FileNameWithoutExtension + 
                            "(SZAMLA, " +
                            "VSZ, " +
                            "ADOSZAM, " +
                            "VSZNEV, " +
                            "SZALLSZAM, " +
                            "AZON, " +
                            "FOLYTELJ, " +
                            "SZTELJD, " +
                            "TELJDAT, " +
                            "KIBDAT, " + 
                            "ESEDAT," +
                            "FIZMOD," +
                            "BANKKOD, " +
                            "BANKKOD2, " +
                            "PENZNEM, " +
                            "ARFOLYAM, " +
                            "ARFEGYS, " +
                            "EZBELF, " +
                            "AFAKOD1, " +
                            "AFAKOD2, " +
                            "AFAKOD3, " +
                            "AFAKOD4, " +
                            "DEVALAP1, " +
                            "DEVALAP2, " +
                            "DEVALAP3, " +
                            "DEVALAP4,  " +
                            "DEVAFA1, " +
                            "DEVAFA2, " +
                            "DEVAFA3, " +
                            "DEVAFA4, " +
                            "DEVOSSZ1, " +
                            "DEVOSSZ2, " +
                            "DEVOSSZ3, " +    
                            "DEVOSSZ4, " +
                            "FTOSSZ1, " +
                            "FTOSSZ2, " +
                            "FTOSSZ3, " +
                            "FTOSSZ4, " +
                            "VEGOFT, " +
                            "VEGOSSZ, " +
                            "ATERTEK, " +
                            "EUHSZOG, " +
                            "NOA60, " +
                            "HULLADEK, " +
                            "SZAFAFT, " +
                            "VAMHATD, " +
                            "EAFAGYF1, " +
                            "EAFAGYF2, " +
                            "EAFAGYF3, " +
                            "EAFAGYF4, " +
                            "EAFAGYL1, " +
                            "EAFAGYL2, " +
                            "EAFAGYL3, " +
                            "EAFAGYL4, " +
                            "KATASSZLA, " +
                            "TESZOR, " +
                            "TERMSZOLG, " +
                            "PFSZLA, " +
                            "AFAKOTDS, " +
                            "PUREND65, " +
                            "PU65ONELL) " +
                            "VALUES " +
                            "(@SZAMLA, " +
                            "@VSZ, " +
                            "@ADOSZAM, " +
                            "@VSZNEV, " +
                            "@SZALLSZAM, " +
                            "@AZON, " +
                            "@FOLYTELJ, " +
                            "@SZTELJD, " +
                            "@TELJDAT, " +
                            "@KIBDAT, " +
                            "@ESEDAT, " +
                            "@FIZMOD, " +
                            "@BANKKOD, " +
                            "@BANKKOD2, " +
                            "@PENZNEM, " +
                            "@ARFOLYAM, " +
                            "@ARFEGYS, " +
                            "@EZBELF, " +
                            "@AFAKOD1, " +
                            "@AFAKOD2, " +
                            "@AFAKOD3, " +
                            "@AFAKOD4, " +
                            "@DEVALAP1, " +
                            "@DEVALAP2, " +
                            "@DEVALAP3, " +
                            "@DEVALAP4, " +
                            "@DEVAFA1, " +
                            "@DEVAFA2, " +
                            "@DEVAFA3, " +
                            "@DEVAFA4, " +
                            "@DEVOSSZ1, " +
                            "@DEVOSSZ2, " +
                            "@DEVOSSZ3, " +
                            "@DEVOSSZ4, " +
                            "@FTOSSZ1, " +
                            "@FTOSSZ2, " +
                            "@FTOSSZ3, " +
                            "@FTOSSZ4, " +
                            "@VEGOFT, " +
                            "@VEGOSSZ, " +
                            "@ATERTEK, " +
                            "@EUHSZOG, " +
                            "@NOA60, " +
                            "@HULLADEK, " +
                            "@SZAFAFT, " +
                            "@VAMHATD, " +
                            "@EAFAGYF1, " +
                            "@EAFAGYF2, " +
                            "@EAFAGYF3, " +
                            "@EAFAGYF4, " +
                            "@EAFAGYL1, " +
                            "@EAFAGYL2, " +
                            "@EAFAGYL3, " +
                            "@EAFAGYL4, " +
                            "@KATASSZLA, " +
                            "@TESZOR, " +
                            "@TERMSZOLG, " +
                            "@PFSZLA, " +
                            "@AFAKOTDS, " +
                            "@PUREND65, " +
                            "@PU65ONELL)";

            // A null element in the list is not checked; it fails on its first member access, and
            // the outer catch wraps that like any provider error.
            foreach (Felkulb felkulbrec in list)
            {
                // Needed before the first insert because the command still holds the CREATE TABLE
                // text; later passes reassign the same string.
                cmd.CommandText = strSQL;

                // ADO.NET treats a parameter whose Value is null as having no value, so a missing
                // string is sent as DBNull.Value and the field stays empty; the object cast gives
                // both operands of ?? a common type.
                cmd.Parameters.AddWithValue("@SZAMLA", felkulbrec.Szamla ?? (object) DBNull.Value);                
                cmd.Parameters.AddWithValue("@VSZ", felkulbrec.Vsz ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felkulbrec.Adoszam ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felkulbrec.Vsznev ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@SZALLSZAM", felkulbrec.Szallszam ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AZON", felkulbrec.Azon ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@FOLYTELJ", felkulbrec.Folytelj ?? (object) DBNull.Value);
                // Date members are boxed first, so one without a value becomes null and is
                // replaced by DBNull.Value; a present date is bound as is.
                cmd.Parameters.AddWithValue("@SZTELJD", (object)felkulbrec.Szteljd ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TELJDAT", (object)felkulbrec.Teljdat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@KIBDAT", (object)felkulbrec.Kibdat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@ESEDAT", (object)felkulbrec.Esedat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@FIZMOD", felkulbrec.Fizmod ?? (object) DBNull.Value);
                // Both bank code columns are char(5), so each string has to fit five characters.
                cmd.Parameters.AddWithValue("@BANKKOD", felkulbrec.Bankkod ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@BANKKOD2", felkulbrec.Bankkod2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@PENZNEM", felkulbrec.Penznem ?? (object) DBNull.Value);
                // Converted to double before binding, like the amount columns below, so a value of
                // 385.12 reaches the provider as the nearest double to 385.12, which the
                // decimal(18,6) column then holds with six decimal places.
                cmd.Parameters.AddWithValue("@ARFOLYAM", (double) felkulbrec.Arfolyam);
                // Bound without conversion or DBNull fallback, into the ARFEGYS column whose size
                // the provider picks by default.
                cmd.Parameters.AddWithValue("@ARFEGYS", felkulbrec.Arfegys);
                cmd.Parameters.AddWithValue("@EZBELF", felkulbrec.Ezbelf ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD1", felkulbrec.Afakod1 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD2", felkulbrec.Afakod2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD3", felkulbrec.Afakod3 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD4", felkulbrec.Afakod4 ?? (object) DBNull.Value);
                // The DEVALAP, DEVAFA, DEVOSSZ and FTOSSZ groups, VEGOFT, VEGOSSZ, ATERTEK and
                // SZAFAFT are all converted to double and bound with no DBNull fallback, so each
                // row carries a number in these two-decimal columns. The FELBESZ writer binds its
                // amounts without this conversion.
                cmd.Parameters.AddWithValue("@DEVALAP1", (double)felkulbrec.Devalap1);
                cmd.Parameters.AddWithValue("@DEVALAP2", (double)felkulbrec.Devalap2);
                cmd.Parameters.AddWithValue("@DEVALAP3", (double)felkulbrec.Devalap3);
                cmd.Parameters.AddWithValue("@DEVALAP4", (double)felkulbrec.Devalap4);
                cmd.Parameters.AddWithValue("@DEVAFA1", (double)felkulbrec.Devafa1);
                cmd.Parameters.AddWithValue("@DEVAFA2", (double)felkulbrec.Devafa2);
                cmd.Parameters.AddWithValue("@DEVAFA3", (double)felkulbrec.Devafa3);
                cmd.Parameters.AddWithValue("@DEVAFA4", (double)felkulbrec.Devafa4);
                cmd.Parameters.AddWithValue("@DEVOSSZ1", (double)felkulbrec.Devossz1);
                cmd.Parameters.AddWithValue("@DEVOSSZ2", (double)felkulbrec.Devossz2);
                cmd.Parameters.AddWithValue("@DEVOSSZ3", (double)felkulbrec.Devossz3);
                cmd.Parameters.AddWithValue("@DEVOSSZ4", (double)felkulbrec.Devossz4);
                cmd.Parameters.AddWithValue("@FTOSSZ1", (double)felkulbrec.Ftossz1);
                cmd.Parameters.AddWithValue("@FTOSSZ2", (double)felkulbrec.Ftossz2);
                cmd.Parameters.AddWithValue("@FTOSSZ3", (double)felkulbrec.Ftossz3);
                cmd.Parameters.AddWithValue("@FTOSSZ4", (double)felkulbrec.Ftossz4);
                cmd.Parameters.AddWithValue("@VEGOFT", (double)felkulbrec.Vegoft);
                cmd.Parameters.AddWithValue("@VEGOSSZ", (double)felkulbrec.Vegossz);
                cmd.Parameters.AddWithValue("@ATERTEK", (double)felkulbrec.Atertek);
                cmd.Parameters.AddWithValue("@EUHSZOG", felkulbrec.Euhszog ?? (object) DBNull.Value);
                // NOA60 and PU65ONELL are the only logical columns in this table, and both are
                // bound with no DBNull substitution.
                cmd.Parameters.AddWithValue("@NOA60", felkulbrec.Noa60);
                // Unlike the FELBESZ table, HULLADEK is char(1) here, so it takes a string with
                // the same null-to-DBNull handling as the other text columns.
                cmd.Parameters.AddWithValue("@HULLADEK", felkulbrec.Hulladek ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@SZAFAFT", (double)felkulbrec.Szafaft);
                // VAMHATD and AFAKOTDS are the two date columns outside the first group of four,
                // and they use the same boxing step so a missing date is written as an empty
                // field.
                cmd.Parameters.AddWithValue("@VAMHATD", (object)felkulbrec.Vamhatd ?? DBNull.Value);
                // The EAFAGYF and EAFAGYL groups are four char(2) columns each, so every code here
                // has to fit two characters.
                cmd.Parameters.AddWithValue("@EAFAGYF1", felkulbrec.Eafagyf1 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF2", felkulbrec.Eafagyf2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF3", felkulbrec.Eafagyf3 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYF4", felkulbrec.Eafagyf4 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL1", felkulbrec.Eafagyl1 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL2", felkulbrec.Eafagyl2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL3", felkulbrec.Eafagyl3 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@EAFAGYL4", felkulbrec.Eafagyl4 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@KATASSZLA", felkulbrec.Katasszla ?? (object) DBNull.Value);
                // TESZOR comes before TERMSZOLG in this table, while the FELBESZ table lists
                // TERMSZOLG first; each writer binds in its own column order, which is what
                // positional binding requires.
                cmd.Parameters.AddWithValue("@TESZOR", felkulbrec.Teszor ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@TERMSZOLG", felkulbrec.Termszolg ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@PFSZLA", felkulbrec.Pfszla ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOTDS", (object)felkulbrec.Afakotds ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@PUREND65", felkulbrec.Purend65 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@PU65ONELL", felkulbrec.Pu65onell);

                // An exception here ends the loop and leaves the rows already written in the file.
                cmd.ExecuteNonQuery();
                // The command is reused, so without clearing, this record's parameters would
                // remain ahead of the next record's and, bound by position, would be used again.
                cmd.Parameters.Clear();
            }
        }

    }
}
