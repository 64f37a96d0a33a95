using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Converter.Core;
using Converter.Core.Models;
using Converter.Core.Schemes;

namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// Makes the screen's invoices from the service's data, with the suppliers of the accounting
    /// program's szall table and its booked invoices (nf table). A supplier not found by tax number
    /// gets the next free code, and later invoices of it get the same.
    /// </summary>
    public class InvoiceBuilder
    {
        private readonly Company company;
        private readonly List<Szall> suppliers;
        private readonly DataTable bookedInvoices;
        private int nextSupplierId;

        public InvoiceBuilder(Company company, DataTable szall, DataTable nf)
        {
            this.company = company;
            suppliers = szall.AsEnumerable()
                .Select(r => new Szall(r.Field<string>("vsz"), r.Field<string>("vsznev"), r.Field<string>("adoszam"),
                    r.Field<string>("euadosz"), r.Field<string>("fokszam"), r.Field<string>("fokszam2")))
                .ToList();
            bookedInvoices = nf;
            nextSupplierId = suppliers.Select(s => int.TryParse(s.Vsz, out var id) ? id : 0).DefaultIfEmpty().Max() + 1;
        }

        /// <summary>
        /// The company's incoming invoices issued in the period, read from the service.
        /// </summary>
        public static List<Invoice> QueryInvoices(Company company, DateTime from, DateTime to)
        {
            var path = company.CompanyDirectoryPath;
            var builder = new InvoiceBuilder(company, Utilities.ReadSzallDbf(path, company.AccountingSoftware), Utilities.ReadNfDbf(path, company.AccountingSoftware));
            var client = new NavOnlineInvoicingSystemClient(new NavOnlineInvoicingSystemRequestFactory(company));
            return client.QueryInvoiceDigests(from, to).Select(d => builder.Build(d, client.QueryInvoiceData(d))).ToList();
        }

        /// <summary>
        /// Only a normal-summary invoice with data is processable; any other keeps the digest's number
        /// and issue date.
        /// </summary>
        public Invoice Build(InvoiceDigestType digest, InvoiceData invoiceData)
        {
            var invoiceType = invoiceData?.invoiceMain.Items[0] as InvoiceType;
            var processable = invoiceType?.invoiceSummary.Items[0] is SummaryNormalType;
            var invoice = new Invoice(processable, invoiceType, digest.invoiceNumber, digest.invoiceIssueDate, company);
            if (!processable)
            {
                return invoice;
            }

            var supplier = suppliers.FirstOrDefault(s => s.Adoszam.Replace("-", "").StartsWith(invoice.Supplier.TaxpayerId));
            if (supplier == null)
            {
                supplier = new Szall(Utilities.FillWithZerosFromLeftTo5CharactersLong(nextSupplierId++), invoice.Supplier.Name,
                    invoice.Supplier.FormattedTaxNumber, invoice.Supplier.CommunityVatNumber, null, null);
                suppliers.Add(supplier);
            }
            invoice.Supplier.Id = supplier.Vsz;
            invoice.Supplier.SuppliersGLA = supplier.Fokszam;
            invoice.Supplier.CostGLA = supplier.Fokszam2;
            invoice.PartnerNameInAccoutingSoftware = supplier.Vsznev;
            // VAT of a cash-accounting invoice or company becomes due at payment, so no date is known yet.
            invoice.VatLiabilityDate = invoice.CashAccountingIndicator || company.IsCashAccounting ? (DateTime?)null : invoice.DeliveryDate;
            var nfvsz = Utilities.GenerateNfvszField(supplier.Vsz, false);
            invoice.Skipped = bookedInvoices.AsEnumerable()
                .Any(r => r.Field<string>("bizszam") == invoice.InvoiceNumber && r.Field<string>("nfvsz")?.TrimEnd() == nfvsz);

            // The posting was made with the company's accounts; the supplier's own ones take over.
            var lines = invoice.AccountAssigment.GeneralLedgerTransactionLines;
            if (supplier.Fokszam.Length > 0)
            {
                lines[0].GeneralLedgerAccount = supplier.Fokszam;
            }
            foreach (var line in lines.Where(l => l.TK == TKType.T && l.GeneralLedgerAccount.Length == 0))
            {
                line.GeneralLedgerAccount = supplier.Fokszam2;
            }

            invoice.Analytics.GenerateAnalyticsItems();
            // A cash invoice booked only in the cash journal is paid from the cash desk, not by the supplier account,
            // which a new supplier keeps as its own.
            if (company.IsCashInvoiceAddToOnlyToCashJournalAccounting && invoice.IsPaymentMethodCash && invoice.Analytics.AnalyticsItems.Count == 0)
            {
                invoice.Supplier.SuppliersGLA = lines[0].GeneralLedgerAccount;
                lines[0].GeneralLedgerAccount = company.CashGLA;
            }
            return invoice;
        }
    }
}
