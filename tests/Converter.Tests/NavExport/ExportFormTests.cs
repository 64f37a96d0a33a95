/*
 * Runs the supplier-invoice export end to end. Each test writes the sample drive into its own temp
 * folder, queries the November 2026 invoices from a StandInServer on PORT, opens ExportForm and
 * presses its export button while a timer answers every other window with No. The tables the
 * export writes are then read back with OleDb and compared as pipe-joined text rows. Open must run
 * before Rows or AssertPostingsBalance, since it sets company, whose directory they read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Converter.Core;
using Converter.Core.Models;
using Converter.NavOnlineInvoicingSystem;
using Converter.NavOnlineInvoicingSystem.Gui;
using StandIns;
using WelmeZo;
using Xunit;

namespace Converter.Tests.NavExport
{
    /// <summary>
    /// The export form opened as the processing screen opens it, with the NAV stand-in's invoices of 2026-11 built
    /// for the sample drive's company 001; the message boxes are answered No (no backup).
    /// </summary>
    public class ExportFormTests : IDisposable
    {
        // The port of NavOnlineBaseUrl in this project's App.config.
        private const int PORT = 8472;
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder and its own
        /// server, and Dispose releases both.
        /// </summary>
        private readonly string drive = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly StandInServer server = new StandInServer(PORT, Program.versionNumber);
        /// <summary>
        /// Holds the titles of the windows that Click answered, in the order they appeared; an
        /// empty list means no question was asked.
        /// </summary>
        private readonly List<string> captions = new List<string>();
        private Company company;

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(drive, true);
        }

        /// <summary>
        /// change runs on the queried list before the form is built, so a test can clear a skip
        /// tick or alter a payment method. newSuppliers rewrites the szall table with the given
        /// column layout and no rows, so no supplier is found there.
        /// </summary>
        private ExportForm Open(AccountingSoftwareType type, CashInvoiceAccountingMethod method, Action<List<NavOnlineInvoicingSystem.Invoice>> change = null, bool newSuppliers = false)
        {
            SampleDrive.Write(drive);
            company = new Company
            {
                TaxNumber = "12345678243", AccountingSoftware = type, Drive = drive, IdInAccountingSoftware = "001", LoginNameOnlineInvoice = "mintatechfh01",
                PasswordOnlineInvoice = "Jelszó-001", XmlSignatureKeyOnlineInvoice = "a12231e98423790fa70c83313aaf2de8", DomesticSuppliersInHufGLA = "4541",
                DomesticSuppliersInForeignCurrencyGLA = "4543", DeductibleVatOfDomesticServicesGLA = "46611", RoundingDefferenceGLA = "8699", CashGLA = "381",
                CashInvoiceAccountingMethod = method
            };
            if (newSuppliers)
            {
                SampleDrive.WriteTable(company.CompanyDirectoryPath, "szall", "vsz char(5), vsznev char(50), adoszam char(11), euadosz char(17), fokszam char(8), fokszam2 char(8)");
            }
            var invoices = InvoiceBuilder.QueryInvoices(company, new DateTime(2026, 11, 1), new DateTime(2026, 11, 30));
            change?.Invoke(invoices);
            // The first row of the sorszam table gives the form its starting numbers under the
            // keys "besz" and "kulbesz".
            var sorszam = Utilities.ReadSorszamDbf(company.CompanyDirectoryPath, type).Rows[0];
            var form = new ExportForm(invoices, company, new Dictionary<string, int> { { "besz", Convert.ToInt32(sorszam["besz"]) }, { "kulbesz", Convert.ToInt32(sorszam["kulbesz"]) } });
            // The form is shown so that the button is visible; Button.PerformClick does nothing
            // for a control that cannot be selected.
            form.Show();
            return form;
        }

        /// <summary>
        /// The backup question comes before the export starts, so without a message box nothing was started.
        /// </summary>
        private void Click(ExportForm form)
        {
            // A Windows Forms timer ticks on the UI thread while a modal message box pumps
            // messages, so each 50 ms tick can close the box that the click is waiting on.
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a copy first, because closing a form changes
                    // Application.OpenForms during the loop.
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                    {
                        captions.Add(box.Text);
                        // Setting DialogResult ends a modal form with that result, so the box
                        // returns No.
                        box.DialogResult = DialogResult.No;
                    }
                };
                timer.Start();
                ((Button)form.Controls.Find("btnCreateExportFile", true)[0]).PerformClick();
                // If no box was answered the loop ends at once, which is what a refused validation
                // needs. Otherwise messages are pumped until the form disposes itself or 20
                // seconds pass.
                for (var end = DateTime.Now.AddSeconds(20); captions.Count > 0 && !form.IsDisposed && DateTime.Now < end;)
                {
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Returns null when the table's dbf file was never written; the tests use this to check
        /// that nothing was exported.
        /// </summary>
        private string[] Rows(string table, string columns)
        {
            if (!File.Exists(Path.Combine(company.CompanyDirectoryPath, table + ".dbf")))
            {
                return null;
            }
            var dt = new DataTable();
            using (var conn = new OleDbConnection("Data Source=" + company.CompanyDirectoryPath))
            using (var adapter = new OleDbDataAdapter(new OleDbCommand("SELECT " + columns.Replace(' ', ',') + " FROM " + table, conn)))
            {
                adapter.Fill(dt);
            }
            // Decimals are printed with "0.##" in the invariant culture, so 392.50 gives "392.5"
            // and 100000.00 gives "100000". Dates give yyyy-MM-dd. Everything else uses ToString,
            // so a logical field gives "True" or "False" and a DBNull gives an empty string.
            return dt.Rows.Cast<DataRow>().Select(r => string.Join("|", r.ItemArray.Select(v => v is decimal d ? d.ToString("0.##", CultureInfo.InvariantCulture) : v is DateTime t ? t.ToString("yyyy-MM-dd") : v.ToString()))).ToArray();
        }

        private void AssertPostingsBalance()
        {
            // Each posting line is split into naplo, sorszam, tk and ossz.
            var lines = Rows("felnt", "naplo sorszam tk ossz").Select(l => l.Split('|')).ToList();
            // Every journal header in felnf must have lines with the same naplo and sorszam, and
            // its T amounts minus all other amounts must sum to 0. For example, T 100000, T 27000,
            // T 20000 and T 1000 against K 148000 gives 0.
            foreach (var entry in Rows("felnf", "naplo sorszam").Select(e => e.Split('|')))
            {
                var entryLines = lines.Where(l => l[0] == entry[0] && l[1] == entry[1]).ToList();
                Assert.NotEmpty(entryLines);
                Assert.Equal(0m, entryLines.Sum(l => (l[2] == "T" ? 1 : -1) * decimal.Parse(l[3], CultureInfo.InvariantCulture)));
            }
        }

        /// <summary>
        /// The hulladek column, which carries the reverse-charge mark, is a character field for
        /// UJEGYKE (empty or "F") and a logical one for WUJEGYKE.
        /// </summary>
        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, "", "F")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, "False", "True")]
        public void DoubleEntryExportHoldsSuppliersInvoicesAndPostings(AccountingSoftwareType type, string notReverseCharge, string reverseCharge)
        {
            Click(Open(type, CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING));

            // Two warnings are expected, and both are answered No before the export writes its
            // tables.
            Assert.Equal(new[] { "Figyelem!", "Figyelem!" }, captions);
            // ALFA's supplier 00001 is absent because its invoice is skipped. The EUR supplier
            // 00004 goes to 4543, and the HUF suppliers go to 4541.
            Assert.Equal(new[] { "00002|22222222142|4541", "00004|44444444241|4543", "00005|55555555213|4541" }, Rows("felszall", "vsz adoszam fokszam"));
            // The HUF invoices continue the besz numbering at 3 and 4, while the EUR invoice gets
            // kulbesz number 2. OMEGA's FA row carries 66 and 29 in hull65 and hull65fel.
            Assert.Equal(new[] { "3|00002|B-2026-31|27|100000|27000|05|20000|1000|148000|" + notReverseCharge + "||", "4|00005|OM-2026-7|FA|500000|0||0|0|500000|" + reverseCharge + "|66|29" },
                Rows("felbesz", "szamla vsz szallszam afakod1 alap1 afa1 afakod2 alap2 afa2 vegossz hulladek hull65 hull65fel"));
            Assert.Equal(new[] { "2|00004|D-2026/118|EUR|392.5|27|1250|337.5|623094|1587.5" }, Rows("felkulb", "szamla vsz szallszam penznem arfolyam afakod1 devalap1 devafa1 ftossz1 vegossz"));
            // HUF invoices go to journal 6 and the EUR invoice goes to journal S, and each journal
            // is numbered from 1. The text starts with the analytic number, so "3 BÉTA" points at
            // felbesz row 3. nfvsz is the supplier code with an S in front.
            Assert.Equal(new[] { "6|1|B-2026-31|3 BÉTA SZOLGÁLTATÓ BT.|S00002|2026-11-09", "S|1|D-2026/118|2 DELTA GÉPALKATRÉSZ Kft.|S00004|2026-11-16", "6|2|OM-2026-7|4 OMEGA ÉPÍTŐ Kft.|S00005|2026-11-20" },
                Rows("felnf", "naplo sorszam bizszam szoveg nfvsz afakotd"));
            AssertPostingsBalance();
        }

        [Fact]
        public void SingleEntryExportHoldsSuppliersAndInvoicesOnly()
        {
            Click(Open(AccountingSoftwareType.UJEGYSZ, CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING));

            // Single entry writes no foreign-currency table, so all three invoices share one
            // felbesz numbering of 3, 4 and 5. DELTA's row holds HUF amounts, 490625 + 132469 =
            // 623094, and its azon is empty, while the HUF invoices carry their gross, such as
            // "148000 HUF".
            Assert.Equal(new[] { "00002|22222222142", "00004|44444444241", "00005|55555555213" }, Rows("felszall", "vsz adoszam"));
            Assert.Equal(new[] { "3|00002|148000 HUF|27|100000|27000|66|05|20000|1000|64|148000", "4|00004||27|490625|132469|66||0|0||623094", "5|00005|500000 HUF|FA|500000|0|66||0|0||500000" },
                Rows("felbesz", "szamla vsz azon afakod1 alap1 afa1 afagykod1 afakod2 alap2 afa2 afagykod2 vegossz"));
            // Single entry creates no foreign-currency or journal tables.
            Assert.Null(Rows("felkulb", "szamla"));
            Assert.Null(Rows("felnf", "naplo"));
            Assert.Null(Rows("felnt", "naplo"));
        }

        /// <summary>
        /// The booked cash invoice ALFA is taken again (its skip tick cleared); OMEGA, with domestic reverse charge, is
        /// made a cash invoice where cashReverseCharge. The szall table is emptied, so ALFA's supplier is new and keeps
        /// the company's supplier account even where the invoice is credited to cash.
        /// </summary>
        [Theory]
        [InlineData(CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING, false, "6|1|ALFA-2026/0001 6|2|B-2026-31 S|1|D-2026/118 6|3|OM-2026-7", "3|ALFA-2026/0001 4|B-2026-31 5|OM-2026-7")]
        [InlineData(CashInvoiceAccountingMethod.ONLY_CASH_JOURNAL_ACCOUNTING, true, "3|1|ALFA-2026/0001 6|1|B-2026-31 S|1|D-2026/118 6|2|OM-2026-7 3|2|OM-2026-7", "3|B-2026-31 4|OM-2026-7")]
        [InlineData(CashInvoiceAccountingMethod.ANALYTICS_AND_ACCOUNTING, false, "6|1|ALFA-2026/0001 3|1|ALFA-2026/0001 6|2|B-2026-31 S|1|D-2026/118 6|3|OM-2026-7", "3|ALFA-2026/0001 4|B-2026-31 5|OM-2026-7")]
        public void CashInvoicesGoToJournalsTheCompanyNames(CashInvoiceAccountingMethod method, bool cashReverseCharge, string entries, string analytics)
        {
            // invoices[0] is ALFA and invoices[3] is OMEGA, in the order the query returns them.
            Click(Open(AccountingSoftwareType.UJEGYKE, method, invoices =>
            {
                invoices[0].Skipped = false;
                if (cashReverseCharge)
                {
                    invoices[3].PaymentMethod = JfizmodValue.CASH;
                }
            }, true));

            // Journal 3 entries appear only for cash invoices. Under ONLY_CASH, ALFA is in journal
            // 3 alone and missing from felbesz, while OMEGA, made a cash invoice, gets both a
            // journal 6 and a journal 3 entry. Under ANALYTICS_AND_ACCOUNTING, ALFA is in both
            // journals and in felbesz.
            Assert.Equal(entries, string.Join(" ", Rows("felnf", "naplo sorszam bizszam")));
            Assert.Equal(analytics, string.Join(" ", Rows("felbesz", "szamla szallszam")));
            // ALFA's supplier is new because szall is empty, and it keeps account 4541 under every
            // method.
            Assert.Contains("11111111243|4541", Rows("felszall", "adoszam fokszam"));
            AssertPostingsBalance();
        }

        [Theory]
        [InlineData("tbxAnalyticsStartingNumber", "0")]
        [InlineData("tbxSupplierAccountingJournal", "a")]
        public void WrongStartNumberOrJournalIsMarkedAndNothingWritten(string field, string text)
        {
            var form = Open(AccountingSoftwareType.UJEGYKE, CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING);
            // "0" as a start number and "a" as a journal are both expected to fail validation.
            var textBox = form.Controls.Find(field, true)[0];
            textBox.Text = text;

            Click(form);

            // errorProvider is a private field of the form, so it is read through reflection.
            var errorProvider = (ErrorProvider)typeof(ExportForm).GetField("errorProvider", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
            Assert.NotEmpty(errorProvider.GetError(textBox));
            // No question box and no felszall file together show that the export never started.
            Assert.Empty(captions);
            Assert.Null(Rows("felszall", "vsz"));
            // The form is still open, because Click returned without it closing.
            form.Dispose();
        }
    }
}
