/*
 * Defines a record whose string getters cap values at the widths of a dBASE table, and a generator
 * that writes a list of those records into a new FELNT.DBF in a given folder. CreateDbf opens a
 * Jet OLE DB connection on the folder and creates the table. It then hands the same open command
 * to PopulateDbf, which inserts one row per record. The connection closes when CreateDbf leaves,
 * whether it returns or throws.
 */
namespace WelmeZo.Ujegyke
{
    using System;
    using System.Collections.Generic;
    using System.Data.OleDb;
    using System.IO;

    public class Felnt
    {
        private string naplo;
        private string sorszam;
        private string tk;
        private string fokszam;
        public decimal Ossz { get; internal set; }
        private string alapafa;
        private string afagykod;
        private string afakod;
        /// <summary>
        /// gyujto is protected and Gyujto is virtual, so a derived class can supply its own value
        /// or width. The generator reads through the property and therefore picks up any override.
        /// </summary>
        protected string gyujto;

        public string Naplo
        {
            get => naplo?.Length > 1 ? naplo.Substring(0, 1) : naplo;
            internal set => naplo = value;
        }

        public string Sorszam
        {
            get => sorszam?.Length > 5 ? sorszam.Substring(0, 5) : sorszam;
            internal set => sorszam = value;
        }

        public string Tk
        {
            get => tk?.Length > 1 ? tk.Substring(0, 1) : tk;
            internal set => tk = value;
        }

        public string Fokszam
        {
            // Width 8 matches the FOKSZAM char(8) column, and every capped getter here likewise
            // matches its column width in the CREATE TABLE statement.
            get => fokszam?.Length > 8 ? fokszam.Substring(0, 8) : fokszam;
            internal set => fokszam = value;
        }

        public string Alapafa
        {
            get => alapafa?.Length > 2 ? alapafa.Substring(0, 2) : alapafa;
            internal set => alapafa = value;
        }

        public string Afagykod
        {
            get => afagykod?.Length > 2 ? afagykod.Substring(0, 2) : afagykod;
            internal set => afagykod = value;
        }

        public string Afakod
        {
            get => afakod?.Length > 2 ? afakod.Substring(0, 2) : afakod;
            internal set => afakod = value;
        }

        public virtual string Gyujto
        {
            get => gyujto?.Length > 6 ? gyujto.Substring(0, 6) : gyujto;
            internal set => gyujto = value;
        }
    }

    public class FelntDbfGenerator
    {
        /// <summary>
        /// The table name doubles as the file name, so FileName reads FELNT.DBF.
        /// </summary>
        public string FileNameWithoutExtension { get; } = "FELNT";
        public string FileName => FileNameWithoutExtension + "." + Extension;
        public string Extension { get; } = "DBF";

        public bool CreateDbf(string path, List<Felnt> list)
        {
            // Both checks sit outside the try block, so a missing folder or a null list throws its
            // own exception type rather than the wrapped one. An empty list is allowed and yields
            // a table with no rows.
            if (!Directory.Exists(path)) throw new DirectoryNotFoundException($"A {path} könyvtár nem létezik!");
            if (list == null) throw new ArgumentNullException(nameof(list));
            // With the dBASE III extended property, Data Source names the folder, and the table
            // name becomes the file name inside it.
            var connectionString = $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source= {path};Extended Properties=dBASE III;";
            var query = $"CREATE TABLE {FileNameWithoutExtension}(NAPLO char(1), SORSZAM char(5), TK char(1), FOKSZAM char(8), OSSZ decimal(18,2), ALAPAFA char(2), AFAGYKOD char(2), AFAKOD char(2), GYUJTO char(6))";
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
                // Never returns false: success returns true and every failure throws.
                return true;
            }
            catch (Exception e)
            {
                // Any error from opening, creating or inserting is rethrown with the file name in
                // the message, and the original error stays in InnerException.
                throw new Exception($"Hiba lépett fel a {FileName} fájl létrehozása során!", e);
            }
        }

        private void PopulateDbf(List<Felnt> list, OleDbCommand cmd)
        {
            string query = $"INSERT INTO {FileNameWithoutExtension}(NAPLO, SORSZAM, TK, FOKSZAM, OSSZ, ALAPAFA, AFAGYKOD, AFAKOD, GYUJTO) VALUES (@NAPLO, @SORSZAM, @TK, @FOKSZAM, @OSSZ, @ALAPAFA, @AFAGYKOD, @AFAKOD, @GYUJTO)";
            foreach (var felnt in list)
            {
                // The command is reused for every row. Its text is reset here because on the first
                // pass it still holds the CREATE TABLE statement.
                cmd.CommandText = query;
                // OLE DB binds parameters by position, not by name, so these calls must stay in
                // the same order as the VALUES list. Null strings are sent as DBNull.
                cmd.Parameters.AddWithValue("@NAPLO", felnt.Naplo ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@SORSZAM", felnt.Sorszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@TK", felnt.Tk ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@FOKSZAM", felnt.Fokszam ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@OSSZ", felnt.Ossz);
                cmd.Parameters.AddWithValue("@ALAPAFA", felnt.Alapafa ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAGYKOD", felnt.Afagykod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@AFAKOD", felnt.Afakod ?? (object)DBNull.Value);
                cmd.Parameters.AddWithValue("@GYUJTO", felnt.Gyujto ?? (object)DBNull.Value);
                cmd.ExecuteNonQuery();
                // Clearing after each row stops the next row from appending a second set of nine
                // parameters behind this one.
                cmd.Parameters.Clear();
            }
        }
    }
}
