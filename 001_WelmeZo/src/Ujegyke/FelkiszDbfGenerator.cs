/*
 * Creates FELKISZ.DBF in a given folder through the Jet OLE DB dBASE III provider and inserts one
 * row per Felkisz. CreateDbf validates the folder and the list, runs CREATE TABLE on a single
 * command, and hands that command to PopulateDbf. PopulateDbf switches the command's text to the
 * INSERT and rebinds 31 parameters for each row. The char widths in CREATE TABLE match the cut
 * lengths in the Felkisz getters, so text is shortened before it reaches the driver. Any failure
 * after the checks is rethrown as an Exception naming FELKISZ.DBF, with the original as inner
 * exception.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Writes the FELKISZ table of outgoing invoices, in the same steps as the FELBESZ generator.
    /// </summary>
    public class FelkiszDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELKISZ";
        public string FileName => FileNameWithoutExtension + "." + Extension;
        public string Extension { get; } = "DBF";

        public bool CreateDbf(string path, List<Felkisz> list)
        {
            // These checks sit outside the try, so the caller sees DirectoryNotFoundException or
            // ArgumentNullException directly. An empty list passes and yields a table with no
            // rows.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException($"A {path} könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));
            var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {path};Extended Properties=dBASE III;";
            // The widths here mirror the cut lengths in the Felkisz getters, so change both
            // together. Amounts get two decimals and ARFOLYAM gets six.
            var query = $"CREATE TABLE {FileNameWithoutExtension}(SZAMLA char(7), VSZ char(5), ADOSZAM char(11), VSZNEV char(30), SZLASZAM char(30), TELJDAT date, KIBDAT date, ESEDAT date, FIZMOD char(1), AFAKOD1 char(2), AFAKOD2 char(2), AFAKOD3 char(2), AFAKOD4 char(2), ALAP1 decimal(18,2), ALAP2 decimal(18,2), ALAP3 decimal(18,2), ALAP4 decimal(18,2), AFA1 decimal(18,2), AFA2 decimal(18,2), AFA3 decimal(18,2), AFA4 decimal(18,2), AFAGYKOD1 char(2), AFAGYKOD2 char(2), AFAGYKOD3 char(2), AFAGYKOD4 char(2), VEGOSSZ decimal(18,2), KEREKIT decimal(18,2), PENZNEM char(3), ARFOLYAM decimal(18,6), PFSZLA char(1), PTGSZLAH char(1))";
            try
            {
                // Disposal closes the connection even when an insert throws; rows inserted before
                // the failure stay in the file.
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
                // Reached only after every row has been inserted; there is no path that returns
                // false.
                return true;
            }
            catch (Exception e)
            {
                // Wraps any error from opening, creating or inserting, and keeps it as the inner
                // exception.
                throw new Exception($"Hiba lépett fel a {FileName} fájl létrehozása során!", e);
            }
        }

        private void PopulateDbf(List<Felkisz> list, OleDbCommand cmd)
        {
            // Parameters are bound by position: the AddWithValue calls follow the VALUES list.
            string query = $"INSERT INTO {FileNameWithoutExtension}(SZAMLA, VSZ, ADOSZAM, VSZNEV, SZLASZAM, TELJDAT, KIBDAT, ESEDAT, FIZMOD, AFAKOD1, AFAKOD2, AFAKOD3, AFAKOD4, ALAP1, ALAP2, ALAP3, ALAP4, AFA1, AFA2, AFA3, AFA4, AFAGYKOD1, AFAGYKOD2, AFAGYKOD3, AFAGYKOD4, VEGOSSZ, KEREKIT, PENZNEM, ARFOLYAM, PFSZLA, PTGSZLAH) VALUES (@SZAMLA, @VSZ, @ADOSZAM, @VSZNEV, @SZLASZAM, @TELJDAT, @KIBDAT, @ESEDAT, @FIZMOD, @AFAKOD1, @AFAKOD2, @AFAKOD3, @AFAKOD4, @ALAP1, @ALAP2, @ALAP3, @ALAP4, @AFA1, @AFA2, @AFA3, @AFA4, @AFAGYKOD1, @AFAGYKOD2, @AFAGYKOD3, @AFAGYKOD4, @VEGOSSZ, @KEREKIT, @PENZNEM, @ARFOLYAM, @PFSZLA, @PTGSZLAH)";
            foreach (var felkisz in list)
            {
                // Replaces the CREATE TABLE text left on the shared command.
                cmd.CommandText = query;
                cmd.Parameters.AddWithValue("@SZAMLA", felkisz.Szamla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZ", felkisz.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felkisz.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felkisz.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZLASZAM", felkisz.Szlaszam ?? (object)DBNull.Value);
                // A null date goes in as DBNull. The decimals below are non-nullable and are
                // always bound as values.
                cmd.Parameters.AddWithValue("@TELJDAT", felkisz.Teljdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KIBDAT", felkisz.Kibdat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ESEDAT", felkisz.Esedat ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FIZMOD", felkisz.Fizmod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD1", felkisz.Afakod1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD2", felkisz.Afakod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD3", felkisz.Afakod3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD4", felkisz.Afakod4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ALAP1", felkisz.Alap1);
                cmd.Parameters.AddWithValue("@ALAP2", felkisz.Alap2);
                cmd.Parameters.AddWithValue("@ALAP3", felkisz.Alap3);
                cmd.Parameters.AddWithValue("@ALAP4", felkisz.Alap4);
                cmd.Parameters.AddWithValue("@AFA1", felkisz.Afa1);
                cmd.Parameters.AddWithValue("@AFA2", felkisz.Afa2);
                cmd.Parameters.AddWithValue("@AFA3", felkisz.Afa3);
                cmd.Parameters.AddWithValue("@AFA4", felkisz.Afa4);
                cmd.Parameters.AddWithValue("@AFAGYKOD1", felkisz.Afagykod1 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD2", felkisz.Afagykod2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD3", felkisz.Afagykod3 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD4", felkisz.Afagykod4 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VEGOSSZ", felkisz.Vegossz);
                cmd.Parameters.AddWithValue("@KEREKIT", felkisz.Kerekit);
                cmd.Parameters.AddWithValue("@PENZNEM", felkisz.Penznem ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ARFOLYAM", felkisz.Arfolyam);
                cmd.Parameters.AddWithValue("@PFSZLA", felkisz.Pfszla ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PTGSZLAH", felkisz.Ptgszlah ?? (object)DBNull.Value);
                // One INSERT per invoice, with no surrounding transaction.
                cmd.ExecuteNonQuery();
                // Without clearing, the next row's parameters would be appended after these, and
                // positional binding would write this row's values again.
                cmd.Parameters.Clear();
            }
        }
    }
}
