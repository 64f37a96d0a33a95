/*
 * Writes a list of Felszall records into a new FELSZALL.DBF table in a given folder. It checks the
 * folder and list, opens a Jet OLE DB connection on the folder with the dBASE III driver, and
 * creates a 39-column table. It then inserts one row per record with a reused parameterized
 * command. Any error after the checks is rethrown as one exception naming the file, with the cause
 * kept as the inner exception; otherwise the method returns true.
 */
namespace WelmeZo.Ujegyke
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.IO;

    public class FelszallDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELSZALL";
        public string FileName => FileNameWithoutExtension + "." + Extension;
        public string Extension { get; } = "DBF";

        public bool CreateDbf(string path, List<Felszall> list)
        {
            // Checked before the try block, so these two exceptions reach the caller unwrapped. An
            // empty list produces an empty table.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException($"A {path} könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));
            var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {path};Extended Properties=dBASE III;";
            // Most columns are fixed-width char; ESEHANY is decimal with no precision given and
            // SZULIDO is a date column. Any change to a column here must be mirrored in the INSERT
            // column list, the VALUES placeholders and the parameter calls in PopulateDbf.
            var query = $"CREATE TABLE {FileNameWithoutExtension}(VSZ char(5), VSZNEV char(50), FOKSZAM char(8), FOKSZAM2 char(8), IRSZAM char(6), HELYSEG char(40), UTCA char(40), KOZTER char(15), HAZSZAM char(8), EPULET char(2), LEPCSO char(2), EMELET char(5), AJTO char(6), SZVNEV char(30), BANKSZ95 char(24), SZVKULF char(1), SWIFT char(11), ADOSZAM char(11), CSOPSZAM char(11), EUADOSZ char(17), TELEFON char(12), FAX char(12), EMAIL char(30), ESEHANY decimal, ESEMNAP char(1), JFIZMOD char(1), KATASCEG char(1), PZFORG char(1), JOVENG char(20), MGOSTERM char(1), OSTERMIG char(10), CSALGAZD char(8), REGSZAM char(10), NEME char(1), LEANYNEV char(30), ANYJA char(30), SZULHELY char(20), SZULIDO date, ADOAZON char(10))";
            try
            {
                using (OleDbConnection connection = new OleDbConnection(connectionString))
                {
                    connection.Open();
                    using (OleDbCommand cmd = new OleDbCommand())
                    {
                        cmd.Connection = connection;
                        cmd.CommandText = query;
                        // The table is created on the same command that PopulateDbf then reuses,
                        // so the connection stays open for all inserts and closes once when the
                        // using block ends.
                        cmd.ExecuteNonQuery();
                        PopulateDbf(list, cmd);
                    }
                }
                // Reached only after every insert has run; the method has no false result.
                return true;
            }
            catch (Exception e)
            {
                throw new Exception($"Hiba lépett fel a {FileName} fájl létrehozása során!", e);
            }
        }

        /// <summary>
        /// Populates dbf file rows based on list content
        /// </summary>
        private void PopulateDbf(List<Felszall> list, OleDbCommand cmd)
        {
            // The column list and placeholders follow the CREATE TABLE order exactly. Because OLE
            // DB fills parameters by position, the AddWithValue calls below must keep that same
            // order or values land in the wrong columns.
            string query = $"INSERT INTO {FileNameWithoutExtension}(VSZ, VSZNEV, FOKSZAM, FOKSZAM2, IRSZAM, HELYSEG, UTCA, KOZTER, HAZSZAM, EPULET, LEPCSO, EMELET, AJTO, SZVNEV, BANKSZ95, SZVKULF, SWIFT, ADOSZAM, CSOPSZAM, EUADOSZ, TELEFON, FAX, EMAIL, ESEHANY, ESEMNAP, JFIZMOD, KATASCEG, PZFORG, JOVENG, MGOSTERM, OSTERMIG, CSALGAZD, REGSZAM, NEME, LEANYNEV, ANYJA, SZULHELY, SZULIDO, ADOAZON) VALUES (@VSZ, @VSZNEV, @FOKSZAM, @FOKSZAM2, @IRSZAM, @HELYSEG, @UTCA, @KOZTER, @HAZSZAM, @EPULET, @LEPCSO, @EMELET, @AJTO, @SZVNEV, @BANKSZ95, @SZVKULF, @SWIFT, @ADOSZAM, @CSOPSZAM, @EUADOSZ, @TELEFON, @FAX, @EMAIL, @ESEHANY, @ESEMNAP, @JFIZMOD, @KATASCEG, @PZFORG, @JOVENG, @MGOSTERM, @OSTERMIG, @CSALGAZD, @REGSZAM, @NEME, @LEANYNEV, @ANYJA, @SZULHELY, @SZULIDO, @ADOAZON)";
            foreach (var felszall in list)
            {
                // Set on each pass because the command still carries the CREATE TABLE text when
                // the loop starts.
                cmd.CommandText = query;
                // Null strings become DBNull so the column is left empty. Values are passed as the
                // properties return them, and this method does no trimming to the column widths.
                cmd.Parameters.AddWithValue("@VSZ", felszall.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felszall.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM", felszall.Fokszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM2", felszall.Fokszam2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@IRSZAM", felszall.Irszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HELYSEG", felszall.Helyseg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@UTCA", felszall.Utca ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KOZTER", felszall.Kozter ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HAZSZAM", felszall.Hazszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EPULET", felszall.Epulet ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@LEPCSO", felszall.Lepcso ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EMELET", felszall.Emelet ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AJTO", felszall.Ajto ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZVNEV", felszall.Szvnev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BANKSZ95", felszall.Banksz95 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZVKULF", felszall.Szvkulf ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SWIFT", felszall.Swift ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felszall.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@CSOPSZAM", felszall.Csopszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EUADOSZ", felszall.Euadosz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TELEFON", felszall.Telefon ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FAX", felszall.Fax ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EMAIL", felszall.Email ?? (object)DBNull.Value);
                // Esehany is the only value passed without a DBNull fallback, so it goes straight
                // to the decimal column.
                cmd.Parameters.AddWithValue("@ESEHANY", felszall.Esehany);
                cmd.Parameters.AddWithValue("@ESEMNAP", felszall.Esemnap ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@JFIZMOD", felszall.Jfizmod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KATASCEG", felszall.Katasceg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PZFORG", felszall.Pzforg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@JOVENG", felszall.Joveng ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@MGOSTERM", felszall.Mgosterm ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@OSTERMIG", felszall.Ostermig ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@CSALGAZD", felszall.Csalgazd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@REGSZAM", felszall.Regszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NEME", felszall.Neme ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@LEANYNEV", felszall.Leanynev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ANYJA", felszall.Anyja ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZULHELY", felszall.Szulhely ?? (object)DBNull.Value);
                // SZULIDO goes into the date column, and a null value leaves that date empty.
                cmd.Parameters.AddWithValue("@SZULIDO", felszall.Szulido ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOAZON", felszall.Adoazon ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Clearing after each execute leaves exactly 39 parameters on the command for the
                // next row.
                cmd.Parameters.Clear();
            }
        }
    }
}
