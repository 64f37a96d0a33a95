namespace Converter.Core.Models
{
    /// <summary>
    /// Stored as INT; 0 is the default the version-4 migration gives existing companies.
    /// </summary>
    public enum VatAccountingMethod
    {
        NORMAL = 0,
        VAT_EXEMPTION = 1,
        CASH_ACCOUNTING = 2
    }
}
