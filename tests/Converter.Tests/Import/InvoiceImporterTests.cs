/*
 * Tests each invoice importer on sample files kept beside this source file. An importer is built
 * with a file, a period and the free-mode flag; ReadImportFile parses the file, and Import then
 * returns a DataTable whose columns are named in GlobalStrings. The tests check invoice numbers,
 * totals, per-rate values, payment methods and row order. They also check that the period keeps
 * invoices dated on its bounds, that free mode keeps fifty invoices and that a file in another
 * format is refused when it is read.
 */
using Converter.Invoice.Controller;
using Converter.Invoice.Importers;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Xunit;
using static Converter.Common.GlobalStrings;

namespace Converter.Tests.Import
{
    public class InvoiceImporterTests
    {
        private static readonly DateTime yearStart = new DateTime(2026, 1, 1);
        private static readonly DateTime yearEnd = new DateTime(2026, 12, 31);

        /// <summary>
        /// CallerFilePath gives this source file's path as it was at compile time, so the samples
        /// are looked up in that folder.
        /// </summary>
        private static string Sample(string name, [CallerFilePath] string path = "") => Path.Combine(Path.GetDirectoryName(path), name);

        private static DataTable Import(InvoiceImporter importer)
        {
            // ReadImportFile has to run before Import; the currency test calls them separately so
            // that it can edit the currencies in between.
            importer.ReadImportFile();
            return importer.Import();
        }

        private static string[] InvoiceNumbers(DataTable table) => table.AsEnumerable().Select(row => row.Field<string>(INVOICE_NUMBER_COLUMN_NAME)).ToArray();

        [Fact]
        public void NavXmlImporterListsTheForintInvoicesOfThePeriod()
        {
            var importer = new HufNavXmlImporter(Sample("navxml.xml"), yearStart, yearEnd, false);
            // The sample holds a HUF and an EUR invoice, as the currency test shows, and the HUF
            // importer lists only the HUF one.
            DataRow row = Assert.Single(Import(importer).AsEnumerable());

            Assert.Equal("NX-1", row[INVOICE_NUMBER_COLUMN_NAME]);
            Assert.Equal("12", row[CUSTOMER_CODE_COLUMN_NAME]);
            // VAT 280 is 270 at 27% plus 10 at 5%, whose gross is 210.
            Assert.Equal(new object[] { 1200m, 280m, 1480m }, new[] { row[NET_TOTAL_COLUMN_NAME], row[VAT_TOTAL_COLUMN_NAME], row[GROSS_TOTAL_COLUMN_NAME] });
            Assert.Equal(270m, row[PCT_27_VAT_VALUE_COLUMN_NAME]);
            Assert.Equal(210m, row[PCT_5_GROSS_PRICE_COLUMN_NAME]);
            Assert.Equal(new[] { "készpénz" }, importer.GetMethodOfPayment());
        }

        [Fact]
        public void CurrencyImporterLabelsTheCurrenciesAndLeavesRowsWithoutTypeOutOfTheExport()
        {
            var importer = new CurrencyNavXmlImporter(Sample("navxml.xml"), yearStart, yearEnd, false);
            importer.ReadImportFile();
            // Keys come in file order, and the values written back before Import become the
            // currency labels in the rows.
            Dictionary<string, string> currencies = importer.GetCurrencies();
            Assert.Equal(new[] { "HUF", "EUR" }, currencies.Keys);
            currencies["HUF"] = "Ft";
            currencies["EUR"] = "€";

            DataTable table = importer.Import();

            Assert.Equal(new[] { "Ft", "€" }, table.AsEnumerable().Select(row => row.Field<string>(CURRENCY_COLUMN_NAME)));
            // No row has an invoice type yet, so every row is marked not for export.
            Assert.All(table.AsEnumerable(), row => Assert.True(row.Field<bool>(IS_NOT_EXPORT_COLUMN_NAME)));
            Assert.Equal(100m, table.Rows[1][PCT_0_GROSS_PRICE_COLUMN_NAME]);
        }

        [Fact]
        public void OnlineInvoiceV1_0ImporterSortsTheForintInvoicesByTheirNumber()
        {
            DataTable table = Import(new HufNavOnlineInvoiceV1_0Importer(Sample("online10.xml"), yearStart, yearEnd, false));

            // Sorted by number, not as text: 9 comes before 10, which ordinal string order would
            // reverse.
            Assert.Equal(new[] { "A-2026-9", "A-2026-10" }, InvoiceNumbers(table));
            Assert.Equal(new DateTime(2026, 3, 1), table.Rows[0][FULFILLMENT_DATE_COLUMN_NAME]);
            DataRow row = table.Rows[1];
            // Net 151 is 101 at 27% plus 50 at 0%; gross 178 is 128 plus 50.
            Assert.Equal(new object[] { 151m, 27m, 178m }, new[] { row[NET_TOTAL_COLUMN_NAME], row[VAT_TOTAL_COLUMN_NAME], row[GROSS_TOTAL_COLUMN_NAME] });
            Assert.Equal(128m, row[PCT_27_GROSS_PRICE_COLUMN_NAME]);
            Assert.Equal(50m, row[PCT_0_NET_PRICE_COLUMN_NAME]);
            // The tax number is stored without dashes.
            Assert.Equal("12345678241", row[TAX_NUMBER_COLUMN_NAME]);
            Assert.Equal("Készpénz", row[METHOD_OF_PAYMENT_COLUMN_NAME]);
        }

