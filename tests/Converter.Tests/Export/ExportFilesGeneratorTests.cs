/*
 * Tests ExportFilesGenerator, from an import table filled row by row to the postings it builds in
 * parameters.GeneraltFeladas and the DBF files it writes into a per-test folder. Each test sets
 * the flags it needs on the shared parameters, adds invoices with AddInvoice and calls Generate,
 * which sets the static program tier and accounting software before building the generator;
 * Dispose restores both and deletes the folder. Postings are compared as compact strings from
 * Line, and files are read back through OleDb. Two tests first drive the payment-method dialog or
 * the invoice list, whose choices reach the generator through the shared parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Converter.Invoice;
using Converter.Invoice.Importers;
using Converter.Invoice.Logic;
using Converter.Invoice.View;
using WelmeZo;
using WelmeZo.Ujegyke;
using Xunit;
using static Converter.Common.GlobalStrings;

namespace Converter.Tests.Export
{
    /// <summary>
    /// The STANDARD/PLUS content is what a licensed program exports, so these tests set the tier themselves.
    /// </summary>
    public class ExportFilesGeneratorTests : IDisposable
    {
        private static readonly DateTime Day = new DateTime(2026, 4, 1);
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        /// <summary>
        /// Captured so that Dispose can put back the setting that Generate changes.
        /// </summary>
        private readonly AccountingSoftwareType softwareType = Program.globalSettings.AccountingSoftwareType;
        /// <summary>
        /// The first invoice gets analytics number 100 in felkisz, the next 101; the three
        /// collector codes follow the slash in Line for 27, 5 and 0 percent.
        /// </summary>
        private readonly InvoiceExportParameters parameters = new InvoiceExportParameters
        {
            ImportDataTable = new HufInvoiceImportDataTable(),
            AnalyticsNumber = 100,
            VatCollector27Pct = "02",
            VatCollector5Pct = "06",
            VatCollector0Pct = "09"
        };

        public ExportFilesGeneratorTests()
        {
            parameters.CompanyFolder = folder;
            AccountingConstants c = parameters.AccountingConstants;
            (c.CustomerJournal, c.CustomerLA, c.CashOnHandJournal, c.CashOnHandLA) = ("V", "311", "P", "381");
            (c.Pct27RevenueLA, c.Pct5RevenueLA, c.Pct0RevenueLA, c.Pct27VatLA, c.Pct5VatLA) = ("9127", "9105", "9100", "4671", "4675");
            (c.PositiveRoundingLA, c.NegativeRoundingLA, c.BankCardRevenueLA, c.VatLA) = ("969", "869", "9131", "467");
        }

        public void Dispose()
        {
            // Generate changes these statics, so they are put back for the tests that follow.
            Program.isFree = true;
            Program.globalSettings.AccountingSoftwareType = softwareType;
            Directory.Delete(folder, true);
        }

        private void AddInvoice(string code, string method, decimal gross, params object[] columnsAndValues)
        {
            DataRow row = parameters.ImportDataTable.NewRow();
            row[CUSTOMER_CODE_COLUMN_NAME] = code;
            row[COMPANY_NAME_COLUMN_NAME] = "Vevő " + code;
            row[TAX_NUMBER_COLUMN_NAME] = "12345678-2-41";
            row[DOOR_COLUMN_NAME] = "12a";
            // Numbered from the row count before the add, so the first invoice is A-0.
            row[INVOICE_NUMBER_COLUMN_NAME] = "A-" + parameters.ImportDataTable.Rows.Count;
            row[FULFILLMENT_DATE_COLUMN_NAME] = row[ISSUE_DATE_COLUMN_NAME] = Day;
            row[EXPIRY_DATE_COLUMN_NAME] = Day.AddDays(8);
            row[METHOD_OF_PAYMENT_COLUMN_NAME] = method;
            row[GROSS_TOTAL_COLUMN_NAME] = gross;
            row[CURRENCY_COLUMN_NAME] = "Ft";
            for (int i = 0; i < columnsAndValues.Length; i += 2)
            {
                row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
            }
            parameters.ImportDataTable.Rows.Add(row);
        }

        private ExportFilesGenerator Generate(bool isFree, AccountingSoftwareType type)
        {
            Program.isFree = isFree;
            Program.globalSettings.AccountingSoftwareType = type;
            var generator = new ExportFilesGenerator(parameters);
            generator.GenerateExportFilesContent();
            return generator;
        }

        /// <summary>
        /// Journal and item number, then T (debit) or K (credit) with account and amount, then VAT
        /// key and collector code, empty for lines without VAT: "V1 K9127:1000 FA27/02".
        /// </summary>
        private static string Line(Felnt t) => $"{t.Naplo}{t.Sorszam} {t.Tk}{t.Fokszam}:{t.Ossz.ToString(CultureInfo.InvariantCulture)} {t.Alapafa}{t.Afakod}/{t.Afagykod}";

        private DataTable Select(string table)
        {
            var dataTable = new DataTable();
            new OleDbDataAdapter(new OleDbCommand("SELECT * FROM " + table, new OleDbConnection("Data Source=" + folder))).Fill(dataTable);
            return dataTable;
        }

        [Fact]
        public void StandardPostsEachInvoiceByVatKeyWithCashJournalAndUniqueAccounts()
        {
            parameters.IsRevenueBrokenDownByVAT = parameters.IsExportToCashJournal = parameters.IsUniqueCustomerLedgerAccount = true;
            // Nets and VAT add up to 1480, one less than the gross 1481, so the first item gets a
            // credit of 1 to the positive rounding account 969 and Kerekit 1.
            AddInvoice("12", "Átutalás", 1481m, PCT_27_NET_PRICE_COLUMN_NAME, 1000m, PCT_27_VAT_VALUE_COLUMN_NAME, 270m,
                PCT_5_NET_PRICE_COLUMN_NAME, 200m, PCT_5_VAT_VALUE_COLUMN_NAME, 10m);
            AddInvoice("7", "Készpénz", 500m, PCT_0_NET_PRICE_COLUMN_NAME, 500m);
            // Marked not for export, so it is absent from every list.
            AddInvoice("8", "Készpénz", 100m, IS_NOT_EXPORT_COLUMN_NAME, true);

            Generate(false, AccountingSoftwareType.UJEGYKE);
            GeneraltFeladas feladas = parameters.GeneraltFeladas;

            // With unique accounts the customer account is 311 followed by the code padded to five
            // digits (12 becomes 31100012); the cash invoice 7 also gets a P item from cash on
            // hand, 381.
            Assert.Equal(new[]
            {
                "V1 T31100012:1481 /", "V1 K9127:1000 FA27/02", "V1 K4671:270 FF27/02", "V1 K9105:200 FA05/06", "V1 K4675:10 FF05/06", "V1 K969:1 /",
                "V2 T31100007:500 /", "V2 K9100:500 FA0/09",
                "P1 T381:500 /", "P1 K31100007:500 /"
            }, feladas.FelntLista.Select(Line));
            // Every item balances: its debits minus its credits are zero.
            Assert.All(feladas.FelntLista.GroupBy(t => t.Naplo + t.Sorszam), item => Assert.Equal(0m, item.Sum(t => t.Tk == "T" ? t.Ossz : -t.Ossz)));
            // The item text starts with the analytics number, which the cash item P1 shares with
            // V2.
            Assert.Equal(new[] { "V1:100 Vevő 12:V   12", "V2:101 Vevő 7:V    7", "P1:101 Vevő 7:V    7" },
                feladas.FelnfLista.Select(f => f.Naplo + f.Sorszam + ":" + f.Szoveg + ":" + f.Nfvsz));
            Assert.Equal(new[] { "31100012:Vevő 12", "31100007:Vevő 7" }, feladas.FelfokList.Select(f => f.Fokszam + ":" + f.Foknev));
            Assert.Equal(new[] { ("100", 1m), ("101", 0m) }, feladas.FelkiszLista.Select(k => (k.Szamla, k.Kerekit)));
        }

        [Fact]
        public void WujegykeRevenueByPaymentMethodUnderCashAccountingGoesIntoTheFiles()
        {
            parameters.IsCashAccounting = true;
            AddInvoice("3", "Bankkártya", 1270m, PCT_27_NET_PRICE_COLUMN_NAME, 1000m, PCT_27_VAT_VALUE_COLUMN_NAME, 270m);

            ExportFilesGenerator generator = Generate(false, AccountingSoftwareType.WUJEGYKE);
            generator.CreateFelvevoDbfFile();
            generator.CreateFelkiszDbfFile();
            generator.CreateFelnfDbfFile();
            generator.CreateFelntDbfFile();

            // The in-memory header list stays empty, yet the felnf file written by the generator
            // holds one header with the invoice number.
            Assert.Empty(parameters.GeneraltFeladas.FelnfLista);
            // Without the VAT breakdown the card payment goes to the bank-card revenue account
            // 9131 and the VAT to 467, both without a VAT key.
            Assert.Equal(new[] { "V1 T311:1270 /", "V1 K9131:1000 /", "V1 K467:270 /" }, parameters.GeneraltFeladas.FelntLista.Select(Line));
            Assert.Equal(new[] { "V1:A-0" }, Select("felnf").AsEnumerable().Select(r => r["NAPLO"] + r.Field<string>("SORSZAM") + ":" + r["BIZSZAM"]));
            Assert.Equal(3, Select("felnt").Rows.Count);
            DataRow felkisz = Select("felkisz").Rows[0];
            Assert.Equal(new object[] { "100", "B", "27", 1000m, 270m, "02", "P" },
                new[] { "SZAMLA", "FIZMOD", "AFAKOD1", "ALAP1", "AFA1", "AFAGYKOD1", "PFSZLA" }.Select(c => felkisz[c]));
            // The door 12a is stored as 12, the tax number without dashes, and ESEHANY is the 8
            // days from issue to expiry.
            Assert.Equal(new object[] { "3", "311", "12", "12345678241", 8m }, new[] { "VSZ", "FOKSZAM", "AJTO", "ADOSZAM", "ESEHANY" }.Select(c => Select("felvevo").Rows[0][c]));
        }

        [Fact]
        public void PaymentMethodsChosenInTheDialogPickTheRevenueAccounts()
        {
            parameters.AccountingConstants.TransferRevenueLA = "9112";
            AddInvoice("3", "Kártyás fizetés", 100m, PCT_0_NET_PRICE_COLUMN_NAME, 100m);
            AddInvoice("4", "Átutalás", 50m, PCT_0_NET_PRICE_COLUMN_NAME, 50m);
            using (var form = new SetPaymentMethodsForm(new List<string> { "Kártyás fizetés", "Átutalás" }, parameters.PaymentMethodMapping))
            {
                form.Show();
                // The first combo box is taken to belong to the first method in the list, Kártyás
                // fizetés; accepting the dialog stores the choice in PaymentMethodMapping.
                form.Controls[0].Controls.OfType<ComboBox>().First().SelectedItem = "bankkártya";
                ((Button)form.AcceptButton).PerformClick();
            }

            Generate(false, AccountingSoftwareType.UJEGYKE);

            // The mapped card payment reaches 9131, and the transfer reaches its own revenue
            // account 9112.
            Assert.Equal(new[] { "V1 T311:100 /", "V1 K9131:100 FA0/09", "V2 T311:50 /", "V2 K9112:50 FA0/09" }, parameters.GeneraltFeladas.FelntLista.Select(Line));
        }

        [Fact]
        public void CurrencyInvoiceOfTheTypeChosenInTheListGoesToTheForeignAccounts()
        {
            AccountingConstants c = parameters.AccountingConstants;
            (c.ForeignCustomerJournal, c.ForeignReceivablesInForeignCurrencyLA, c.NetRevenueFromEUSalesLA) = ("D", "3112", "9141");
            parameters.ImportDataTable = new CurrencyInvoiceImportDataTable();
            // The row starts excluded from export; setting the invoice type in the list below is
            // what makes it posted.
            AddInvoice("13", "Átutalás", 100m, PCT_0_NET_PRICE_COLUMN_NAME, 100m, EXCHANGE_RATE_COLUMN_NAME, 400m, IS_NOT_EXPORT_COLUMN_NAME, true);
            using (var form = new Form())
            {
                var list = new InvoiceImportUserControl("Deviza", null);
                form.Controls.Add(list);
                form.Show();
                list.ShowInvoices(parameters.ImportDataTable);
                // Edits the first grid row, the only invoice, through the control that shows the
                // table.
                list.Controls[0].Controls.OfType<DataGridView>().Single()[CURRENCY_INVOICE_TYPE_COLUMN_NAME, 0].Value = ExportFilesGenerator.EU_SALES_CURRENCY_INVOICE_TYPE;
            }

            Generate(false, AccountingSoftwareType.UJEGYKE);

            // The amount is converted at the rate, 100 × 400 = 40000, and posted in the foreign
            // customer journal D.
            Assert.Equal(new[] { "D1 T3112:40000 /", "D1 K9141:40000 FA0/09" }, parameters.GeneraltFeladas.FelntLista.Select(Line));
            Assert.Equal("3112", Assert.Single(parameters.GeneraltFeladas.FelvevoList).Fokszam);
        }

        [Theory]
        [InlineData(true, AccountingSoftwareType.UJEGYKE)]
        [InlineData(false, AccountingSoftwareType.UJEGYSZ)]
        public void FreeAndUjegyszWriteOnlyCustomersAndInvoices(bool isFree, AccountingSoftwareType type)
        {
            // Only cash invoices get the PTGSZLAH mark: X for the cash invoice A-0, empty for the
            // transfer A-1.
            parameters.Ptgszlah = Ptgszlah.ONLY_CASH;
            AddInvoice("5", "Készpénz", 1270m, PCT_27_NET_PRICE_COLUMN_NAME, 1000m, PCT_27_VAT_VALUE_COLUMN_NAME, 270m);
            AddInvoice("5", "Átutalás", 127m, PCT_27_NET_PRICE_COLUMN_NAME, 100m, PCT_27_VAT_VALUE_COLUMN_NAME, 27m);

            ExportFilesGenerator generator = Generate(isFree, type);
            generator.CreateFelvevoDbfFile();
            generator.CreateFelkiszDbfFile();

            // Free mode with UJEGYKE and the licensed UJEGYSZ both produce no postings, only
            // customers and invoices.
            Assert.Empty(parameters.GeneraltFeladas.FelntLista);
            Assert.Empty(parameters.GeneraltFeladas.FelnfLista);
            // Both invoices belong to customer 5, so felvevo has one row.
            Assert.Equal(new object[] { "5", "Vevő 5", "2" }, new[] { "VSZ", "VSZNEV", "JFIZMOD" }.Select(c => Assert.Single(Select("felvevo").AsEnumerable())[c]));
            // Cash is written as FIZMOD 4 and transfer as 2.
            Assert.Equal(new[] { "100:A-0:4:X:02:1270", "101:A-1:2::02:127" }, Select("felkisz").AsEnumerable()
                .Select(r => string.Join(":", r["SZAMLA"], r["SZLASZAM"], r["FIZMOD"], r["PTGSZLAH"], r["AFAGYKOD1"], r.Field<decimal>("VEGOSSZ").ToString("0"))));
        }
    }
}
