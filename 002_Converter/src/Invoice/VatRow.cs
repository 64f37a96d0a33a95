namespace Converter.Invoice
{
    /// <summary>
    /// An invoice's amounts at one VAT rate.
    /// </summary>
    public class VatRow
    {
        public string VatRate { get; set; }
        public decimal NetPrice { get; set; }
        public decimal VatValue { get; set; }
        public decimal GrossPrice { get; set; }
    }
}
