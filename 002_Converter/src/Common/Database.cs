using System;
using System.Data;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Converter.Invoice;

namespace Converter.Common
{
    /// <summary>
    /// Schema version, global settings and accounting constants, kept in the companies' database
    /// file (Core.Models.Database.fileName).
    /// </summary>
    public static class Database
    {
        /// <summary>
        /// A new database starts at version 1; ConverterForm's upgrade steps take it on from there.
        /// </summary>
        private static readonly string[] version1Schema =
        {
            "CREATE TABLE [Verzio] ([Verzio] INT NOT NULL)",
            "INSERT INTO [Verzio] ([Verzio]) VALUES (1)",
            "CREATE TABLE [Settings] ([AccountingSoftware] INT NOT NULL, [Drive] NVARCHAR(3) NOT NULL, [IsCheckUpdate] BIT NOT NULL)",
            @"INSERT INTO [Settings] ([AccountingSoftware], [Drive], [IsCheckUpdate]) VALUES (0, 'C:\', 1)",
            "CREATE TABLE [Accounting_Constant] (" +
                "[NetRevenueFromEuSalesCollector] NVARCHAR(8), [NetRevenueFromEuServiceDeliveryCollector] NVARCHAR(8), " +
                "[NetRevenueFromExportSalesCollector] NVARCHAR(8), [NetRevenueFromExportServiceDeliveryCollector] NVARCHAR(8), " +
                "[NetRevenueFromDomesticSales27PctCollector] NVARCHAR(8), [NetRevenueFromDomesticSales18PctCollector] NVARCHAR(8), " +
                "[NetRevenueFromDomesticSales5PctCollector] NVARCHAR(8), [NetRevenueFromDomesticSales0PctCollector] NVARCHAR(8), " +
                "[CustomerJournal] NVARCHAR(8), [CustomerLedgerAccount] NVARCHAR(8), [CashOnHandJournal] NVARCHAR(8), [CashOnHandLedgerAccount] NVARCHAR(8), " +
                "[Revenue27LedgerAccount] NVARCHAR(8), [Revenue18LedgerAccount] NVARCHAR(8), [Revenue5LedgerAccount] NVARCHAR(8), " +
                "[Revenue0LedgerAccount] NVARCHAR(8), [Vat27LedgerAccount] NVARCHAR(8), [Vat18LedgerAccount] NVARCHAR(8), [Vat5LedgerAccount] NVARCHAR(8), " +
                "[Gyujto27] NVARCHAR(8), [Gyujto18] NVARCHAR(8), [Gyujto5] NVARCHAR(8), [Gyujto0] NVARCHAR(8), [VatLedgerAccount] NVARCHAR(8), " +
                "[BillsForCollectionRevenueLedgerAccount] NVARCHAR(8), [TransferRevenueLedgerAccount] NVARCHAR(8), [ChequeRevenueLedgerAccount] NVARCHAR(8), " +
                "[CashRevenueLedgerAccount] NVARCHAR(8), [CashOfDeliveryRevenueLedgerAccount] NVARCHAR(8), [CreditCardRevenueLedgerAccount] NVARCHAR(8), " +
                "[CompensationRevenueLedgerAccount] NVARCHAR(8), [OtherRevenueLedgerAccount] NVARCHAR(8), [BankCardRevenueLedgerAccount] NVARCHAR(8), " +
                "[DeferredCashPayRevenueLedgerAccount] NVARCHAR(8), [PaypalRevenueLedgerAccount] NVARCHAR(8), [SzepCardRevenueLedgerAccount] NVARCHAR(8), " +
                "[VoucherRevenueLedgerAccount] NVARCHAR(8), [PositiveRoundingLedgerAccount] NVARCHAR(8), [NegativeRoundingLedgerAccount] NVARCHAR(8), " +
                "[AdvanceLedgerAccount] NVARCHAR(8), [BarionRevenueLedgerAccount] NVARCHAR(8), [BarterRevenueLedgerAccount] NVARCHAR(8), " +
                "[Advance27LedgerAccount] NVARCHAR(8), [Advance18LedgerAccount] NVARCHAR(8), [Advance5LedgerAccount] NVARCHAR(8), " +
                "[Advance0LedgerAccount] NVARCHAR(8), [ForeignCustomerJournal] NVARCHAR(8), [DomesticReceivablesInForeignCurrencyLa] NVARCHAR(8), " +
                "[ForeignReceivablesHufLa] NVARCHAR(8), [ForeignReceivablesInForeignCurrencyLa] NVARCHAR(8), [NetRevenueFromDomesticSales27pctLa] NVARCHAR(8), " +
                "[NetRevenueFromDomesticSales18pctLa] NVARCHAR(8), [NetRevenueFromDomesticSales5pctLa] NVARCHAR(8), " +
                "[NetRevenueFromDomesticSales0pctLa] NVARCHAR(8), [PayableVatLa] NVARCHAR(8), [NetRevenueFromEuSalesLa] NVARCHAR(8), " +
                "[NetRevenueFromEuServiceDeliveryLa] NVARCHAR(8), [NetRevenueFromExportSalesLa] NVARCHAR(8), " +
                "[NetRevenueFromExportServiceDelvieryLa] NVARCHAR(8), [AdvancesReceivedFromDomesticSales27pctLa] NVARCHAR(8), " +
                "[AdvancesReceivedFromDomesticSales18pctLa] NVARCHAR(8), [AdvancesReceivedFromDomesticSales5pctLa] NVARCHAR(8), " +
                "[AdvancesReceivedFromDomesticSales0pctLa] NVARCHAR(8), [AdvancesReceivedFromEuSalesLa] NVARCHAR(8), " +
                "[AdvancesReceivedFromEuServiceDeliveryLa] NVARCHAR(8), [AdvancesReceivedFromExportSalesLa] NVARCHAR(8), " +
                "[AdvancesReceivedFromExportServiceDeliveryLa] NVARCHAR(8))",
            "INSERT INTO [Accounting_Constant] ([CustomerLedgerAccount], [CashOnHandLedgerAccount], [VatLedgerAccount], [PositiveRoundingLedgerAccount], " +
                "[NegativeRoundingLedgerAccount], [ForeignCustomerJournal], [DomesticReceivablesInForeignCurrencyLa], [ForeignReceivablesHufLa], " +
                "[ForeignReceivablesInForeignCurrencyLa], [PayableVatLa]) VALUES ('311', '3811', '467', '9699', '8699', 'D', '312', '315', '316', '467')"
        };

