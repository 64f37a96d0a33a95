// Stands in for a drive of the accounting programs (UJEGYKE, WUJEGYKE, UJEGYSZ): writes each program's
// company list (cegek.dbf) and, for each company, its folder of the year with the tables the converter
// reads, through the OLE DB stand-in. Only the columns the converter reads are written.
using System.Data.OleDb;
using System.IO;
using System.Linq;

namespace StandIns
{
    public static class SampleDrive
    {
        // Converter's Program.YEAR, which names the company folders.
        private const string Year = "2026";

        private static readonly string[][] companies =
        {
            new[] { "001", "MINTA KERESKEDELMI KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG", "12345678243", "mintatechfh01", "Jelszó-001", "a1b2c3d4e5f6a7b8c9d0e1f2a3b4c5d6", "0f1e2d3c4b5a6978", "00010" },
            new[] { "002", "PÉLDA SZOLGÁLTATÓ BETÉTI TÁRSASÁG", "87654321142", "peldatechfh02", "Titok_002", "d6c5b4a3f2e1d0c9b8a7f6e5d4c3b2a1", "8796a5b4c3d2e1f0", "00020" }
        };

        /// <summary>
        /// Writes into drive, replacing the tables it wrote before.
        /// </summary>
        public static void Write(string drive)
        {
            foreach (var program in new[] { "UJEGYKE", "WUJEGYKE", "UJEGYSZ" })
            {
                var programFolder = Path.Combine(drive, program);
                WriteTable(programFolder, "cegek", "vkod char(3), vnev char(70), adoszam char(11), onlinuser char(20), onlinpass char(20), " +
                    "xmlkulcs char(32), techkulcs char(16), kisker char(5)", companies);
                foreach (var company in companies)
                {
                    var folder = Path.Combine(programFolder, company[0] + (program == "WUJEGYKE" ? Year : "." + Year.Substring(2, 2)));
                    WriteTable(folder, "szall", "vsz char(5), vsznev char(50), adoszam char(11), euadosz char(17), fokszam char(8), fokszam2 char(8)",
                        new[] { "00001", "ALFA NAGYKERESKEDELMI KFT.", "11111111243", "", "4541", "5211" },
                        new[] { "00002", "BÉTA SZOLGÁLTATÓ BT.", "22222222142", "", "4541", "529" },
                        new[] { "00003", "GAMMA HANDELS GMBH", "", "ATU12345678", "4543", "5211" });
                    WriteTable(folder, "besz", "szamla char(7), vsz char(5), adoszam char(11), szallszam char(30)",
                        new[] { "1", "00001", "11111111243", "ALFA-" + Year + "/0001" },
                        new[] { "2", "00002", "22222222142", "B-" + Year + "-12" });
                    WriteTable(folder, "kulbesz", "szamla char(7), vsz char(5), adoszam char(11), szallszam char(30)",
                        new[] { "1", "00003", "", "RE-" + Year + "-77" });
                    // The next free analytics numbers of besz and kulbesz.
                    WriteTable(folder, "sorszam", "besz numeric(7), kulbesz numeric(7)", new[] { "3", "2" });
                    WriteTable(folder, "nf", "bizszam char(30), nfvsz char(6)",
                        new[] { "ALFA-" + Year + "/0001", "S00001" },
                        new[] { "B-" + Year + "-12", "S00002" });
                    // Outgoing invoices: szamla is the analytics number the invoice export checks.
                    WriteTable(folder, "kisz", "szamla char(7)", new[] { "1" }, new[] { "2" }, new[] { "3" });
                }
            }
        }

        public static void WriteTable(string folder, string table, string columns, params string[][] rows)
        {
            Directory.CreateDirectory(folder);
            File.Delete(Path.Combine(folder, table + ".dbf"));
            var names = columns.Split(',').Select(column => column.Trim().Split(' ')[0]).ToArray();
            using (var conn = new OleDbConnection("Data Source=" + folder))
            {
                conn.Open();
                using (var cmd = new OleDbCommand($"CREATE TABLE {table} ({columns})", conn))
                {
                    cmd.ExecuteNonQuery();
                }
                foreach (var row in rows)
                {
                    using (var cmd = new OleDbCommand($"INSERT INTO {table} ({string.Join(", ", names)}) VALUES ({string.Join(", ", names.Select(n => "?"))})", conn))
                    {
                        foreach (var value in row)
                        {
                            cmd.Parameters.AddWithValue("?", value);
                        }
                        cmd.ExecuteNonQuery();
                    }
                }
            }
        }
    }
}
