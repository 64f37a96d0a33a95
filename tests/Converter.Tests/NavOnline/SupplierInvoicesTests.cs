/*
 * Tests the online invoice client and InvoiceBuilder against a StandInServer on PORT. After a
 * token exchange, the client reads invoice digests and invoice data for a date window. Build turns
 * the November 2026 invoices into Invoice objects for a company on a freshly written sample drive,
 * and the tests check supplier matching, skip ticks, VAT analytics and postings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Converter.Core.Models;
using Converter.Core.Schemes;
using Converter.NavOnlineInvoicingSystem;
using StandIns;
using WelmeZo;
using Xunit;

namespace Converter.Tests.NavOnline
{
    /// <summary>
    /// Against the NAV stand-in (its sample invoices, issued in 2026-11 to the sample drive's company 001).
    /// </summary>
    public class SupplierInvoicesTests : IDisposable
    {
        // The port of NavOnlineBaseUrl in this project's App.config.
        private const int PORT = 8472;
        private readonly string drive = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly StandInServer server = new StandInServer(PORT, Program.versionNumber);

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(drive, true);
        }

        /// <summary>
        /// The tax number is the first eight digits of the company's 12345678243; only the password
        /// varies between tests.
        /// </summary>
        private static NavOnlineInvoicingSystemClient Client(string password) => new NavOnlineInvoicingSystemClient(
            new NavOnlineInvoicingSystemRequestFactory("12345678", "mintatechfh01", password, "a12231e98423790fa70c83313aaf2de8"));

        /// <summary>
        /// Each call rewrites the sample drive. CashGLA 3811 is the account the cash-only test
        /// finds on the first posting line.
        /// </summary>
        private List<NavOnlineInvoicingSystem.Invoice> Build(CashInvoiceAccountingMethod cashInvoiceAccountingMethod = CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING)
        {
            SampleDrive.Write(drive);
            var company = new Company
            {
                TaxNumber = "12345678243", AccountingSoftware = AccountingSoftwareType.UJEGYKE, Drive = drive, IdInAccountingSoftware = "001",
                LoginNameOnlineInvoice = "mintatechfh01", PasswordOnlineInvoice = "Jelszó-001", XmlSignatureKeyOnlineInvoice = "a12231e98423790fa70c83313aaf2de8",
                DomesticSuppliersInHufGLA = "4541", DomesticSuppliersInForeignCurrencyGLA = "4543", DeductibleVatOfDomesticServicesGLA = "46611",
                RoundingDefferenceGLA = "8699", CashGLA = "3811", CashInvoiceAccountingMethod = cashInvoiceAccountingMethod
            };
            return InvoiceBuilder.QueryInvoices(company, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
        }

        [Fact]
        public void InboundInvoicesOfPeriodAreReadPageByPage()
        {
            var client = Client("Jelszó-001");
            // The token exchange comes first, and the queries that follow run on the same client.
            client.TokenExchange();
            var digests = client.QueryInvoiceDigests(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));

            Assert.Equal(new[] { "ALFA-2026/0001", "B-2026-31", "D-2026/118", "OM-2026-7" }, digests.Select(d => d.invoiceNumber));
            // A window of 4 to 10 November keeps only B-2026-31 of the four invoices.
            Assert.Equal(new[] { "B-2026-31" }, client.QueryInvoiceDigests(new DateTime(2026, 11, 4), new DateTime(2026, 11, 10)).Select(d => d.invoiceNumber));
            // digests[2] is D-2026/118, whose invoice data reports EUR.
            Assert.Equal("EUR", ((InvoiceType)client.QueryInvoiceData(digests[2]).invoiceMain.Items[0]).invoiceHead.invoiceDetail.currencyCode);
        }

        [Fact]
        public void WrongPasswordBringsServiceError()
        {
            var exception = Assert.Throws<WebException>(() => Client("rossz").TokenExchange());

            // The service's error text is carried in the exception's message.
            Assert.Contains("Helytelen authentikációs adatok", exception.Message);
        }

        [Fact]
        public void SuppliersAreMatchedByTaxNumberAndBookedInvoiceIsSkipped()
        {
            var invoices = Build();

            // Suppliers are found by tax number in the sample drive, which gives their codes and
            // names. ALFA's invoice is marked skipped and the others are not.
            Assert.Equal(new[] { "00001 ALFA NAGYKERESKEDELMI KFT. True", "00002 BÉTA SZOLGÁLTATÓ BT. False", "00004 DELTA GÉPALKATRÉSZ Kft. False", "00005 OMEGA ÉPÍTŐ Kft. False" },
                invoices.Select(i => $"{i.Supplier.Id} {i.PartnerNameInAccoutingSoftware} {i.Skipped}"));
            Assert.Equal(new DateTime(2026, 11, 9), invoices[1].VatLiabilityDate);
        }

        /// <summary>
        /// BÉTA splits into 100000 at 27 and 20000 at 05, giving two T lines each and a 148000
        /// credit to 4541. DELTA's analytics stay in EUR, 1250 + 337.5, while its postings are in
        /// HUF, 490625 + 132469 = 623094 on 4543. OMEGA's FA item has no VAT and collectors 66 and
        /// 29, and its T line has no account.
        /// </summary>
        [Theory]
        [InlineData(1, "27 100000 27000 / 05 20000 1000 /", "K4541 148000 T529 100000 T46611 27000 T529 20000 T46611 1000")]
        [InlineData(2, "27 1250 337.5 /", "K4543 623094 T 490625 T46611 132469")]
        [InlineData(3, "FA 500000 0 66/29", "K4541 500000 T 500000")]
        public void AnalyticsAndAccountAssignmentBalance(int index, string analytics, string accountAssignment)
        {
            var invoice = Build()[index];

            // Invariant formatting keeps the decimal point in 337.5.
            Assert.Equal(analytics, string.Join(" ", invoice.Analytics.AnalyticsItems.Select(i =>
                FormattableString.Invariant($"{i.VatKey} {i.NetAmount} {i.VatAmount} {i.DeductibleVatCollector}/{i.PayableVatCollector}"))));
            Assert.Equal(accountAssignment, string.Join(" ", invoice.AccountAssigment.GeneralLedgerTransactionLines.Select(l =>
                FormattableString.Invariant($"{l.TK}{l.GeneralLedgerAccount} {l.Amount}"))));
            // The analytics gross must match the invoice's gross, and the postings must balance to
            // 0.
            Assert.Equal(invoice.GrossAmountHuf, invoice.Analytics.GrossAmountHuf);
            Assert.Equal(0m, invoice.AccountAssigment.Balance);
        }

        [Fact]
        public void CashInvoiceBookedOnlyInCashJournalGetsNoAnalytics()
        {
            var invoice = Build(CashInvoiceAccountingMethod.ONLY_CASH_JOURNAL_ACCOUNTING)[0];

            Assert.Empty(invoice.Analytics.AnalyticsItems);
            Assert.Equal(0m, invoice.AccountAssigment.Balance);
            // With cash-only booking, the first posting line uses the company's CashGLA.
            Assert.Equal("3811", invoice.AccountAssigment.GeneralLedgerTransactionLines[0].GeneralLedgerAccount);
        }
    }
}
