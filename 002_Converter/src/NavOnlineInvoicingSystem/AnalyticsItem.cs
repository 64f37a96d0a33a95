using System;

namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// One VAT key of the analytics. Gross and forint amounts follow from the net and VAT amounts;
    /// forint amounts are whole forints, rounded half away from zero.
    /// </summary>
    public class AnalyticsItem
    {
        public string VatKey { get; set; }

        public string CurrencyCode { get; set; }

        public decimal ExchangeRate { get; set; }

        public decimal NetAmount { get; set; }

        public decimal VatAmount { get; set; }

        public string DeductibleVatCollector { get; set; }

        public string PayableVatCollector { get; set; }

        public decimal GrossAmount => NetAmount + VatAmount;

        public decimal NetAmountHuf => ToHuf(NetAmount);

        public decimal VatAmountHuf => ToHuf(VatAmount);

        /// <summary>
        /// The sum of the rounded forint parts, so it matches the net and VAT written beside it.
        /// </summary>
        public decimal GrossAmountHuf => NetAmountHuf + VatAmountHuf;

        private decimal ToHuf(decimal amount)
        {
            return Math.Round(CurrencyCode == "HUF" ? amount : amount * ExchangeRate, MidpointRounding.AwayFromZero);
        }
    }
}
