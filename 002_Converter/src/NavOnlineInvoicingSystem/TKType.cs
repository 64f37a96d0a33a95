namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// Side of a ledger line: T is debit (tartozik), K is credit (követel).
    /// </summary>
    public enum TKType
    {
        T,
        K
    }
}
