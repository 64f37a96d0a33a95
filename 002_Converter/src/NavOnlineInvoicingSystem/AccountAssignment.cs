using System;
using System.Collections.Generic;
using System.Linq;
using Converter.Core.Models;

namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// The ledger posting of an incoming invoice in forints, built from the invoice's amounts. The
    /// first line credits the supplier with the gross amount; the others debit the cost and the
    /// deductible VAT of each VAT key and a rounding difference under 10 forints. Cost accounts
    /// start empty, and the accounts come from the company's defaults.
    /// </summary>
    public class AccountAssignment
    {
        public AccountAssignment(Invoice invoice, Company company)
        {
            GeneralLedgerTransactionLines.Add(new GeneralLedgerTransactionLine
            {
                TK = TKType.K,
                GeneralLedgerAccount = invoice.CurrencyCode == "HUF" ? company.DomesticSuppliersInHufGLA : company.DomesticSuppliersInForeignCurrencyGLA,
                Amount = invoice.GrossAmountHuf
            });

            foreach (var item in invoice.SummaryByVatRate)
            {
                // A VAT-exempt company cannot deduct VAT, so its VAT is part of the cost.
                if (company.IsVatExemption)
                {
                    AddDebitLine(string.Empty, item.Value.GrossAmountHuf, string.Empty, string.Empty);
                }
                else
                {
                    AddDebitLine(string.Empty, item.Value.NetAmountHuf, "LA", item.Key);
                    if (item.Value.VatAmountHuf != 0)
                        AddDebitLine(company.DeductibleVatOfDomesticServicesGLA, item.Value.VatAmountHuf, "LF", item.Key);
                }
            }

            // As in Analytics, only differences strictly between -10 and 10 are absorbed; a larger
            // one leaves the posting unbalanced.
            var difference = -Balance;
            if (difference != 0 && Math.Abs(difference) < 10m)
                AddDebitLine(company.RoundingDefferenceGLA, difference, string.Empty, string.Empty);
        }

        public List<GeneralLedgerTransactionLine> GeneralLedgerTransactionLines { get; } = new List<GeneralLedgerTransactionLine>();

        /// <summary>
        /// Debits minus credits; zero when the posting balances.
        /// </summary>
        public decimal Balance => GeneralLedgerTransactionLines.Sum(l => l.TK == TKType.T ? l.Amount : -l.Amount);

        public decimal CreditAmout => GeneralLedgerTransactionLines.Where(l => l.TK == TKType.K).Sum(l => l.Amount);

        private void AddDebitLine(string account, decimal amount, string vatDirection, string vatRate)
        {
            GeneralLedgerTransactionLines.Add(new GeneralLedgerTransactionLine
            {
                TK = TKType.T,
                GeneralLedgerAccount = account,
                Amount = amount,
                VatDirection = vatDirection,
                VatRate = vatRate
            });
        }
    }
}
