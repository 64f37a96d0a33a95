namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// One ledger line of an account assignment, edited in place by the account assignment grid.
    /// </summary>
    public class GeneralLedgerTransactionLine
    {
        public TKType TK { get; set; }

        public string GeneralLedgerAccount { get; set; } = string.Empty;

        public decimal Amount { get; set; }

        public string VatDirection { get; set; } = string.Empty;

        public string VatRate { get; set; } = string.Empty;

        public string VatCollector { get; set; } = string.Empty;

        public string Collector { get; set; } = string.Empty;
    }
}
