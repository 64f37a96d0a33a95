namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// The invoice grid shows these names: B for forint and X for foreign-currency invoices, as
    /// Invoice sets them; A is only chosen by the user.
    /// </summary>
    public enum SalesType
    {
        A,
        B,
        X
    }
}
