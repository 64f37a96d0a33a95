/*
 * Creates a dBASE III table file in a given directory through the Jet OLE DB provider and fills it
 * with one row per Felbesz record. CreateDbf checks its arguments, opens a connection whose data
 * source is the directory and runs CREATE TABLE for FELBESZ. It then hands the same open command
 * to PopulateDbf, which reuses it for one parameterized INSERT per list item. The CREATE column
 * list, the INSERT column list and the order in which parameters are added must stay aligned. Any
 * failure after the argument checks comes out as one wrapped exception naming the file.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    public class FelbeszDbfGenerator
    {
        /// <summary>
        /// Table name used in both SQL statements; with the dBASE driver a table is a file inside
        /// the Data Source directory, so FileName gives FELBESZ.DBF.
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELBESZ";

        public string FileName
        {
            get { return FileNameWithoutExtension + "." + Extension; }
        }

        public string Extension { get; } = "DBF";

        /// <summary>
        /// Returns true once the table is created and every row is inserted; on failure it throws
        /// rather than returning false. An empty list yields a table with no rows.
        /// </summary>
        public bool CreateDbf(string path, List<Felbesz> list)
        {
            // These checks sit outside the try block, so a missing directory or a null list throws
            // its own exception type instead of the wrapped one below.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException("list");

            // For dBASE the Data Source is a directory, not a file; the table created below
            // becomes a file in it.
            string cnString = @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= " + path +
                              ";Extended Properties=dBASE III;";
            // Its 41 columns appear in the same order in PopulateDbf's INSERT column list.
            var sql = "CREATE TABLE " + FileNameWithoutExtension +
                      "(SZAMLA char(7), VSZ char(5), ADOSZAM char(11), VSZNEV char(30), SZALLSZAM char(30), " +
                      "AZON char(10), FOLYTELJ char(1), SZTELJD date, TELJDAT date, KIBDAT date, ESEDAT date, FIZMOD char(1), " +
                      "AFAKOD1 char(2), AFAKOD2 char(2), AFAKOD3 char(2), AFAKOD4 char(2), ALAP1 decimal(18,2), ALAP2 decimal(18,2), ALAP3 decimal(18,2), ALAP4 decimal(18,2), " +
                      "AFA1 decimal(18,2), AFA2 decimal(18,2), AFA3 decimal(18,2), AFA4 decimal(18,2), AFAGYKOD1 char(2), AFAGYKOD2 char(2), " +
                      "AFAGYKOD3 char(2), AFAGYKOD4 char(2), VEGOSSZ decimal(18,2), " +
                      "KEREKIT decimal(18,2), KATASSZLA char(1), TERMSZOLG char(1), TESZOR char(6), " +
                      "MGKOMP char(1), HULLADEK char(1), HULL65 char(2), HULL65FEL char(2), PFSZLA char(1), " +
                      "AFA132 char(1), PU65ONELL char(1), ONREV char(1))";

            try
            {
                // Both using blocks close the command and the connection before true is returned,
                // and also when an insert throws.
                using (var connection = new OleDbConnection(cnString))
                {
                    connection.Open();
                    using (var command = new OleDbCommand())
                    {
                        command.Connection = connection;
                        command.CommandText = sql;
                        command.ExecuteNonQuery();
                        // Runs on the same command and open connection, so the inserts land in the
                        // table just created.
                        PopulateDbf(list, command);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Keeps the original error as InnerException. No transaction is used, so rows
                // inserted before a failing one stay in the file.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", ex);
            }
        }

        /// <summary>
        /// The caller's command must already be bound to an open connection in which the FELBESZ
        /// table exists.
        /// </summary>
        private void PopulateDbf(List<Felbesz> list, OleDbCommand cmd)
        {
            // The Jet OLE DB provider binds parameters by position, not by name, so the
            // AddWithValue calls below must follow this VALUES order exactly.
            string parameterizedSql =
                "INSERT INTO " + FileNameWithoutExtension +
                "(SZAMLA, VSZ, ADOSZAM, VSZNEV, SZALLSZAM, AZON, FOLYTELJ, SZTELJD, TELJDAT, KIBDAT, ESEDAT, FIZMOD, " +
                "AFAKOD1, AFAKOD2, AFAKOD3, AFAKOD4, ALAP1, ALAP2, ALAP3, ALAP4, AFA1, AFA2, AFA3, AFA4, AFAGYKOD1, AFAGYKOD2, " +
                "AFAGYKOD3, AFAGYKOD4, VEGOSSZ, KEREKIT, KATASSZLA, TERMSZOLG, TESZOR, MGKOMP, HULLADEK, HULL65, HULL65FEL, " +
                " PFSZLA, AFA132, PU65ONELL, ONREV) VALUES (@SZAMLA, @VSZ, @ADOSZAM, @VSZNEV, @SZALLSZAM, @AZON, @FOLYTELJ, @SZTELJD, " +
                "@TELJDAT, @KIBDAT, @ESEDAT, @FIZMOD, @AFAKOD1, @AFAKOD2, @AFAKOD3, @AFAKOD4, @ALAP1, @ALAP2, @ALAP3, @ALAP4, @AFA1, @AFA2, @AFA3, @AFA4, " +
                "@AFAGYKOD1, @AFAGYKOD2, @AFAGYKOD3, @AFAGYKOD4, @VEGOSSZ, @KEREKIT, @KATASSZLA, @TERMSZOGL, @TESZOR, @MGKOMP, @HULLADEK, @HULL65, @HULL65FEL, @PFSZLA, @AFA132, @PU65ONELL, " +
                "@ONREV)"
                ; 

            
            foreach (Felbesz felbesz in list)
            {
               // On the first pass the command still holds the CREATE TABLE text, so the text is
               // replaced before the insert runs.
               cmd.CommandText = parameterizedSql;

                // Null properties are sent as DBNull.Value, which writes an empty field; the
                // object cast lets ?? combine a string or a nullable date with DBNull.
                cmd.Parameters.AddWithValue("@SZAMLA", felbesz.Szamla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZ", felbesz.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felbesz.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felbesz.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZALLSZAM", felbesz.Szallszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AZON", felbesz.Azon ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOLYTELJ", felbesz.Folytelj ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZTELJD", felbesz.Szteljd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TELJDAT", felbesz.Teljdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KIBDAT", felbesz.Kibdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ESEDAT", felbesz.Esedat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FIZMOD", felbesz.Fizmod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD1", felbesz.Afakod1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD2", felbesz.Afakod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD3", felbesz.Afakod3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD4", felbesz.Afakod4 ?? (object)DBNull.Value);
                // Amounts are passed as they are, with no DBNull fallback.
                cmd.Parameters.AddWithValue("@ALAP1", felbesz.Alap1);
                cmd.Parameters.AddWithValue("@ALAP2", felbesz.Alap2);
                cmd.Parameters.AddWithValue("@ALAP3", felbesz.Alap3);
                cmd.Parameters.AddWithValue("@ALAP4", felbesz.Alap4);
                cmd.Parameters.AddWithValue("@AFA1", felbesz.Afa1);
                cmd.Parameters.AddWithValue("@AFA2", felbesz.Afa2);
                cmd.Parameters.AddWithValue("@AFA3", felbesz.Afa3);
                cmd.Parameters.AddWithValue("@AFA4", felbesz.Afa4);
                cmd.Parameters.AddWithValue("@AFAGYKOD1", felbesz.Afagykod1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD2", felbesz.Afagykod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD3", felbesz.Afagykod3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD4", felbesz.Afagykod4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VEGOSSZ", felbesz.Vegossz);
                cmd.Parameters.AddWithValue("@KEREKIT", felbesz.Kerekit);
                cmd.Parameters.AddWithValue("@KATASSZLA", felbesz.Katasszla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TERMSZOLG", felbesz.Termszolg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TESZOR", felbesz.Teszor ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@MGKOMP", felbesz.Mgkomp ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HULLADEK", felbesz.Hulladek ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HULL65", felbesz.Hull65 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HULL65FEL", felbesz.Hull65fel ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PFSZLA", felbesz.Pfszla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFA132", felbesz.Afa132 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PU65ONELL", felbesz.Pu65onell ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ONREV", felbesz.Onrev ?? (object)DBNull.Value);
                // One ExecuteNonQuery per record, so n items mean n separate inserts over one
                // connection.
                cmd.ExecuteNonQuery();
                // AddWithValue appends. Without clearing, the second record would add 41 more
                // parameters behind the first record's 41, and positional binding would pick up
                // the earlier values.
                cmd.Parameters.Clear();
            }
        }
    }
}
