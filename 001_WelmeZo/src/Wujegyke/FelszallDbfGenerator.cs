/*
 * Writes a list of Felszall items into a new dBASE III table, FELSZALL.DBF, in an existing
 * directory through the Jet OLE DB provider. CreateDbf checks the directory and the list, opens a
 * connection, runs CREATE TABLE and passes the same command to PopulateDbf. PopulateDbf fills that
 * command with one parameterised INSERT of 39 values per item. The result is true or an exception,
 * never false.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;
using WelmeZo.Ujegyke;

namespace WelmeZo.Wujegyke
{
    public class FelszallDbfGenerator
    {
        /// <summary>
        /// Serves both as the table name in the SQL and, with Extension, as the FileName used in
        /// error messages.
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELSZALL";
        public string Extension { get; } = "DBF";

        public string FileName
        {
            get
            {
                return FileNameWithoutExtension + "." + Extension;
            }
        }

        /// <summary>
        /// Both guards throw before the try, so DirectoryNotFoundException and
        /// ArgumentNullException reach the caller unwrapped; the directory message embeds path. An
        /// empty list produces a table with no rows and still returns true.
        /// </summary>
        public bool CreateDbf(string path, List<Ujegyke.Felszall> list)
        {
            if (!Directory.Exists(path))
            {
                throw new DirectoryNotFoundException("A " + path + " könyvtár nem létezik!");
            }

            if (list == null)
            {
                throw new ArgumentNullException("list");
            }

            // Data Source is the directory, not a file: under dBASE III each table maps to one
            // .DBF file inside it.
            string connectionString = "Provider=Microsoft.Jet.OLEDB.4.0;" +
                "Data Source= " + path + ";" +
                "Extended Properties=dBASE III;";

            // CREATE puts MGOSTERM before JOVENG while the INSERT lists JOVENG first; the INSERT
            // names its columns, so only its own list and its parameters must agree. AJTO char(2)
            // matches the two-character cut in Wujegyke.Felszall.
            string createTable = $"CREATE TABLE {FileNameWithoutExtension}" +
                "(VSZ char(5), " +
                "VSZNEV char(50), " +
                "FOKSZAM char(8), " +
                "FOKSZAM2 char(8), " +
                "IRSZAM char(6), " +
                "HELYSEG char(40), " +
                "UTCA char(40), " +
                "KOZTER char(15), " +
                "HAZSZAM char(8), " +
                "EPULET char(2), " +
                "LEPCSO char(2), " +
                "EMELET char(5), " +
                "AJTO char(2), " +
                "SZVNEV char(30), " +
                "BANKSZ95 char(24), " +
                "SZVKULF logical, " +
                "SWIFT char(11), " +
                "ADOSZAM char(11), " +
                "CSOPSZAM char(11), " +
                "EUADOSZ char(17), " +
                "TELEFON char(12), " +
                "FAX char(12), " +
                "EMAIL char(30), " +
                "ESEHANY decimal, " +
                "ESEMNAP char(1), " +
                "JFIZMOD char(1), " +
                "KATASCEG char(1), " +
                "PZFORG char(1), " +
                "MGOSTERM logical, " +
                "JOVENG char(20), " +
                "OSTERMIG char(10), " +
                "CSALGAZD char(8), " +
                "REGSZAM char(10), " +
                "NEME char(1), " +
                "LEANYNEV char(30), " +
                "ANYJA char(30), " +
                "SZULHELY char(20), " +
                "SZULIDO date, " +
                "ADOAZON char(10))";

            // One connection and one command serve the CREATE and every INSERT; the using blocks
            // close both on success or error.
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
                // Wraps anything from Open, CREATE TABLE or an INSERT, so callers catch one
                // exception whose inner exception carries the provider's detail.
                throw new Exception("Hiba lépett fel a " + FileName + " fájl létrehozása során!", e);
            }
        }

        /// <summary>
        /// Called only from CreateDbf, with cmd already attached to the open connection. No
        /// transaction is used, so if an INSERT fails the loop stops and the rows written before it
        /// stay in FELSZALL.DBF.
        /// </summary>
        private void PopulateDbf(List<Ujegyke.Felszall> list, OleDbCommand cmd)
        {
            // Lists 39 columns with a same-named placeholder for each; the names in VALUES only
            // aid reading, since binding follows the Add order below.
            string insertCmd = $"INSERT INTO {FileNameWithoutExtension}" +
                "(VSZ, " +
                "VSZNEV, " +
                "FOKSZAM, " +
                "FOKSZAM2, " +
                "IRSZAM, " +
                "HELYSEG, " +
                "UTCA, " +
                "KOZTER, " +
                "HAZSZAM, " +
                "EPULET, " +
                "LEPCSO, " +
                "EMELET, " +
                "AJTO, " +
                "SZVNEV, " +
                "BANKSZ95, " +
                "SZVKULF, " +
                "SWIFT, " +
                "ADOSZAM, " +
                "CSOPSZAM, " +
                "EUADOSZ, " +
                "TELEFON, " +
                "FAX, " +
                "EMAIL, " +
                "ESEHANY, " +
                "ESEMNAP, " +
                "JFIZMOD, " +
                "KATASCEG, " +
                "PZFORG, " +
                "JOVENG, " +
                "MGOSTERM, " +
                "OSTERMIG, " +
                "CSALGAZD, " +
                "REGSZAM, " +
                "NEME, " +
                "LEANYNEV, " +
                "ANYJA, " +
                "SZULHELY, " +
                "SZULIDO, " +
                "ADOAZON) " +
                "VALUES " +
                "(@VSZ, " +
                "@VSZNEV, " +
                "@FOKSZAM, " +
                "@FOKSZAM2, " +
                "@IRSZAM, " +
                "@HELYSEG, " +
                "@UTCA, " +
                "@KOZTER, " +
                "@HAZSZAM, " +
                "@EPULET, " +
                "@LEPCSO, " +
                "@EMELET, " +
                "@AJTO, " +
                "@SZVNEV, " +
                "@BANKSZ95, " +
                "@SZVKULF, " +
                "@SWIFT, " +
                "@ADOSZAM, " +
                "@CSOPSZAM, " +
                "@EUADOSZ, " +
                "@TELEFON, " +
                "@FAX, " +
                "@EMAIL, " +
                "@ESEHANY, " +
                "@ESEMNAP, " +
                "@JFIZMOD, " +
                "@KATASCEG, " +
                "@PZFORG, " +
                "@JOVENG, " +
                "@MGOSTERM, " +
                "@OSTERMIG, " +
                "@CSALGAZD, " +
                "@REGSZAM, " +
                "@NEME, " +
                "@LEANYNEV, " +
                "@ANYJA, " +
                "@SZULHELY, " +
                "@SZULIDO, " +
                "@ADOAZON)";
            // Declaring the loop variable as Felszall picks Wujegyke.Felszall over the imported
            // Ujegyke one, so each element is cast. This cast is what reaches Szvkulf and
            // Mgosterm, and a base-only element throws InvalidCastException.
            foreach (Felszall item in list)
            {
                // Overwrites the CREATE TABLE text left from CreateDbf; from the second item on,
                // it reassigns the same string.
                cmd.CommandText = insertCmd;
                // Each nullable value goes through ?? DBNull.Value, since a null parameter value
                // is not sent as a database NULL; a null Vsz thus stores NULL in VSZ.
                cmd.Parameters.AddWithValue("@VSZ", item.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", item.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM", item.Fokszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM2", item.Fokszam2 ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@IRSZAM", item.Irszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HELYSEG", item.Helyseg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@UTCA", item.Utca ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KOZTER", item.Kozter ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HAZSZAM", item.Hazszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EPULET", item.Epulet ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@LEPCSO", item.Lepcso ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EMELET", item.Emelet ?? (object)DBNull.Value);
                // Ajto comes through the Wujegyke getter, so a stored "4/A" is written as "4/",
                // fitting AJTO char(2).
                cmd.Parameters.AddWithValue("@AJTO", item.Ajto ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZVNEV", item.Szvnev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@BANKSZ95", item.Banksz95 ?? (object)DBNull.Value);
                // Szvkulf is a plain bool, so it has no null case and maps straight to the logical
                // SZVKULF column.
                cmd.Parameters.AddWithValue("@SZVKULF", item.Szvkulf);
                cmd.Parameters.AddWithValue("@SWIFT", item.Swift ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", item.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@CSOPSZAM", item.Csopszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EUADOSZ", item.Euadosz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TELEFON", item.Telefon ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FAX", item.Fax ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EMAIL", item.Email ?? (object)DBNull.Value);
                // Esehany is added without the null mapping and goes into the ESEHANY decimal
                // column as it is.
                cmd.Parameters.AddWithValue("@ESEHANY", item.Esehany);
                cmd.Parameters.AddWithValue("@ESEMNAP", item.Esemnap ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@JFIZMOD", item.Jfizmod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KATASCEG", item.Katasceg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@PZFORG", item.Pzforg ?? (object)DBNull.Value);
                // JOVENG comes before MGOSTERM here, matching the INSERT list and placeholders,
                // even though CREATE TABLE orders them the other way.
                cmd.Parameters.AddWithValue("@JOVENG", item.Joveng ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@MGOSTERM", item.Mgosterm);
                cmd.Parameters.AddWithValue("@OSTERMIG", item.Ostermig ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@CSALGAZD", item.Csalgazd ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@REGSZAM", item.Regszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@NEME", item.Neme ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@LEANYNEV", item.Leanynev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ANYJA", item.Anyja ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SZULHELY", item.Szulhely ?? (object)DBNull.Value);
                // SZULIDO is the only date column; a null Szulido becomes NULL rather than a
                // default date.
                cmd.Parameters.AddWithValue("@SZULIDO", item.Szulido ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOAZON", item.Adoazon ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Empties the 39 parameters so the next item's Add calls start fresh; without this
                // the collection would grow by 39 each row.
                cmd.Parameters.Clear();
            }
        }
    }
}
