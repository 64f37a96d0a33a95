namespace Converter.Core.Models
{
    /// <summary>
    /// Where cash invoices are booked. Stored as INT; 0 is the default the version-4 migration
    /// gives existing companies.
    /// </summary>
    public enum CashInvoiceAccountingMethod
    {
        ONLY_SUPPLIER_JOURNAL_ACCOUNTING = 0,
        ONLY_CASH_JOURNAL_ACCOUNTING = 1,
        ANALYTICS_AND_ACCOUNTING = 2
    }
}
