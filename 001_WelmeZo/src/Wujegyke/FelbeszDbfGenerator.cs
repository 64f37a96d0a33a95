/*
 * Writes a list of Ujegyke.Felbesz records into FELBESZ.DBF, a dBASE III table created in a given
 * folder through the Jet OLE DB provider. CreateDbf checks its inputs, opens one connection on the
 * folder and runs CREATE TABLE. It then hands the same open command to PopulateDbf, which runs one
 * parameterized INSERT per record. The table layout, the INSERT column list and the parameter
 * order have to stay in step, and any provider failure reaches the caller as one wrapped exception
 * naming the file.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Wujegyke
{
    /// <summary>
    /// Holds no state besides the fixed name parts, so one instance can write into any number of
    /// folders; each CreateDbf call opens and disposes its own connection.
    /// </summary>
    public class FelbeszDbfGenerator
    {
        /// <summary>
        /// Also the table name in both SQL statements; the dBASE provider stores a table as a file
        /// of that name in the folder, so changing this renames the output file.
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELBESZ";
        public string Extension { get; } = "DBF";

        /// <summary>
        /// Gives "FELBESZ.DBF"; within this class it only feeds the wrapped error message.
        /// </summary>
        public string FileName
        {
            get { return FileNameWithoutExtension + "." + Extension; }
        }

        /// <summary>
        /// Returns true once the table exists and every record is inserted; failures are thrown,
        /// never reported as false. An empty list still yields a file with the full column layout
        /// and no rows. The folder and null checks run before the try, so those two exceptions
        /// reach the caller unwrapped.
        /// </summary>
        public bool CreateDbf(string path, List<Ujegyke.Felbesz> list)
        {
            // The folder has to exist up front because it is the connection's Data Source and the
            // table file is created inside it.
            if (!Directory.Exists(path))
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));

            // With the dBASE III ISAM the Data Source is a folder and each table is its own .DBF
            // file there, so for a folder P the CREATE TABLE below writes P\FELBESZ.DBF.
            string strConnection = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + path +
                        ";Extended Properties=dBASE III;";

            // The column order here defines the record layout that the importing software reads.
            // The "decimal" columns keep two decimals. Char widths cap the stored
            // text, for example SZAMLA holds up to 7 characters.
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
                            "ESEDAT date, " +
                            "FIZMOD char(1), " +
                            "AFAKOD1 char(2), " +
                            "AFAKOD2 char(2), " +
                            "AFAKOD3 char(2), " +
                            "AFAKOD4 char(2), " +
                            "ALAP1 decimal(18,2), " +
                            "ALAP2 decimal(18,2), " +
                            "ALAP3 decimal(18,2), " +
                            "ALAP4 decimal(18,2), " +
                            "AFA1 decimal(18,2), " +
                            "AFA2 decimal(18,2), " +
                            "AFA3 decimal(18,2), " +
                            "AFA4 decimal(18,2), " +
                            "AFAGYKOD1 char(2), " +
                            "AFAGYKOD2 char(2), " +
                            "AFAGYKOD3 char(2), " +
                            "AFAGYKOD4 char(2), " +
                            "VEGOSSZ decimal(18,2), " +   
                            "KEREKIT decimal(18,2), " +
                            "KATASSZLA char(1), " +
                            "TERMSZOLG char(1), " +
                            "TESZOR char(6), " +
                            "MGKOMP logical, " +
                            "HULLADEK logical, " +
                            "HULL65 char(2), " +
                            "HULL65FEL char(2), " +
                            "PFSZLA char(1), " +
                            "AFA132 char(1), " +
                            "PU65ONELL logical, " +
                            "ONREV logical)";
            try
            {
                using (var conn = new OleDbConnection(strConnection))
                {
                    // One connection serves the DDL and all inserts; the using blocks close it
                    // after the last row or on the first exception.
                    conn.Open();
                    using (var cmd = new OleDbCommand())
                    {
                        cmd.Connection = conn;
                        cmd.CommandText = strSQL;
                        // The table file must exist before PopulateDbf inserts into it, so these
                        // two steps cannot swap places.
                        cmd.ExecuteNonQuery();

                        PopulateDbf(list, cmd);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // The original error is kept as InnerException, so callers must look there for the
                // provider's reason. Rows inserted before a failing one are not removed, so a
                // partly filled file can stay in the folder.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", ex);
            }
        }

        /// <summary>
        /// Inserts one row per list element in list order, each by its own ExecuteNonQuery on the
        /// shared command; no transaction is opened around them.
        /// </summary>
        private void PopulateDbf(List<Ujegyke.Felbesz> list, OleDbCommand cmd)
        {
            // OLE DB binds command parameters by position, not by name, so the AddWithValue calls
            // below must follow the order of the VALUES placeholders, and that order must match
            // this column list.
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
                            "ESEDAT, " +
                            "FIZMOD, " +
                            "AFAKOD1, " +
                            "AFAKOD2, " +
                            "AFAKOD3, " +
                            "AFAKOD4, " +
                            "ALAP1, " +
                            "ALAP2, " +
                            "ALAP3, " +
                            "ALAP4, " +
                            "AFA1, " +
                            "AFA2, " +
                            "AFA3, " +
                            "AFA4, " +
                            "AFAGYKOD1, " +
                            "AFAGYKOD2, " +
                            "AFAGYKOD3, " +
                            "AFAGYKOD4, " +
                            "VEGOSSZ, " +   
                            "KEREKIT, " +
                            "KATASSZLA, " +
                            "TERMSZOLG, " +
                            "TESZOR, " +
                            "MGKOMP, " +
                            "HULLADEK, " +
                            "HULL65," +
                            "HULL65FEL," +
                            "PFSZLA, " +
                            "AFA132, " +
                            "PU65ONELL, " +
                            "ONREV) " +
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
                            "@AFAKOD1, " +
                            "@AFAKOD2, " +
                            "@AFAKOD3, " +
                            "@AFAKOD4, " +
                            "@ALAP1, " +
                            "@ALAP2, " +
                            "@ALAP3, " +
                            "@ALAP4, " +
                            "@AFA1, " +
                            "@AFA2, " +
                            "@AFA3, " +
                            "@AFA4, " +
                            "@AFAGYKOD1, " +
                            "@AFAGYKOD2, " +
                            "@AFAGYKOD3, " +
                            "@AFAGYKOD4, " +
                            "@VEGOSSZ, " +   
                            "@KEREKIT, " +
                            "@KATASSZLA, " +
                            "@TERMSZOGL, " +
                            "@TESZOR, " +
                            "@MGKOMP, " +
                            "@HULLADEK, " +
                            "@HULL65, " +
                            "@HULL65FEL, " +  
                            "@PFSZLA, " +
                            "@AFA132, " +
                            "@PU65ONELL, " +
                            "@ONREV)";

            // A null element in the list is not checked; it fails on its first member access and
            // the outer catch wraps that like any other error.
            foreach (Felbesz felbeszrec in list)
            {
                // The first pass needs this because the command still holds the CREATE TABLE text;
                // later passes reassign the same string.
                cmd.CommandText = strSQL;

                // ADO.NET treats a parameter whose Value is null as having no value, so a missing
                // string is sent as DBNull.Value and the field stays empty; the object cast gives
                // both operands of ?? a common type.
                cmd.Parameters.AddWithValue("@SZAMLA", felbeszrec.Szamla ?? (object) DBNull.Value);                
                cmd.Parameters.AddWithValue("@VSZ", felbeszrec.Vsz ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felbeszrec.Adoszam ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felbeszrec.Vsznev ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@SZALLSZAM", felbeszrec.Szallszam ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AZON", felbeszrec.Azon ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@FOLYTELJ", felbeszrec.Folytelj ?? (object) DBNull.Value);
                // Boxing a date member that has no value yields null, which ?? replaces with
                // DBNull.Value; a present date is bound as is into the date column.
                cmd.Parameters.AddWithValue("@SZTELJD", (object) felbeszrec.Szteljd ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@TELJDAT", (object)felbeszrec.Teljdat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@KIBDAT", (object)felbeszrec.Kibdat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@ESEDAT", (object)felbeszrec.Esedat ?? DBNull.Value);
                cmd.Parameters.AddWithValue("@FIZMOD", felbeszrec.Fizmod ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD1", felbeszrec.Afakod1 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD2", felbeszrec.Afakod2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD3", felbeszrec.Afakod3 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD4", felbeszrec.Afakod4 ?? (object) DBNull.Value);
                // Amounts are bound as they are, with no DBNull fallback, into the two-decimal
                // columns.
                cmd.Parameters.AddWithValue("@ALAP1", felbeszrec.Alap1);
                cmd.Parameters.AddWithValue("@ALAP2", felbeszrec.Alap2);
                cmd.Parameters.AddWithValue("@ALAP3", felbeszrec.Alap3);
                cmd.Parameters.AddWithValue("@ALAP4", felbeszrec.Alap4);
                cmd.Parameters.AddWithValue("@AFA1", felbeszrec.Afa1);
                cmd.Parameters.AddWithValue("@AFA2", felbeszrec.Afa2);
                cmd.Parameters.AddWithValue("@AFA3", felbeszrec.Afa3);
                cmd.Parameters.AddWithValue("@AFA4", felbeszrec.Afa4);
                cmd.Parameters.AddWithValue("@AFAGYKOD1", felbeszrec.Afagykod1 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD2", felbeszrec.Afagykod2 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD3", felbeszrec.Afagykod3 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD4", felbeszrec.Afagykod4 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@VEGOSSZ", felbeszrec.Vegossz);
                cmd.Parameters.AddWithValue("@KEREKIT", felbeszrec.Kerekit);
                cmd.Parameters.AddWithValue("@KATASSZLA", felbeszrec.Katasszla ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@TERMSZOLG", felbeszrec.Termszolg ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@TESZOR", felbeszrec.Teszor ?? (object) DBNull.Value);
                // The four logical columns, MGKOMP, HULLADEK, PU65ONELL and ONREV, also get their
                // members without DBNull substitution, unlike the char columns.
                cmd.Parameters.AddWithValue("@MGKOMP", felbeszrec.Mgkomp);
                cmd.Parameters.AddWithValue("@HULLADEK", felbeszrec.Hulladek);
                cmd.Parameters.AddWithValue("@HULL65", felbeszrec.Hull65 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@HULL65FEL", felbeszrec.Hull65fel ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@PFSZLA", felbeszrec.Pfszla ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@AFA132", felbeszrec.Afa132 ?? (object) DBNull.Value);
                cmd.Parameters.AddWithValue("@PU65ONELL", felbeszrec.Pu65onell);
                cmd.Parameters.AddWithValue("@ONREV", felbeszrec.Onrev);

                // A failure here stops the loop and leaves the rows already written in the file.
                cmd.ExecuteNonQuery();
                // The command is reused, so without clearing, this row's parameters would stay
                // ahead of the next row's and, bound by position, be used again.
                cmd.Parameters.Clear();
            }
        }
    }
}
