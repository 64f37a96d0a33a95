/*
 * Extends Invoice with one string property, CurrencyInvoiceType.
 */
namespace Converter.Invoice
{
    public class CurrencyInvoice : Invoice
    {
        public string CurrencyInvoiceType { get; set; }
    }
}