        [Fact]
        public void OnlineInvoiceV2ImporterListsTheInvoiceWithItsExemptLine()
        {
            DataRow row = Assert.Single(Import(new HufNavOnlineInvoiceV2Importer(Sample("online20.xml"), yearStart, yearEnd, false)).AsEnumerable());

            Assert.Equal("V2-2026-7", row[INVOICE_NUMBER_COLUMN_NAME]);
            Assert.Equal(1180m, row[PCT_18_GROSS_PRICE_COLUMN_NAME]);
            Assert.Equal(500m, row[PCT_0_GROSS_PRICE_COLUMN_NAME]);
            // The total is 1180 at 18% plus 500 exempt.
            Assert.Equal(1680m, row[GROSS_TOTAL_COLUMN_NAME]);
            Assert.Equal("Bankkártya", row[METHOD_OF_PAYMENT_COLUMN_NAME]);
        }

        [Fact]
        public void OnlineInvoiceV3_0ImporterListsTheInvoice()
        {
            DataRow row = Assert.Single(Import(new NavOnlineSzamla3Importer(Sample("online30.xml"), yearStart, yearEnd, false)).AsEnumerable());

            Assert.Equal("V3-2026-3", row[INVOICE_NUMBER_COLUMN_NAME]);
            Assert.Equal(100m, row[PCT_5_VAT_VALUE_COLUMN_NAME]);
            Assert.Equal(2100m, row[GROSS_TOTAL_COLUMN_NAME]);
            Assert.Equal("12345678241", row[TAX_NUMBER_COLUMN_NAME]);
        }

        [Fact]
        public void SzamlazzHuImporterMakesOneInvoiceOfTheLinesOfANumber()
        {
            DataTable table = Import(new HufSzamlazzHuImporter(Sample("szamlazzhu.csv"), yearStart, yearEnd, false));

            // Lines that share an invoice number are merged, so the sample's lines give two
            // invoices.
            Assert.Equal(new[] { "SZ-2026-1", "SZ-2026-2" }, InvoiceNumbers(table));
            DataRow row = table.Rows[1];
            // Net 1500.5 is 1000 at 27% plus 500.5 at 0%; gross 1770.5 is the 27% gross 1270 plus
            // 500.5.
            Assert.Equal(new object[] { 1500.5m, 270m, 1770.5m }, new[] { row[NET_TOTAL_COLUMN_NAME], row[VAT_TOTAL_COLUMN_NAME], row[GROSS_TOTAL_COLUMN_NAME] });
            Assert.Equal(1270m, row[PCT_27_GROSS_PRICE_COLUMN_NAME]);
            Assert.Equal(500.5m, row[PCT_0_NET_PRICE_COLUMN_NAME]);
            Assert.Equal(new DateTime(2026, 5, 12), row[EXPIRY_DATE_COLUMN_NAME]);
        }

        [Fact]
        public void PeriodIncludesItsFirstAndLastDay()
        {
            // Start and end are the same day, and only SZ-2026-2 is kept, so both bounds are
            // inclusive.
            DateTime day = new DateTime(2026, 5, 4);

            Assert.Equal(new[] { "SZ-2026-2" }, InvoiceNumbers(Import(new HufSzamlazzHuImporter(Sample("szamlazzhu.csv"), day, day, false))));
        }

        [Fact]
        public void FreeModeKeepsFiftyInvoices()
        {
            XDocument document = XDocument.Load(Sample("navxml.xml"));
            XElement invoice = document.Root.Elements().First();
            // Fills the root with 51 copies of its first invoice, one more than free mode keeps.
            document.Root.ReplaceNodes(Enumerable.Range(0, 51).Select(i => new XElement(invoice)));
            string fileName = Path.GetTempFileName();
            document.Save(fileName);
            try
            {
                // Free mode stops at 50, while licensed mode keeps all 51.
                Assert.Equal(50, Import(new HufNavXmlImporter(fileName, yearStart, yearEnd, true)).Rows.Count);
                Assert.Equal(51, Import(new HufNavXmlImporter(fileName, yearStart, yearEnd, false)).Rows.Count);
            }
            finally
            {
                File.Delete(fileName);
            }
        }

        [Fact]
        public void FileOfAnotherFormatIsRefused()
        {
            // An online-invoice v1.0 file given to the NAV XML importer fails when it is read, not
            // when the importer is constructed.
            Assert.Throws<InvalidOperationException>(() => new HufNavXmlImporter(Sample("online10.xml"), yearStart, yearEnd, false).ReadImportFile());
        }
    }
}
