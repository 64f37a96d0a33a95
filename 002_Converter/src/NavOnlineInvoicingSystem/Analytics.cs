/*
 * Turns an invoice's per-VAT-key summary into a list of analytics items, assigning each one
 * collector codes from the company settings, and derives net, VAT and gross totals from that list.
 * GenerateAnalyticsItems fills the list and sets RoundingAmount; the totals are computed on demand
 * from the list's current contents. AddNewItemToAnalyticsItems and RemoveLastItem adjust the list
 * afterwards.
 */
using System.Collections.Generic;
using System.Linq;
using Converter.Core.Models;
using static Converter.Core.Configurations;

namespace Converter.NavOnlineInvoicingSystem
{
    public class Analytics
    {
        private readonly Invoice invoice;
        private readonly Company company;
        public List<AnalyticsItem> AnalyticsItems { get; } = new List<AnalyticsItem>();

        public Analytics(Invoice invoice, Company company)
        {
            this.invoice = invoice;
            this.company = company;
        }

        /// <summary>
        /// True as soon as any item carries PCT_FA_VAT_KEY; false for an empty list.
        /// </summary>
        public bool IsVatDomesticReverseCharge
        {
            get
            {
                foreach (var i in AnalyticsItems)
                {
                    if (i.VatKey == PCT_FA_VAT_KEY)
                        return true;
                }
                return false;
            }
        }

        public decimal NetAmount => AnalyticsItems.Sum(i => i.NetAmount);
        public decimal VatAmount => AnalyticsItems.Sum(i => i.VatAmount);
        /// <summary>
        /// Only HUF invoices add RoundingAmount to the gross total, while GrossAmountHuf always
        /// adds it.
        /// </summary>
        public decimal GrossAmount => invoice.CurrencyCode == "HUF" ? AnalyticsItems.Sum(i => i.GrossAmount) + RoundingAmount : AnalyticsItems.Sum(i => i.GrossAmount);

        public decimal NetAmountHuf => AnalyticsItems.Sum(i => i.NetAmountHuf);
        public decimal VatAmountHuf => AnalyticsItems.Sum(i => i.VatAmountHuf);
        public decimal GrossAmountHuf => AnalyticsItems.Sum(i => i.GrossAmountHuf) + RoundingAmount;
        /// <summary>
        /// Starts at zero and is set only by GenerateAnalyticsItems or an outside caller.
        /// </summary>
        public decimal RoundingAmount { get; set; }

        public void GenerateAnalyticsItems()
        {
            // Under this condition the method returns with no items added and RoundingAmount left
            // unchanged.
            if (company.IsCashInvoiceAddToOnlyToCashJournalAccounting && invoice.IsPaymentMethodCash && invoice.SalesType == SalesType.B && !invoice.SummaryByVatRate.ContainsKey(PCT_FA_VAT_KEY))
            {
                return;
            }

            // When true, several keys get a deductible collector; company.IsVatExemption always
            // forces it false.
            var compressedAnalyticsItems = (invoice.CashAccountingIndicator || invoice.SalesType == SalesType.A ||
                                            company.UseUjegysz || company.IsCashAccounting) && !company.IsVatExemption;

            foreach (var item in invoice.SummaryByVatRate)
            {
                AddAnalyticsItem(compressedAnalyticsItems, item);
            }

            // RoundingAmount is still zero on a first call, so this is the raw gap; e.g. invoice
            // 1003 against an item sum of 1000 gives 3.
            var difference = invoice.GrossAmountHuf - GrossAmountHuf;

            // Both bounds are exclusive, so a gap of 10 or more in either direction leaves
            // RoundingAmount as it was.
            if (difference > -10m && difference < 10m)
                RoundingAmount = difference;
        }

