using System;
using System.Collections.Generic;

namespace Converter.Invoice
{
    /// <summary>
    /// One outgoing invoice as an importer reads it; the import table gets one row of it.
    /// </summary>
    public class Invoice
    {
        public string InvoiceNumber { get; set; }
        public bool IsAdvance { get; set; }
        public DateTime IssueDate { get; set; }
        public DateTime DeliveryDate { get; set; }
        public DateTime ExpiryDate { get; set; }
        public DateTime InvoiceAccountingDeliveryDate { get; set; }
        public string Currency { get; set; }
        public decimal NetTotal { get; set; }
        public decimal VatTotal { get; set; }
        public decimal GrossTotal { get; set; }
        public string MethodOfPayment { get; set; }
        public bool IsNotVatRecord { get; set; }
        public Customer Customer { get; set; } = new Customer();

        /// <summary>
        /// Keyed by the GlobalStrings.PCT_*_VAT_RATE keys.
        /// </summary>
        public Dictionary<string, VatRow> VatRows { get; } = new Dictionary<string, VatRow>();
    }
}
