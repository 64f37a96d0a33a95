/*
 * Gathers static helpers the converter shares. DBF tables are read through OLE DB: each Read…Dbf
 * method builds SQL and a connection string, and ReadDbf runs them into a DataTable. Another group
 * serializes and deserializes NAV API XML, gunzips response payloads, and XOR-transforms strings.
 * The rest back up folders to zip files, check for or delete the fixed set of export DBF files
 * named in GlobalString, format ids and company names, and show Windows Forms message boxes. No
 * instance state exists; the only shared static is the logger.
 */
using Converter.Core.Models;
using Converter.Core.Schemes;
using System;
using System.Data;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using WelmeZo;

namespace Converter.Core
{
    public class Utilities
    {
        /// <summary>
        /// In the methods below, only DeleteExportFiles writes to this logger.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Left-pads with zeros and keeps the last three characters. "7" becomes "0007", giving
        /// "007"; "1234" becomes "0001234", giving "234", so longer ids lose their leading digits.
        /// Null or whitespace gives an empty string.
        /// </summary>
        public static string FormattingId(string text)
        {
            if (string.IsNullOrWhiteSpace(text)) return string.Empty;
            text = "000" + text;
            return text.Substring(text.Length - 3, 3);
        }

        /// <summary>
        /// The single namespace entry has an empty prefix mapped to the NAV OSA 2.0 API namespace.
        /// This makes it the default namespace, so elements are written without prefixes. The
        /// stream's bytes are decoded as UTF-8 to return the text.
        /// </summary>
        public static string Serialize<T>(T obj)
        {
            using (var memoryStream = new MemoryStream())
            {
                var serializer = new XmlSerializer(typeof(T));
                var qualifiedName = new XmlQualifiedName(string.Empty, "http://schemas.nav.gov.hu/OSA/2.0/api");
                var ns = new XmlSerializerNamespaces(new[] { qualifiedName });

                serializer.Serialize(memoryStream, obj, ns);
                return Encoding.UTF8.GetString(memoryStream.ToArray());
            }
        }

        /// <summary>
        /// XmlSerializer throws InvalidOperationException if the XML does not match T or is
        /// malformed.
        /// </summary>
        public static T Deserialize<T>(string xml)
        {
            using (var strReader = new StringReader(xml))
            {
                var serializer = new XmlSerializer(typeof(T));
                return (T)serializer.Deserialize(strReader);
            }
        }

        /// <summary>
        /// XORs each character with the key character at i modulo the key length, so the key
        /// repeats over long inputs. XOR is its own inverse, so calling this twice returns the
        /// original text. An empty input gives an empty string, and a null input throws
        /// NullReferenceException.
        /// </summary>
        public static string EncryptOrDecrypt(string input)
        {
            var value = "PLACEHOLDER_KEY";
            var output = "";

            for (var i = 0; i < input.Length; i++)
                output += (char)(input[i] ^ value[i % value.Length]);

            return output;
        }

        /// <summary>
        /// Always uses the Visual FoxPro provider, whatever the software type, and selects a fixed
        /// column list from cegek. The onlinpass column is cast in the SQL.
        /// </summary>
        public static DataTable ReadCegekDbf(string path)
        {
            var connectionString = $@"Provider=VFPOLEDB;Data Source={path}";
            var sql = "SELECT vkod, vnev, adoszam, onlinuser, CAST(onlinpass AS W) as onlinpass, xmlkulcs, techkulcs, kisker FROM cegek";
            return ReadDbf(connectionString, sql);
        }

        /// <summary>
        /// This and the following Read…Dbf methods return every column and row of their table. If
        /// the software type is not one GetConnectionString knows, the connection string is empty
        /// and opening the connection fails.
        /// </summary>
        public static DataTable ReadSzallDbf(string path, AccountingSoftwareType softwareType)
        {
            var connectionString = GetConnectionString(path, softwareType);
            var sql = "SELECT * FROM szall";
            return ReadDbf(connectionString, sql);
        }

        public static DataTable ReadBeszDbf(string path, AccountingSoftwareType softwareType)
        {
            var connectionString = GetConnectionString(path, softwareType);
            var sql = "SELECT * FROM besz";
            return ReadDbf(connectionString, sql);
        }

        public static DataTable ReadKulbeszDbf(string path, AccountingSoftwareType softwareType)
        {
            var connectionString = GetConnectionString(path, softwareType);
            var sql = "SELECT * FROM kulbesz";
            return ReadDbf(connectionString, sql);
        }

