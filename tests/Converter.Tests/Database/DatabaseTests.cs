/*
 * Tests the database upgrades, the global settings and the accounting constants against a new SQL
 * Server Compact file for each test. The file name is set in the static Database.fileName before
 * anything opens it, and Dispose deletes the file. GetDatabaseVersionNumber on a file that does
 * not exist yet leaves it at version 1, so each test calls it first. The upgrade test then inserts
 * a company at the version-2 schema and checks what the later versions add to it.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Converter.Common;
using Converter.Core.Models;
using Converter.Invoice;
using WelmeZo;
using Xunit;

namespace Converter.Tests.Storage
{
    public class DatabaseTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");

        public DatabaseTests()
        {
            Core.Models.Database.fileName = fileName;
        }

        public void Dispose() => File.Delete(fileName);

        [Fact]
        public void NewDatabaseStartsAtVersion1AndUpgradesTo4KeepingCompanies()
        {
            Assert.Equal(1, Common.Database.GetDatabaseVersionNumber());
            Core.Models.Database.UpdateDatabaseToVersion2();
            using (var conn = new SqlCeConnection("Data Source = " + fileName))
            {
                conn.Open();
                // A positional insert of the twelve version-2 columns; it runs between the
                // upgrades to 2 and 3 so that the later migrations meet an existing row.
                new SqlCeCommand("INSERT INTO [Companies] VALUES ('001', 'Teszt Kft.', '12345678213', 1, 'D:\\', '001', '00001', 1, 'login', 'x', 'key', 'replace')", conn).ExecuteNonQuery();
            }
            Core.Models.Database.UpdateDatabaseToVersion3();
            Core.Models.Database.UpdateDatabaseToVersion4();

            Assert.Equal(4, Common.Database.GetDatabaseVersionNumber());
            Company company = Core.Models.Database.GetCompanies().Single();
            // The row survives both upgrades, and the columns added later read back with the
            // values asserted here.
            Assert.Equal(AccountingSoftwareType.WUJEGYKE, company.AccountingSoftware);
            Assert.True(company.ConnectionWithNavOnline);
            Assert.Equal("4541", company.DomesticSuppliersInHufGLA);
            Assert.Equal("3811", Core.Models.Database.GetCompany("001").CashGLA);
            Assert.Equal(VatAccountingMethod.NORMAL, company.VatAccountingMethod);
            Assert.Equal(CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING, company.CashInvoiceAccountingMethod);
        }

        [Fact]
        public void SavedSettingsAreReadBack()
        {
            // Creates the database before the default settings are read.
            Common.Database.GetDatabaseVersionNumber();
            var settings = new GlobalSettings();
            settings.UpdateSettings(Common.Database.GetSettings());
            // These are the defaults of a fresh database.
            Assert.Equal(AccountingSoftwareType.UJEGYKE, settings.AccountingSoftwareType);
            Assert.True(settings.IsCheckUpdate);

            Common.Database.SaveSettings(new GlobalSettings { AccountingSoftwareType = AccountingSoftwareType.UJEGYSZ, Drive = "E:\\", IsCheckUpdate = false });
            settings.UpdateSettings(Common.Database.GetSettings());

            Assert.Equal(AccountingSoftwareType.UJEGYSZ, settings.AccountingSoftwareType);
            Assert.Equal("E:\\", settings.Drive);
            Assert.False(settings.IsCheckUpdate);
        }

        [Fact]
        public void AccountingConstantsAreWrittenBackToTheirColumns()
        {
            Common.Database.GetDatabaseVersionNumber();
            var saved = new AccountingConstants();
            saved.SetAccountingConstantsFromDatabase(Common.Database.GetAccountingConstants());
            Assert.Equal("3811", saved.CashOnHandLA);
            var properties = typeof(AccountingConstants).GetProperties();
            // Gives each property a distinct value, T0, T1 and so on, so two properties mapped to
            // the same column or to swapped columns fail the comparison below.
            for (int i = 0; i < properties.Length; i++)
            {
                properties[i].SetValue(saved, "T" + i);
            }

            Common.Database.UpdateAccountingConstants(saved);
            var read = new AccountingConstants();
            read.SetAccountingConstantsFromDatabase(Common.Database.GetAccountingConstants());

            Assert.All(properties, p => Assert.Equal(p.GetValue(saved), p.GetValue(read)));
        }
    }
}
