using Converter.Invoice.Logic;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Everything an export of imported invoices works with: the import, the company and the
    /// choices of the export form.
    /// </summary>
    public class InvoiceExportParameters
    {
        public DataTable ImportDataTable { get; set; }
        public List<string> MethodOfPayments { get; set; }

        /// <summary>
        /// The payment method of the accounting program (one of Configurations.PAYMENT_METHODS) the
        /// user chose for a payment method of the file; a method not in it is taken by its name.
        /// </summary>
        public Dictionary<string, string> PaymentMethodMapping { get; } = new Dictionary<string, string>();

        public AccountingConstants AccountingConstants { get; } = new AccountingConstants();

        /// <summary>
        /// The invoices already in the accounting program: the company's outgoing-invoice table.
        /// </summary>
        public DataTable InvoiceFromAccountingSoftware { get; set; }

        public string CompanyNumber { get; set; }
        public string CompanyFolder { get; set; }

        /// <summary>
        /// The first invoice number of the export.
        /// </summary>
        public decimal AnalyticsNumber { get; set; }

        public string VatCollector27Pct { get; set; }
        public string VatCollector18Pct { get; set; }
        public string VatCollector5Pct { get; set; }
        public string VatCollector0Pct { get; set; }
        public string VatCollectorAdvance27Pct { get; set; }
        public string VatCollectorAdvance18Pct { get; set; }
        public string VatCollectorAdvance5Pct { get; set; }
        public string VatCollectorAdvance0Pct { get; set; }

        /// <summary>
        /// Whether any imported invoice was paid in cash.
        /// </summary>
        public bool IsImportCashInvoices => MethodOfPayments.Any(method => string.Equals(method, "készpénz", StringComparison.OrdinalIgnoreCase));

        public bool IsCashAccounting { get; set; }
        public bool IsExportToCashJournal { get; set; }
        public bool IsRevenueBrokenDownByVAT { get; set; }
        public bool IsUniqueCustomerLedgerAccount { get; set; }
        public bool ExemptTaxPayer { get; set; }
        public Ptgszlah Ptgszlah { get; set; }
        public int CustomerJournalNumber { get; set; }
        public int CashOnHandJournalNumber { get; set; }
        public GeneraltFeladas GeneraltFeladas { get; } = new GeneraltFeladas();
    }
}