        public static DataTable ReadSorszamDbf(string path, AccountingSoftwareType softwareType)
        {
            var connectionString = GetConnectionString(path, softwareType);
            var sql = "SELECT * FROM sorszam";
            return ReadDbf(connectionString, sql);
        }

        public static DataTable ReadKiszDbf(string path, AccountingSoftwareType softwareType)
        {
            var connectionString = GetConnectionString(path, softwareType);
            var sql = "SELECT * FROM kisz";
            return ReadDbf(connectionString, sql);
        }

        /// <summary>
        /// Mappa zippelése fájlba
        /// </summary>
        public static void Backup(string sourceDirectoryName, string destinationArchiveFileName)
        {
            // If zipping fails, a partly written archive is deleted so no broken backup is left
            // behind. If that deletion fails, a new exception naming the path is thrown with the
            // delete error inside; otherwise the original error is rethrown. CreateFromDirectory
            // also fails when the destination file already exists.
            try
            {
                System.IO.Compression.ZipFile.CreateFromDirectory(sourceDirectoryName, destinationArchiveFileName);
            }
            catch (Exception ex)
            {
                try
                {
                    if (File.Exists(destinationArchiveFileName))
                    {
                        File.Delete(destinationArchiveFileName);
                    }
                }
                catch (Exception ex2)
                {
                    throw new Exception($"A {destinationArchiveFileName} elérési útvonalon lévő hibás mentést a program nem tudja törölni!", ex2);
                }

                throw ex;
            }
        }

        /// <summary>
        /// For both providers, Data Source is the folder holding the DBF files, and the table name
        /// in the SQL selects the file. UJEGYKE and UJEGYSZ use the Jet dBASE III driver, WUJEGYKE
        /// uses the FoxPro driver, and any other type gets an empty string.
        /// </summary>
        private static string GetConnectionString(string path, AccountingSoftwareType softwareType)
        {
            if (softwareType == AccountingSoftwareType.UJEGYKE || softwareType == AccountingSoftwareType.UJEGYSZ)
            {
                return $"Provider=Microsoft.Jet.OLEDB.4.0;Data Source={path};Extended Properties=dBASE III;";
            }
            else if (softwareType == AccountingSoftwareType.WUJEGYKE)
            {
                return $@"Provider=VFPOLEDB;Data Source={path}";
            }

            return string.Empty;
        }