        private static string ConnectionString => "Data Source = " + Core.Models.Database.fileName;

        /// <summary>
        /// Creates the database from the version-1 schema when its file is missing.
        /// </summary>
        public static int GetDatabaseVersionNumber()
        {
            if (!File.Exists(Core.Models.Database.fileName.Replace('\\', Path.DirectorySeparatorChar)))
            {
                CreateDatabase();
            }

            return (int)Fill("SELECT [Verzio] FROM [Verzio]", ConnectionString).Rows[0][0];
        }

        private static void CreateDatabase()
        {
            using (SqlCeEngine engine = new SqlCeEngine(ConnectionString))
            {
                engine.CreateDatabase();
            }

            using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
            {
                conn.Open();
                using (SqlCeTransaction transaction = conn.BeginTransaction())
                using (SqlCeCommand cmd = conn.CreateCommand())
                {
                    cmd.Transaction = transaction;
                    foreach (string statement in version1Schema)
                    {
                        cmd.CommandText = statement;
                        cmd.ExecuteNonQuery();
                    }
                    transaction.Commit();
                }
            }
        }

        public static DataTable GetSettings()
        {
            return Fill("SELECT * FROM [Settings]", ConnectionString);
        }

        public static void SaveSettings(GlobalSettings settings)
        {
            ExecuteNonQuery("UPDATE [Settings] SET [AccountingSoftware] = @AccountingSoftware, [Drive] = @Drive, [IsCheckUpdate] = @IsCheckUpdate", cmd =>
            {
                cmd.Parameters.AddWithValue("@AccountingSoftware", (int)settings.AccountingSoftwareType);
                cmd.Parameters.AddWithValue("@Drive", settings.Drive);
                cmd.Parameters.AddWithValue("@IsCheckUpdate", settings.IsCheckUpdate);
            });
        }

        /// <summary>
        /// Reads the one-row accounting-constants table of this year's database, or of the given
        /// database file (e.g. the previous year's).
        /// </summary>
        public static DataTable GetAccountingConstants(string databaseFileName = null)
        {
            return Fill("SELECT * FROM [Accounting_Constant]", databaseFileName == null ? ConnectionString : "Data Source = " + databaseFileName);
        }

        public static void UpdateAccountingConstants(AccountingConstants accountingConstants)
        {
            // The loader decides which column feeds which property: given each column's own name as
            // its value, it hands that pairing back.
            DataTable columnNames = GetAccountingConstants();
            foreach (DataColumn column in columnNames.Columns)
            {
                columnNames.Rows[0][column] = column.ColumnName;
            }
            AccountingConstants columnOfProperty = new AccountingConstants();
            columnOfProperty.SetAccountingConstantsFromDatabase(columnNames);

            var columns = typeof(AccountingConstants).GetProperties()
                .Select(p => (name: (string)p.GetValue(columnOfProperty), value: p.GetValue(accountingConstants)))
                .Where(c => c.name != null).ToList();
            ExecuteNonQuery("UPDATE [Accounting_Constant] SET " + string.Join(", ", columns.Select(c => $"[{c.name}] = @{c.name}")),
                cmd => columns.ForEach(c => cmd.Parameters.AddWithValue("@" + c.name, c.value ?? DBNull.Value)));
        }

        private static DataTable Fill(string query, string connString)
        {
            DataTable dataTable = new DataTable();
            using (SqlCeConnection conn = new SqlCeConnection(connString))
            {
                conn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand(query, conn))
                using (SqlCeDataAdapter da = new SqlCeDataAdapter(cmd))
                {
                    da.Fill(dataTable);
                }
            }
            return dataTable;
        }

        private static void ExecuteNonQuery(string preparedStmt, Action<SqlCeCommand> addParameters)
        {
            using (SqlCeConnection conn = new SqlCeConnection(ConnectionString))
            {
                conn.Open();
                using (SqlCeCommand cmd = new SqlCeCommand(preparedStmt, conn))
                {
                    addParameters(cmd);
                    cmd.ExecuteNonQuery();
                }
            }
        }
    }
}
