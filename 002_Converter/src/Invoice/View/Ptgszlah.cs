namespace Converter.Invoice.View
{
    /// <summary>
    /// Which exported invoices get the PTGSZLAH mark.
    /// </summary>
    public enum Ptgszlah
    {
        NOT,
        ALL,
        ONLY_CASH
    }
}