        /// <summary>
        /// The connection, command and adapter are disposed by the using blocks, so the DBF files
        /// are released before the filled table is returned.
        /// </summary>
        private static DataTable ReadDbf(string connectionString, string sql)
        {
            var dt = new DataTable();
            using (var conn = new System.Data.OleDb.OleDbConnection(connectionString))
            {
                conn.Open();
                using (var comm = new System.Data.OleDb.OleDbCommand(sql, conn))
                using (var adapter = new System.Data.OleDb.OleDbDataAdapter(comm))
                {
                    adapter.Fill(dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// Deletes the nine export files one by one, skipping any that do not exist. On the first
        /// exception the rest are left in place, the error is logged, and false is returned. Files
        /// already deleted stay deleted.
        /// </summary>
        public static bool DeleteExportFiles(string directoryPath)
        {
            try
            {
                var filePath = Path.Combine(directoryPath, GlobalString.FELVEVO_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELKISZ_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELNF_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELNT_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELFOK_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELKULK_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELSZALL_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELBESZ_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                filePath = Path.Combine(directoryPath, GlobalString.FELKULB_DBF_FILE_NAME);
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }

                return true;
            }
            catch (Exception ex)
            {
                log.Error(ex);

                return false;
            }
        }

        /// <summary>
        /// Returns true if at least one of the export files that DeleteExportFiles removes is
        /// present, and false for a folder with none of them.
        /// </summary>
        public static bool ContainsDirectoryExportFiles(string directoryPath)
        {
            if (File.Exists(Path.Combine(directoryPath, GlobalString.FELVEVO_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELKISZ_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELNF_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELKISZ_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELNF_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELNT_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELFOK_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELKULK_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELSZALL_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELBESZ_DBF_FILE_NAME)) ||
                File.Exists(Path.Combine(directoryPath, GlobalString.FELKULB_DBF_FILE_NAME)))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// The warning and information boxes share the "Figyelem!" caption and differ only in their
        /// icon.
        /// </summary>
        public static void ShowWarningMsgBox(string msg) => MessageBox.Show(msg, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Warning);

        public static void ShowErrorMsgBox(string msg) => MessageBox.Show(msg, "Hiba!", MessageBoxButtons.OK, MessageBoxIcon.Error);

        public static void ShowInformationMsgBox(string msg) => MessageBox.Show(msg, "Figyelem!", MessageBoxButtons.OK, MessageBoxIcon.Information);

        /// <summary>
        /// Returns DialogResult.Yes or DialogResult.No, depending on the button the user picks.
        /// </summary>
        public static DialogResult ShowQuestionMsgBox(string text)
        {
            return MessageBox.Show(text, "Figyelem!", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        /// <summary>
        /// OTHER and any value not listed both map to "egyéb".
        /// </summary>
        public static string ConvertPaymentMethodTypeToString(PaymentMethodType paymentMethodType)
        {
            switch (paymentMethodType)
            {
                case PaymentMethodType.TRANSFER:
                    return "banki utalás";
                case PaymentMethodType.CASH:
                    return "készpénz";
                case PaymentMethodType.CARD:
                    return "bankkártya";
                case PaymentMethodType.VOUCHER:
                    return "utalvány";
                case PaymentMethodType.OTHER:
                default:
                    return "egyéb";
            }
        }

        /// <summary>
        /// Left-pads the id with spaces to five characters, then adds "S" when isCustomer is false
        /// and "V" when it is true. For example, "42" for a customer becomes "V   42". Ids of five
        /// or more characters are not padded or cut.
        /// </summary>
        public static string GenerateNfvszField(string id, bool isCustomer)
        {
            if (string.IsNullOrWhiteSpace(id))
            {
                return string.Empty;
            }

            var space = 5 - id.Length;
            while (space-- > 0)
            {
                id = " " + id;
            }

            if (!isCustomer) return "S" + id;
            else return "V" + id;
        }

        /// <summary>
        /// 42 becomes "00042". Numbers with five or more digits, such as 123456, are returned
        /// unchanged.
        /// </summary>
        public static string FillWithZerosFromLeftTo5CharactersLong(int id)
        {
            string numberText = $"{id}";
            var zeroCount = 5 - numberText.Length;

            while (zeroCount-- > 0)
                numberText = "0" + numberText;

            return numberText;
        }

        /// <summary>
        /// Expects gzip-compressed bytes and returns the decompressed content decoded as UTF-8.
        /// Data that is not gzip makes the GZipStream throw.
        /// </summary>
        public static string Unzip(byte[] value)
        {
            using (var inputStream = new MemoryStream(value))
            {
                using (var outputStream = new MemoryStream())
                {
                    using (var gZipStream = new System.IO.Compression.GZipStream(inputStream, System.IO.Compression.CompressionMode.Decompress))
                    {
                        gZipStream.CopyTo(outputStream);
                        return Encoding.UTF8.GetString(outputStream.ToArray());
                    }
                }
            }
        }

        /// <summary>
        /// Checks the legal forms in a fixed order and replaces only the first one found, in every
        /// place it occurs. For example, "ABC KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG" becomes "ABC Kft.".
        /// The match is case-sensitive, so only upper-case forms are shortened, and a null name
        /// throws.
        /// </summary>
        public static string ShortenCompanyName(string companyName)
        {
            if (companyName.Contains("BETÉTI TÁRSASÁG"))
                return companyName.Replace("BETÉTI TÁRSASÁG", "Bt.");

            if (companyName.Contains("KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG"))
                return companyName.Replace("KORLÁTOLT FELELŐSSÉGŰ TÁRSASÁG", "Kft.");

            if (companyName.Contains("KÖZKERESETI TÁRSASÁG"))
                return companyName.Replace("KÖZKERESETI TÁRSASÁG", "Kkt.");

            if (companyName.Contains("ZÁRTKÖRŰEN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG"))
                return companyName.Replace("ZÁRTKÖRŰEN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG", "Zrt.");

            if (companyName.Contains("NYILVÁNOSAN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG"))
                return companyName.Replace("NYILVÁNOSAN MŰKÖDŐ RÉSZVÉNYTÁRSASÁG", "Nyrt");

            return companyName;
        }

        /// <summary>
        /// dBASE character fields come back padded with trailing spaces, so bizszam is trimmed on
        /// the right for exact comparisons. Field&lt;string&gt; returns null for DBNull, and such
        /// rows get an empty string.
        /// </summary>
        public static DataTable ReadNfDbf(string path, AccountingSoftwareType softwerType)
        {
            var connectionString = GetConnectionString(path, softwerType);
            var sql = "SELECT bizszam, nfvsz FROM nf";
            var dt = ReadDbf(connectionString, sql);
            foreach (DataRow row in dt.Rows)
            {
                row["bizszam"] = row.Field<string>("bizszam") != null ? row.Field<string>("bizszam").TrimEnd() : "";
            }
            return dt;
        }
    }
}