        private void AddAnalyticsItem(bool compressedAnalyticsItems, KeyValuePair<string, SummaryLine> item)
        {
            var analyticsItem = new AnalyticsItem
            {
                CurrencyCode = invoice.CurrencyCode,
                ExchangeRate = invoice.ExchangeRate,
                VatKey = item.Key,
                NetAmount = item.Value.NetAmount,
                VatAmount = item.Value.VatAmount,
                DeductibleVatCollector = string.Empty,
                PayableVatCollector = string.Empty
            };

            if (item.Key == PCT_27_VAT_KEY)
            {
                // The 27, 18, 05, 20 and 25 keys all depend only on the compressed flag.
                analyticsItem.DeductibleVatCollector = compressedAnalyticsItems ? VAT_COLLECTOR_66 : string.Empty;
            }
            else if (item.Key == PCT_18_VAT_KEY)
            {
                analyticsItem.DeductibleVatCollector = compressedAnalyticsItems ? VAT_COLLECTOR_65 : string.Empty;
            }
            else if (item.Key == PCT_05_VAT_KEY)
            {
                analyticsItem.DeductibleVatCollector = compressedAnalyticsItems ? VAT_COLLECTOR_64 : string.Empty;
            }
            else if (item.Key == PCT_0_VAT_KEY)
            {
                analyticsItem.DeductibleVatCollector = string.Empty;
            }
            else if (item.Key == PCT_07_VAT_KEY)
            {
                // The 07 and 12 keys use a narrower test that ignores CashAccountingIndicator and
                // IsCashAccounting.
                analyticsItem.DeductibleVatCollector = (invoice.SalesType == SalesType.A || company.UseUjegysz) && !company.IsVatExemption ? VAT_COLLECTOR_72 : string.Empty;
            }
            else if (item.Key == PCT_12_VAT_KEY)
            {
                analyticsItem.DeductibleVatCollector = (invoice.SalesType == SalesType.A || company.UseUjegysz) && !company.IsVatExemption ? VAT_COLLECTOR_73 : string.Empty;
            }
            else if (item.Key == PCT_20_VAT_KEY || item.Key == PCT_25_VAT_KEY)
            {
                analyticsItem.DeductibleVatCollector = compressedAnalyticsItems ? VAT_COLLECTOR_75 : string.Empty;
            }
            else if (item.Key == PCT_FA_VAT_KEY)
            {
                // PCT_FA is the only key that gets a payable collector, and both of its collectors
                // are cleared only by VAT exemption.
                analyticsItem.DeductibleVatCollector = company.IsVatExemption ? string.Empty : VAT_COLLECTOR_66;
                analyticsItem.PayableVatCollector = company.IsVatExemption ? string.Empty : VAT_COLLECTOR_29;
            }

            // Keys not matched above are still added, with both collectors empty.
            AnalyticsItems.Add(analyticsItem);
        }

        public void AddNewItemToAnalyticsItems()
        {
            // Each call adds at most one zero item, and only while there are fewer than four
            // items.
            if (AnalyticsItems.Count < 4)
            {
                var item = new AnalyticsItem
                {
                    VatKey = PCT_0_VAT_KEY,
                    CurrencyCode = invoice.CurrencyCode,
                    ExchangeRate = invoice.ExchangeRate,
                    NetAmount = decimal.Zero,
                    VatAmount = decimal.Zero,
                    DeductibleVatCollector = string.Empty,
                    PayableVatCollector = string.Empty
                };
                AnalyticsItems.Add(item);
            }
        }

        public void RemoveLastItem()
        {
            // For cash invoices with this company flag the last item may be removed, leaving the
            // list empty. Otherwise at least one item is always kept.
            if (invoice.IsPaymentMethodCash && company.IsCashInvoiceAddToOnlyToCashJournalAccounting && AnalyticsItems.Count > 0)
            {
                AnalyticsItems.RemoveAt(AnalyticsItems.Count - 1);
            }
            else
            {
                if (AnalyticsItems.Count > 1)
                {
                    AnalyticsItems.RemoveAt(AnalyticsItems.Count - 1);
                }
            }
        }

        public decimal CalculateRoundingAmount()
        {
            // Moves GrossAmount to the nearest multiple of 5 and returns the offset; e.g. 1002
            // gives 200.4, which rounds to 200, so the result is 1000 - 1002 = -2. decimal.Round
            // sends midpoints to even, so 12.5 gives 2.5, which rounds to 2, for a result of -2.5.
            return decimal.Round(GrossAmount / 5.0m) * 5 - GrossAmount;
        }
    }
}
