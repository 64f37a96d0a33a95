/*
 * Holds the totals of one VAT-rate bucket. It keeps the raw values and rounds them only when they
 * are read: HUF amounts to whole units away from zero, other currencies to two decimals.
 * CurrencyCode therefore has to be set before reading. A compound assignment such as NetAmount +=
 * x reads the rounded value first. In HUF, 100.4 followed by += 100.4 stores 200.4 and reads 200.
 */
using System;

namespace Converter.NavOnlineInvoicingSystem
{
    public class SummaryLine
    {
        private decimal netAmount;
        private decimal netAmountHuf;
        private decimal vatAmount;
        private decimal vatAmountHuf;
        private decimal grossAmount;
        private decimal grossAmountHuf;

        public string CurrencyCode { get; set; }

        public string VatKey { get; set; }

        public decimal NetAmount
        {
            get { return CurrencyCode == "HUF" ? Math.Round(netAmount, MidpointRounding.AwayFromZero) : Math.Round(netAmount, 2); }
            set { netAmount = value; }
        }

        public decimal NetAmountHuf
        {
            // Forint counterparts always round to whole forints, whatever CurrencyCode holds.
            get { return Math.Round(netAmountHuf, MidpointRounding.AwayFromZero); }
            set { netAmountHuf = value; }
        }

        public decimal VatAmount
        {
            get { return CurrencyCode == "HUF" ? Math.Round(vatAmount, MidpointRounding.AwayFromZero) : Math.Round(vatAmount, 2); }
            set { vatAmount = value; }
        }

        public decimal VatAmountHuf
        {
            get { return Math.Round(vatAmountHuf, MidpointRounding.AwayFromZero); }
            set { vatAmountHuf = value; }
        }

        public decimal GrossAmount
        {
            get { return CurrencyCode == "HUF" ? Math.Round(grossAmount, MidpointRounding.AwayFromZero) : Math.Round(grossAmount, 2); }
            set { grossAmount = value; }
        }

        public decimal GrossAmountHuf
        {
            get { return Math.Round(grossAmountHuf, MidpointRounding.AwayFromZero); }
            set { grossAmountHuf = value; }
        }
    }
}
