/*
 * Creates FELVEVO.DBF in a given folder through the Jet OLE DB dBASE III provider and inserts one
 * row per customer record. CreateDbf checks the folder and the list, creates the table on one
 * command, and hands that command to PopulateDbf, which rebinds 17 parameters for each row. The
 * AJTO width comes from a virtual property that the Wujegyke subclass overrides to 2. This lets
 * one code path serve both software types, as long as each record's Ajto getter cuts to the same
 * width.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.IO;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Writes the FELVEVO table of customer records, in the same steps as the FELSZALL generator.
    /// </summary>
    public class FelvevoDbfGenerator
    {
        public string FileNameWithoutExtension { get; } = "FELVEVO";
        public string FileName => FileNameWithoutExtension + "." + Extension;
        public string Extension { get; } = "DBF";

        /// <summary>
        /// Width of the AJTO column, narrower in WUJEGYKE.
        /// </summary>
        protected virtual int AjtoColumnLength => 6;

        public bool CreateDbf(string path, List<Felvevo> list)
        {
            // These checks sit outside the try, so their exceptions reach the caller unwrapped. An
            // empty list still creates an empty table.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException($"A {path} könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));
            var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {path};Extended Properties=dBASE III;";
            // Each char width equals the cut length of the matching Felvevo getter, with AJTO
            // taken from AjtoColumnLength. ESEHANY is declared as a plain decimal.
            var query = $"CREATE TABLE {FileNameWithoutExtension}(VSZ char(5), VSZNEV char(50), FOKSZAM char(8), IRSZAM char(6), HELYSEG char(40), UTCA char(40), KOZTER char(15), HAZSZAM char(8), EPULET char(2), LEPCSO char(2), EMELET char(5), AJTO char({AjtoColumnLength}), ADOSZAM char(11), EUADOSZ char(17), ESEHANY decimal, ESEMNAP char(1), JFIZMOD char(1))";
            try
            {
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
                // Only success returns here; every failure inside the try is rethrown as an
                // Exception naming FELVEVO.DBF.
                return true;
            }
            catch (Exception e)
            {
                throw new Exception($"Hiba lépett fel a {FileName} fájl létrehozása során!", e);
            }
        }

        private void PopulateDbf(List<Felvevo> list, OleDbCommand cmd)
        {
            // Parameters are bound by position: the AddWithValue calls follow the VALUES list.
            string query = $"INSERT INTO {FileNameWithoutExtension}(VSZ, VSZNEV, FOKSZAM, IRSZAM, HELYSEG, UTCA, KOZTER, HAZSZAM, EPULET, LEPCSO, EMELET, AJTO, ADOSZAM, EUADOSZ, ESEHANY, ESEMNAP, JFIZMOD) VALUES (@VSZ, @VSZNEV, @FOKSZAM, @IRSZAM, @HELYSEG, @UTCA, @KOZTER, @HAZSZAM, @EPULET, @LEPCSO, @EMELET, @AJTO, @ADOSZAM, @EUADOSZ, @ESEHANY, @ESEMNAP, @JFIZMOD)";
            foreach (var felvevo in list)
            {
                // Switches the shared command from CREATE TABLE to the INSERT.
                cmd.CommandText = query;
                cmd.Parameters.AddWithValue("@VSZ", felvevo.Vsz ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@VSZNEV", felvevo.Vsznev ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM", felvevo.Fokszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@IRSZAM", felvevo.Irszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HELYSEG", felvevo.Helyseg ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@UTCA", felvevo.Utca ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@KOZTER", felvevo.Kozter ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@HAZSZAM", felvevo.Hazszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EPULET", felvevo.Epulet ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@LEPCSO", felvevo.Lepcso ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EMELET", felvevo.Emelet ?? (object)DBNull.Value);
                // Virtual dispatch picks the Ajto cut of the record's actual class, 6 or 2
                // characters, whichever generator runs.
                cmd.Parameters.AddWithValue("@AJTO", felvevo.Ajto ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@ADOSZAM", felvevo.Adoszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@EUADOSZ", felvevo.Euadosz ?? (object)DBNull.Value);
                // Non-nullable, so a customer with no value set is written with 0.
                cmd.Parameters.AddWithValue("@ESEHANY", felvevo.Esehany);
                cmd.Parameters.AddWithValue("@ESEMNAP", felvevo.Esemnap ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@JFIZMOD", felvevo.Jfizmod ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Clearing is required: with positional binding the next row would otherwise reuse
                // the first 17 parameters, which hold this row's values.
                cmd.Parameters.Clear();
            }
        }
    }
}
