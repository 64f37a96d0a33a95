/*
 * Tests the company store in Database against a new SQL Server Compact file for each test. The
 * constructor points the static file name at that file, creates it through
 * GetDatabaseVersionNumber and then runs the upgrades to versions 2, 3 and 4 in that order, so
 * each test starts from the current schema with no companies. Dispose deletes the file. Companies
 * are compared property by property after adding, updating and deleting, and one test reads the
 * raw column to see that the stored password differs from the plain one.
 */
using System;
using System.Data.SqlServerCe;
using System.IO;
using System.Linq;
using Converter.Core.Models;
using WelmeZo;
using Xunit;

namespace Converter.Tests.Companies
{
    public class CompanyDatabaseTests : IDisposable
    {
        private readonly string fileName = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".sdf");

        public CompanyDatabaseTests()
        {
            // Static state: it must be set before any other Database call so they all use this
            // test's file.
            Database.fileName = fileName;
            Common.Database.GetDatabaseVersionNumber();
            Database.UpdateDatabaseToVersion2();
            Database.UpdateDatabaseToVersion3();
            Database.UpdateDatabaseToVersion4();
        }

        public void Dispose() => File.Delete(fileName);

        // The password's first letters equal the key's, so its encrypted form holds NUL characters.
        private static Company NewCompany(string id) => new Company
        {
            Id = id, Name = "Minta Kft.", TaxNumber = "12345678243", AccountingSoftware = AccountingSoftwareType.WUJEGYKE, Drive = "D:\\",
            IdInAccountingSoftware = "001", TechnicalCustomerId = "00010", ConnectionWithNavOnline = true, LoginNameOnlineInvoice = "techfh",
            PasswordOnlineInvoice = "PLAce-001", XmlSignatureKeyOnlineInvoice = "a1b2", ReplacementKeyOnlineInvoice = "c3d4",
            DomesticSuppliersInHufGLA = "4541", DomesticSuppliersInForeignCurrencyGLA = "4543", DeductibleVatOfDomesticServicesGLA = "46611",
            RoundingDefferenceGLA = "8699", CashGLA = "3811", VatAccountingMethod = VatAccountingMethod.CASH_ACCOUNTING,
            CashInvoiceAccountingMethod = CashInvoiceAccountingMethod.ANALYTICS_AND_ACCOUNTING
        };

        private static void AssertSame(Company expected, Company actual)
        {
            // Compares every settable property, so a column that is not saved or not read back
            // fails here; properties without a setter are skipped.
            Assert.All(typeof(Company).GetProperties().Where(p => p.CanWrite), p => Assert.Equal(p.GetValue(expected), p.GetValue(actual)));
        }

        [Fact]
        public void AddedCompanyIsReadBackWithItsPasswordStoredEncrypted()
        {
            var company = NewCompany("001");

            Assert.True(Database.AddCompany(company));

            AssertSame(company, Database.GetCompany("001"));
            AssertSame(company, Database.GetCompanies().Single());
            using (var conn = new SqlCeConnection("Data Source = " + fileName))
            {
                conn.Open();
                // The plain text must not appear in the column, although GetCompany above returned
                // it unchanged.
                var reader = new SqlCeCommand("SELECT [PasswordOnlineInvoice] FROM [Companies]", conn).ExecuteReader();
                reader.Read();
                Assert.NotEqual(company.PasswordOnlineInvoice, reader.GetString(0));
            }
        }

        [Fact]
        public void UpdateChangesTheCompanyWithTheSameIdOnly()
        {
            Database.AddCompany(NewCompany("001"));
            var company = NewCompany("001");
            company.Name = "Példa Bt.";
            company.PasswordOnlineInvoice = "új jelszó";
            company.VatAccountingMethod = VatAccountingMethod.VAT_EXEMPTION;

            Assert.True(Database.UpdateCompany(company));
            // No company has id 002, so the update reports false and adds nothing.
            Assert.False(Database.UpdateCompany(NewCompany("002")));

            AssertSame(company, Database.GetCompanies().Single());
        }

        [Fact]
        public void DeletedCompanyIsGone()
        {
            Database.AddCompany(NewCompany("001"));
            Database.AddCompany(NewCompany("002"));

            Assert.True(Database.DeleteCompany("001"));
            // The second delete finds no row and returns false.
            Assert.False(Database.DeleteCompany("001"));

            // A missing id gives null, not an exception.
            Assert.Null(Database.GetCompany("001"));
            Assert.Equal("002", Database.GetCompanies().Single().Id);
        }
    }
}
