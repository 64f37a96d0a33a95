using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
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
using Xunit.Abstractions;

namespace Converter.Tests.NavExport
{
    public class ExportFormTests : IDisposable
    {
        private const int PORT = 8472;
        private readonly string drive = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        private readonly StandInServer server = new StandInServer(PORT, Program.versionNumber);
        private readonly ITestOutputHelper output;
        private readonly List<string> messages = new List<string>();

        public ExportFormTests(ITestOutputHelper output)
        {
            this.output = output;
        }

        public void Dispose()
        {
            server.Dispose();
            Directory.Delete(drive, true);
        }

        private Company Export(AccountingSoftwareType type, CashInvoiceAccountingMethod method)
        {
            SampleDrive.Write(drive);
            var company = new Company
            {
                TaxNumber = "12345678243", AccountingSoftware = type, Drive = drive, IdInAccountingSoftware = "001",
                DomesticSuppliersInHufGLA = "4541", DomesticSuppliersInForeignCurrencyGLA = "4543", DeductibleVatOfDomesticServicesGLA = "46611",
                RoundingDefferenceGLA = "8699", CashGLA = "381", CashInvoiceAccountingMethod = method
            };
            var path = company.CompanyDirectoryPath;
            var builder = new InvoiceBuilder(company, Utilities.ReadSzallDbf(path, type), Utilities.ReadNfDbf(path, type));
            var client = new NavOnlineInvoicingSystemClient(new NavOnlineInvoicingSystemRequestFactory(company.TaxpayerId, "mintatechfh01", "Jelszó-001", "a1b2c3d4e5f6a7b8c9d0e1f2a3b4c5d6"));
            var invoices = client.QueryInvoiceDigests(new DateTime(2026, 11, 1), new DateTime(2026, 11, 30)).Select(d => builder.Build(d, client.QueryInvoiceData(d))).ToList();
            invoices[0].Skipped = false;
            var sorszam = Utilities.ReadSorszamDbf(path, type).Rows[0];
            var numbers = new Dictionary<string, int> { { "besz", Convert.ToInt32(sorszam["besz"]) }, { "kulbesz", Convert.ToInt32(sorszam["kulbesz"]) } };
            var form = new ExportForm(invoices, company, numbers);
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f != form).ToList())
                {
                    messages.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(box));
                    box.DialogResult = DialogResult.No;
                }
            };
            timer.Start();
            form.Show();
            ((Button)typeof(ExportForm).GetField("btnCreateExportFile", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form)).PerformClick();
            var end = DateTime.Now.AddSeconds(20);
            while (!form.IsDisposed && DateTime.Now < end)
            {
                Application.DoEvents();
            }
            timer.Dispose();
            return company;
        }

        private void Dump(string folder, string table)
        {
            if (!File.Exists(Path.Combine(folder, table + ".dbf"))) { output.WriteLine(table + ": none"); return; }
            var dt = new DataTable();
            using (var conn = new OleDbConnection("Data Source=" + folder))
            using (var comm = new OleDbCommand("SELECT * FROM " + table, conn))
            using (var adapter = new OleDbDataAdapter(comm))
            {
                adapter.Fill(dt);
            }
            output.WriteLine(table + ":");
            foreach (DataRow row in dt.Rows)
            {
                output.WriteLine("  " + string.Join("|", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + (row[c] is DateTime d ? d.ToString("yyyy-MM-dd") : Convert.ToString(row[c], System.Globalization.CultureInfo.InvariantCulture)))));
            }
        }

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, CashInvoiceAccountingMethod.ANALYTICS_AND_ACCOUNTING)]
        [InlineData(AccountingSoftwareType.WUJEGYKE, CashInvoiceAccountingMethod.ONLY_CASH_JOURNAL_ACCOUNTING)]
        [InlineData(AccountingSoftwareType.UJEGYSZ, CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING)]
        public void DumpAll(AccountingSoftwareType type, CashInvoiceAccountingMethod method)
        {
            var company = Export(type, method);
            foreach (var m in messages) output.WriteLine(m);
            foreach (var t in new[] { "felszall", "felbesz", "felkulb", "felnf", "felnt" }) Dump(company.CompanyDirectoryPath, t);
            output.WriteLine(string.Join(",", Directory.GetFiles(company.CompanyDirectoryPath).Select(Path.GetFileName)));
        }
    }
}
