/*
 * Stores Company records in a SQL Server Compact database file and migrates that file's schema
 * step by step. Every method builds its connection string from fileName, opens its own connection
 * and disposes it before returning, so no connection is shared between calls. The read methods map
 * each Companies row onto a Company, and the write methods map it back, passing the password
 * through Utilities.EncryptOrDecrypt together with a '\0'/'Á' character swap.
 * UpdateDatabaseToVersion2, 3 and 4 must run in that order, since 3 and 4 alter the table that 2
 * creates. The record methods read columns that exist only from version 4 on.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlServerCe;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using WelmeZo;

namespace Converter.Core.Models
{
    public class Database
    {
        /// <summary>
        /// Built once, when the class is first used, from the work folder path. It is public and
        /// not readonly, and every method reads it at call time, so reassigning it redirects all
        /// later calls to another database file.
        /// </summary>
        public static string fileName = Common.Util.GetWorkFolderPath() + "\\KonverterDb.sdf";

        /// <summary>
        /// Used only by the migration methods, to log a failure before rolling back.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Looks up one company by primary key and maps the row column by column, resolving each
        /// column by name through GetOrdinal, so the column order in the table does not matter.
        /// </summary>
        public static Company GetCompany(string id)
        {
            string connString = "Data Source = " + fileName;

            string query = "SELECT * FROM Companies WHERE [Id] = @Id";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();

                using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
                {
                    cmd.Parameters.AddWithValue("@Id", id);

                    SqlCeDataReader reader = cmd.ExecuteReader();

                    // Id is the primary key, so at most one row can match; no match yields null
                    // rather than an exception.
                    if (!reader.Read())
                    {
                        return null;
                    }

                    // Integer columns are cast straight to the enums. The stored password has each
                    // 'Á' turned back into '\0' before EncryptOrDecrypt, undoing the substitution
                    // made on write.
                    return new Company
                    {
                        Id = reader.GetString(reader.GetOrdinal("Id")),
                        Name = reader.GetString(reader.GetOrdinal("Name")),
                        TaxNumber = reader.GetString(reader.GetOrdinal("TaxNumber")),
                        AccountingSoftware = (AccountingSoftwareType)reader.GetInt32(reader.GetOrdinal("AccountingSoftware")),
                        Drive = reader.GetString(reader.GetOrdinal("Drive")),
                        IdInAccountingSoftware = reader.GetString(reader.GetOrdinal("IdInAccountingSoftware")),
                        TechnicalCustomerId = reader.GetString(reader.GetOrdinal("TechnicalCustomerId")),
                        ConnectionWithNavOnline = reader.GetBoolean(reader.GetOrdinal("ConnectionWithNavOnline")),
                        LoginNameOnlineInvoice = reader.GetString(reader.GetOrdinal("LoginNameOnlineInvoice")),
                        PasswordOnlineInvoice = Utilities.EncryptOrDecrypt(reader.GetString(reader.GetOrdinal("PasswordOnlineInvoice")).Replace('Á', '\0')),
                        XmlSignatureKeyOnlineInvoice = reader.GetString(reader.GetOrdinal("XmlSignatureKeyOnlineInvoice")),
                        ReplacementKeyOnlineInvoice = reader.GetString(reader.GetOrdinal("ReplacementKeyOnlineInvoice")),
                        DomesticSuppliersInHufGLA = reader.GetString(reader.GetOrdinal("DomesticSuppliersInHufGLA")),
                        DomesticSuppliersInForeignCurrencyGLA = reader.GetString(reader.GetOrdinal("DomesticSuppliersInForeignCurrencyGLA")),
                        DeductibleVatOfDomesticServicesGLA = reader.GetString(reader.GetOrdinal("DeductibleVatOfDomesticServicesGLA")),
                        RoundingDefferenceGLA = reader.GetString(reader.GetOrdinal("RoundingDefferenceGLA")),
                        CashGLA = reader.GetString(reader.GetOrdinal("CashGLA")),
                        VatAccountingMethod = (VatAccountingMethod)reader.GetInt32(reader.GetOrdinal("VatAccountingMethod")),
                        CashInvoiceAccountingMethod = (CashInvoiceAccountingMethod)reader.GetInt32(reader.GetOrdinal("CashInvoiceAccountingMethod"))
                    };
                }
            }
        }

        /// <summary>
        /// Inserts every Company property as a new row under the caller-chosen Id. The values must
        /// fit the column sizes set by the migrations, or ExecuteNonQuery throws.
        /// </summary>
        public static bool AddCompany(Company company)
        {
            string connString = "Data Source = " + fileName;

            string preparedStmt = "INSERT INTO [Companies] " +
                "([Id], [Name], [TaxNumber], [AccountingSoftware], [Drive], [IdInAccountingSoftware], [TechnicalCustomerId], " +
                "[ConnectionWithNavOnline], [LoginNameOnlineInvoice], [PasswordOnlineInvoice], [XmlSignatureKeyOnlineInvoice], [ReplacementKeyOnlineInvoice]," +
                "[DomesticSuppliersInHufGLA], [DomesticSuppliersInForeignCurrencyGLA], [DeductibleVatOfDomesticServicesGLA], [RoundingDefferenceGLA], [CashGLA], [VatAccountingMethod], [CashInvoiceAccountingMethod]) " +
                "VALUES (@Id, @Name, @TaxNumber, @AccountingSoftware, @Drive, @IdInAccountingSoftware, " +
                "@TechnicalCustomerId, @ConnectionWithNavOnline, @LoginNameOnlineInvoice, @PasswordOnlineInvoice, @XmlSignatureKeyOnlineInvoice, @ReplacementKeyOnlineInvoice," +
                "@DomesticSuppliersInHufGLA, @DomesticSuppliersInForeignCurrencyGLA, @DeductibleVatOfDomesticServicesGLA, @RoundingDefferenceGLA, @CashGLA, @VatAccountingMethod, @CashInvoiceAccountingMethod)";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();

                using (SqlCeCommand cmd = new SqlCeCommand(preparedStmt, conn))
                {
                    cmd.Parameters.AddWithValue("@Id", company.Id);
                    cmd.Parameters.AddWithValue("@Name", company.Name);
                    cmd.Parameters.AddWithValue("@TaxNumber", company.TaxNumber);
                    cmd.Parameters.AddWithValue("@AccountingSoftware", company.AccountingSoftware);
                    cmd.Parameters.AddWithValue("@Drive", company.Drive);
                    cmd.Parameters.AddWithValue("@IdInAccountingSoftware", company.IdInAccountingSoftware);
                    cmd.Parameters.AddWithValue("@TechnicalCustomerId", company.TechnicalCustomerId);
                    cmd.Parameters.AddWithValue("@ConnectionWithNavOnline", company.ConnectionWithNavOnline);
                    cmd.Parameters.AddWithValue("@LoginNameOnlineInvoice", company.LoginNameOnlineInvoice);
                    // The EncryptOrDecrypt result has its '\0' characters replaced by 'Á' before
                    // storing, and GetCompany and GetCompanies undo exactly this swap. Changing
                    // either side alone makes stored passwords read back wrong. The column holds
                    // at most 20 characters of this encoded form.
                    cmd.Parameters.AddWithValue("@PasswordOnlineInvoice", Utilities.EncryptOrDecrypt(company.PasswordOnlineInvoice).Replace('\0', 'Á'));
                    cmd.Parameters.AddWithValue("@XmlSignatureKeyOnlineInvoice", company.XmlSignatureKeyOnlineInvoice);
                    cmd.Parameters.AddWithValue("@ReplacementKeyOnlineInvoice", company.ReplacementKeyOnlineInvoice);
                    cmd.Parameters.AddWithValue("@DomesticSuppliersInHufGLA", company.DomesticSuppliersInHufGLA);
                    cmd.Parameters.AddWithValue("@DomesticSuppliersInForeignCurrencyGLA", company.DomesticSuppliersInForeignCurrencyGLA);
                    cmd.Parameters.AddWithValue("@DeductibleVatOfDomesticServicesGLA", company.DeductibleVatOfDomesticServicesGLA);
                    cmd.Parameters.AddWithValue("@RoundingDefferenceGLA", company.RoundingDefferenceGLA);
                    cmd.Parameters.AddWithValue("@CashGLA", company.CashGLA);
                    cmd.Parameters.AddWithValue("@VatAccountingMethod", company.VatAccountingMethod);
                    cmd.Parameters.AddWithValue("@CashInvoiceAccountingMethod", company.CashInvoiceAccountingMethod);
                    // True only when exactly one row was inserted. A duplicate Id violates the
                    // primary key and surfaces as an exception from ExecuteNonQuery, not as false.
                    if ((cmd.ExecuteNonQuery()) == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Removes the row with the given Id and returns true only when exactly one row was
        /// deleted, so an unknown Id gives false.
        /// </summary>
        public static bool DeleteCompany(string id)
        {
            string connString = "Data Source = " + fileName;

            string preparedStmt = "DELETE FROM [Companies] WHERE [Id] = @Id";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();

                using (SqlCeCommand cmd = new SqlCeCommand(preparedStmt, conn))
                {
                    cmd.Parameters.AddWithValue("@Id", id);
                    if ((cmd.ExecuteNonQuery()) == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Loads every Companies row into a DataTable and maps each row to a new Company, in the
        /// order the query returns them; an empty table gives an empty list, not null.
        /// </summary>
        public static List<Company> GetCompanies()
        {
            string connString = "Data Source = " + fileName;

            string query = "SELECT * FROM [Companies]";
            DataTable dataTable = new DataTable();

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();

                using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
                {
                    using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                    {
                        // Fill reads the whole result into memory, so the mapping below works on
                        // the DataTable rather than on an open reader.
                        da.Fill(dataTable);
                    }
                }

                List<Company> companies = new List<Company>();

                foreach (DataRow row in dataTable.Rows)
                {
                    // Field<string> returns null for NULL cells, while Field<int> and Field<bool>
                    // read only columns that the schema declares NOT NULL.
                    Company c = new Company()
                    {
                        Id = row.Field<string>("Id"),
                        Name = row.Field<string>("Name"),
                        TaxNumber = row.Field<string>("TaxNumber"),
                        AccountingSoftware = (AccountingSoftwareType)row.Field<int>("AccountingSoftware"),
                        Drive = row.Field<string>("Drive"),
                        IdInAccountingSoftware = row.Field<string>("IdInAccountingSoftware"),
                        TechnicalCustomerId = row.Field<string>("TechnicalCustomerId"),
                        ConnectionWithNavOnline = row.Field<bool>("ConnectionWithNavOnline"),
                        LoginNameOnlineInvoice = row.Field<string>("LoginNameOnlineInvoice"),
                        PasswordOnlineInvoice = Utilities.EncryptOrDecrypt(row.Field<string>("PasswordOnlineInvoice").Replace('Á', '\0')),
                        XmlSignatureKeyOnlineInvoice = row.Field<string>("XmlSignatureKeyOnlineInvoice"),
                        ReplacementKeyOnlineInvoice = row.Field<string>("ReplacementKeyOnlineInvoice"),
                        DomesticSuppliersInHufGLA = row.Field<string>("DomesticSuppliersInHufGLA"),
                        DomesticSuppliersInForeignCurrencyGLA = row.Field<string>("DomesticSuppliersInForeignCurrencyGLA"),
                        DeductibleVatOfDomesticServicesGLA = row.Field<string>("DeductibleVatOfDomesticServicesGLA"),
                        RoundingDefferenceGLA = row.Field<string>("RoundingDefferenceGLA"),
                        CashGLA = row.Field<string>("CashGLA"),
                        VatAccountingMethod = (VatAccountingMethod)row.Field<int>("VatAccountingMethod"),
                        CashInvoiceAccountingMethod = (CashInvoiceAccountingMethod)row.Field<int>("CashInvoiceAccountingMethod")
                    };

                    companies.Add(c);
                }
                return companies;
            }
        }

        /// <summary>
        /// Overwrites every column except Id for the row whose Id matches company.Id. It returns
        /// false when no such row exists, so it never inserts a missing company.
        /// </summary>
        public static bool UpdateCompany(Company company)
        {
            string connString = "Data Source = " + fileName;
            string preparedStmt = "UPDATE [Companies] " +
                "SET [Name] = @Name, [TaxNumber] = @TaxNumber, [AccountingSoftware] = @AccountingSoftware, [Drive] = @Drive, [IdInAccountingSoftware] = @IdInAccountingSoftware, " +
                "[TechnicalCustomerId] = @TechnicalCustomerId, [ConnectionWithNavOnline] = @ConnectionWithNavOnline," +
                "[LoginNameOnlineInvoice] = @LoginNameOnlineInvoice, [PasswordOnlineInvoice] = @PasswordOnlineInvoice, [XmlSignatureKeyOnlineInvoice] = @XmlSignatureKeyOnlineInvoice, [ReplacementKeyOnlineInvoice] = @ReplacementKeyOnlineInvoice, " +
                "[DomesticSuppliersInHufGLA] = @DomesticSuppliersInHufGLA, [DomesticSuppliersInForeignCurrencyGLA] = @DomesticSuppliersInForeignCurrencyGLA, [DeductibleVatOfDomesticServicesGLA] = @DeductibleVatOfDomesticServicesGLA, [RoundingDefferenceGLA] = @RoundingDefferenceGLA, [CashGLA] = @CashGLA, " +
                "[VatAccountingMethod] = @VatAccountingMethod, [CashInvoiceAccountingMethod] = @CashInvoiceAccountingMethod " +
                "WHERE [Id] = @Id";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();

                using (SqlCeCommand cmd = new SqlCeCommand(preparedStmt, conn))
                {
                    cmd.Parameters.AddWithValue("@Name", company.Name);
                    cmd.Parameters.AddWithValue("@TaxNumber", company.TaxNumber);
                    cmd.Parameters.AddWithValue("@AccountingSoftware", company.AccountingSoftware);
                    cmd.Parameters.AddWithValue("@Drive", company.Drive);
                    cmd.Parameters.AddWithValue("@IdInAccountingSoftware", company.IdInAccountingSoftware);
                    cmd.Parameters.AddWithValue("@TechnicalCustomerId", company.TechnicalCustomerId);
                    cmd.Parameters.AddWithValue("@ConnectionWithNavOnline", company.ConnectionWithNavOnline);
                    cmd.Parameters.AddWithValue("@LoginNameOnlineInvoice", company.LoginNameOnlineInvoice);
                    cmd.Parameters.AddWithValue("@PasswordOnlineInvoice", Utilities.EncryptOrDecrypt(company.PasswordOnlineInvoice).Replace('\0', 'Á'));
                    cmd.Parameters.AddWithValue("@XmlSignatureKeyOnlineInvoice", company.XmlSignatureKeyOnlineInvoice);
                    cmd.Parameters.AddWithValue("@ReplacementKeyOnlineInvoice", company.ReplacementKeyOnlineInvoice);
                    cmd.Parameters.AddWithValue("@DomesticSuppliersInHufGLA", company.DomesticSuppliersInHufGLA);
                    cmd.Parameters.AddWithValue("@DomesticSuppliersInForeignCurrencyGLA", company.DomesticSuppliersInForeignCurrencyGLA);
                    cmd.Parameters.AddWithValue("@DeductibleVatOfDomesticServicesGLA", company.DeductibleVatOfDomesticServicesGLA);
                    cmd.Parameters.AddWithValue("@RoundingDefferenceGLA", company.RoundingDefferenceGLA);
                    cmd.Parameters.AddWithValue("@CashGLA", company.CashGLA);
                    // Parameters bind by name, so @Id can be added anywhere in the list; it
                    // appears only in the WHERE clause, so a company's Id cannot be changed here.
                    cmd.Parameters.AddWithValue("@Id", company.Id);
                    // The two method enums are passed as int to match their INT columns.
                    cmd.Parameters.AddWithValue("@VatAccountingMethod", (int)company.VatAccountingMethod);
                    cmd.Parameters.AddWithValue("@CashInvoiceAccountingMethod", (int)company.CashInvoiceAccountingMethod);
                    if ((cmd.ExecuteNonQuery()) == 1)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Creates the Companies table and records schema version 2 in Verzio, both in one
        /// transaction. It must run before versions 3 and 4, which alter this table.
        /// </summary>
        public static void UpdateDatabaseToVersion2()
        {
            string connString = "Data Source = " + fileName;

            // The column sizes bound what the record methods can store: Id, Drive and
            // IdInAccountingSoftware take at most 3 characters, TaxNumber 11 and Name 70, and
            // longer values make an INSERT or UPDATE fail. Id through IdInAccountingSoftware and
            // ConnectionWithNavOnline are NOT NULL; the other columns accept NULL.
            string createTable = "CREATE TABLE[Companies]" +
                "([Id] NVARCHAR(3) NOT NULL PRIMARY KEY, [Name] NVARCHAR(70) NOT NULL, [TaxNumber] NVARCHAR(11) NOT NULL, [AccountingSoftware] INT NOT NULL, [Drive] NVARCHAR(3) NOT NULL, [IdInAccountingSoftware] NVARCHAR(3) NOT NULL, [TechnicalCustomerId] NVARCHAR(5)," +
                "[ConnectionWithNavOnline] BIT NOT NULL, [LoginNameOnlineInvoice] NVARCHAR(20), [PasswordOnlineInvoice] NVARCHAR(20), [XmlSignatureKeyOnlineInvoice] NVARCHAR(32), [ReplacementKeyOnlineInvoice] NVARCHAR(16))";

            string updateVersion = "UPDATE Verzio SET Verzio = 2";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();
                using (SqlCeTransaction transaction = conn.BeginTransaction())
                {
                    using (SqlCeCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;

                        // Both statements share one transaction. If either fails, the table
                        // creation is rolled back and Verzio keeps its old value; the exception is
                        // then logged and rethrown to the caller.
                        try
                        {
                            cmd.CommandText = createTable;
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = updateVersion;
                            cmd.ExecuteNonQuery();

                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                            transaction.Rollback();
                            throw e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the five GLA columns that the record methods read and write, and sets Verzio to 3,
        /// in one transaction.
        /// </summary>
        public static void UpdateDatabaseToVersion3()
        {
            string connString = "Data Source = " + fileName;

            // Each column is NOT NULL with a DEFAULT, so rows that already exist get the listed
            // default codes instead of making the ALTER fail.
            string updateTable = @"ALTER TABLE Companies ADD
                    [DomesticSuppliersInHufGLA] NVARCHAR(8) NOT NULL DEFAULT '4541',
                    [DomesticSuppliersInForeignCurrencyGLA] NVARCHAR(8) NOT NULL DEFAULT '4543',
                    [DeductibleVatOfDomesticServicesGLA] NVARCHAR(8) NOT NULL DEFAULT '46611',
                    [RoundingDefferenceGLA] NVARCHAR(8) NOT NULL DEFAULT '8699',
                    [CashGLA] NVARCHAR(8) NOT NULL DEFAULT '3811'";

            string updateVersion = "UPDATE Verzio SET Verzio = 3";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();
                using (SqlCeTransaction transaction = conn.BeginTransaction())
                {
                    using (SqlCeCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;

                        // As in version 2, a failure rolls back both statements together and is
                        // rethrown after logging.
                        try
                        {
                            cmd.CommandText = updateTable;
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = updateVersion;
                            cmd.ExecuteNonQuery();

                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                            transaction.Rollback();
                            throw e;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the two accounting-method columns and sets Verzio to 4 in one transaction. After
        /// this step the schema holds every column that the record methods use.
        /// </summary>
        public static void UpdateDatabaseToVersion4()
        {
            string connString = "Data Source = " + fileName;

            // Rows that already exist get 0 in both columns, which reads back as the enum value 0
            // for VatAccountingMethod and CashInvoiceAccountingMethod.
            string updateTable = @"ALTER TABLE Companies ADD
                    [VatAccountingMethod] INT NOT NULL DEFAULT '0',
                    [CashInvoiceAccountingMethod] INT NOT NULL DEFAULT '0'";

            string updateVersion = "UPDATE Verzio SET Verzio = 4";

            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();
                using (SqlCeTransaction transaction = conn.BeginTransaction())
                {
                    using (SqlCeCommand cmd = conn.CreateCommand())
                    {
                        cmd.Transaction = transaction;

                        // A failure rolls back the ALTER together with the version update, then is
                        // logged and rethrown.
                        try
                        {
                            cmd.CommandText = updateTable;
                            cmd.ExecuteNonQuery();

                            cmd.CommandText = updateVersion;
                            cmd.ExecuteNonQuery();

                            transaction.Commit();
                        }
                        catch (Exception e)
                        {
                            log.Error(e);
                            transaction.Rollback();
                            throw e;
                        }
                    }
                }
            }
        }
    }
}
