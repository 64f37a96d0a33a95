/*
 * Turns one invoice record from the online invoicing data schema into a flat model for display and
 * bookkeeping. When the invoice is processable, the constructor copies the header data and maps
 * the category and payment method onto local enums. It rounds totals to whole forints for HUF and
 * to two decimals for other currencies, and adds up the per-rate summary into SummaryByVatRate.
 * Analytics and AccountAssignment are built last. They receive the instance only after every other
 * property is filled, so they see a complete invoice. An unprocessable invoice keeps only its
 * number, issue date and flag, and it always reports itself as skipped.
 */
using System;
using System.Collections.Generic;
using Converter.Core;
using Converter.Core.Models;
using Converter.Core.Schemes;
using WelmeZo;

namespace Converter.NavOnlineInvoicingSystem
{
    public class Invoice
    {
        /// <summary>
        /// Keyed by the VAT key strings that GetSummaryByVatRate derives. Rates that map to the
        /// same key share one entry, and their amounts are added together.
        /// </summary>
        public Dictionary<string, SummaryLine> SummaryByVatRate { get; set; } = new Dictionary<string, SummaryLine>();

        /// <summary>
        /// A manual skip flag set through Skipped. It is only read together with Processable.
        /// </summary>
        private bool skipped;
        private readonly Company company;

        /// <summary>
        /// Leaves company null and derives nothing, so every amount, line list and helper object
        /// keeps its default.
        /// </summary>
        public Invoice()
        {
        }

        /// <summary>
        /// When processable is false, only the four header values and the company are stored.
        /// Supplier, InvoiceLines, Analytics, AccountAssigment and every amount keep their
        /// defaults.
        /// </summary>
        public Invoice(bool processable, InvoiceType invoiceType, string invoiceNumber, DateTime issueDate, Company company)
        {
            Processable = processable;
            InvoiceNumber = invoiceNumber;
            IssueDate = issueDate;
            this.company = company;

            if (processable)
            {
                InvoiceDetailType invoiceDetail = invoiceType.invoiceHead.invoiceDetail;

                Supplier = new Supplier(invoiceType.invoiceHead.supplierInfo);

                // Customer data is optional in the source, so Customer stays null when it is
                // absent.
                if (invoiceType.invoiceHead.customerInfo != null)
                    Customer = new Customer(invoiceType.invoiceHead.customerInfo);

                // A category outside these three cases leaves InvoiceCategory at its enum default.
                switch (invoiceDetail.invoiceCategory)
                {
                    case InvoiceCategoryType.NORMAL:
                        InvoiceCategory = FSInvoiceCategory.NORMAL;
                        break;

                    case InvoiceCategoryType.SIMPLIFIED:
                        InvoiceCategory = FSInvoiceCategory.SIMPLIFIED;
                        break;

                    case InvoiceCategoryType.AGGREGATE:
                        InvoiceCategory = FSInvoiceCategory.AGGREGATE;
                        break;
                }

                DeliveryDate = invoiceDetail.invoiceDeliveryDate;

                // A missing payment date falls back to the issue date, so PaymentDate always has a
                // value.
                PaymentDate = invoiceDetail.paymentDateSpecified ? invoiceDetail.paymentDate : IssueDate;

                OriginalAccoutingDeliveryDate = invoiceDetail.invoiceAccountingDeliveryDateSpecified ? (DateTime?) invoiceDetail.invoiceAccountingDeliveryDate : null;

                // Analitikaeinel mindig az original dátum jelenjen meg
                AccountingDeliveryDate = OriginalAccoutingDeliveryDate;

                // The source text of the payment method is kept separately, with "-" shown when
                // none was given.
                OriginalPaymentMehtod = invoiceDetail.paymentMethodSpecified
                    ? Utilities.ConvertPaymentMethodTypeToString(invoiceDetail.paymentMethod)
                    : "-";

                // An unspecified method defaults to TRANSFER. A specified value outside the five
                // cases leaves PaymentMethod at its enum default.
                if (invoiceDetail.paymentMethodSpecified)
                {
                    switch (invoiceDetail.paymentMethod)
                    {
                        case PaymentMethodType.TRANSFER:
                            PaymentMethod = JfizmodValue.TRANSFER;
                            break;

                        case PaymentMethodType.CASH:
                            PaymentMethod = JfizmodValue.CASH;
                            break;

                        case PaymentMethodType.CARD:
                            PaymentMethod = JfizmodValue.CARD;
                            break;

                        case PaymentMethodType.VOUCHER:
                            PaymentMethod = JfizmodValue.VOUCHER;
                            break;

                        case PaymentMethodType.OTHER:
                            PaymentMethod = JfizmodValue.OTHER;
                            break;
                    }
                }
                else
                {
                    PaymentMethod = JfizmodValue.TRANSFER;
                }

                CurrencyCode = invoiceType.invoiceHead.invoiceDetail.currencyCode;
                ExchangeRate = invoiceType.invoiceHead.invoiceDetail.exchangeRate;
                // The "#.##" format drops trailing zeros and rounds to two places. For example,
                // 392.456 with EUR gives "392.46 Ft/EUR", and 1 with HUF gives "1 Ft/HUF".
                ExchangeRateWithCurrencyCode = ExchangeRate.ToString("#.##") + " Ft/" + CurrencyCode;

                // Az aktuális információt az NAV-ról vesszük.
                OriginalCashAccountingIndicator = invoiceDetail.cashAccountingIndicator;
                CashAccountingIndicator = OriginalCashAccountingIndicator;

                OriginalSmallBusinessIndicator = invoiceDetail.smallBusinessIndicator;
                SmallBusinessIndicator = OriginalSmallBusinessIndicator;

                InvoiceLines = new List<InvoiceLine>();
                foreach (LineType lineType in invoiceType.invoiceLines)
                {
                    InvoiceLines.Add(new InvoiceLine(lineType));
                }

                // All invoice-level amounts are read from the first summary item, taken as the
                // normal summary type.
                SummaryNormalType summaryNormalType = invoiceType.invoiceSummary.Items[0] as SummaryNormalType;
                decimal grossAmount;
                decimal grossAmountHuf;
                // Gross totals come from the explicit gross data when it is present. Otherwise
                // they are rebuilt from net plus VAT, for example 1000 + 270 = 1270.
                if (invoiceType.invoiceSummary.summaryGrossData != null)
                {
                    grossAmount = invoiceType.invoiceSummary.summaryGrossData.invoiceGrossAmount;
                    grossAmountHuf = invoiceType.invoiceSummary.summaryGrossData.invoiceGrossAmountHUF;
                }
                else
                {
                    grossAmount = summaryNormalType.invoiceNetAmount + summaryNormalType.invoiceVatAmount;
                    grossAmountHuf = summaryNormalType.invoiceNetAmountHUF + summaryNormalType.invoiceVatAmountHUF;
                }

                // HUF invoices are rounded to whole units away from zero, so 1234.5 becomes 1235.
                // Other currencies use two decimals with the default to-even rounding, so 10.125
                // becomes 10.12.
                if (CurrencyCode == "HUF")
                {
                    SalesType = SalesType.B;
                    NetAmount = Math.Round(summaryNormalType.invoiceNetAmount, MidpointRounding.AwayFromZero);
                    VatAmount = Math.Round(summaryNormalType.invoiceVatAmount, MidpointRounding.AwayFromZero);
                    GrossAmount = Math.Round(grossAmount, MidpointRounding.AwayFromZero);
                }
                else
                {
                    SalesType = SalesType.X;
                    NetAmount = Math.Round(summaryNormalType.invoiceNetAmount, 2);
                    VatAmount = Math.Round(summaryNormalType.invoiceVatAmount, 2);
                    GrossAmount = Math.Round(grossAmount, 2);
                }

                // The forint counterparts are rounded to whole forints whatever the invoice
                // currency is.
                NetAmountHuf = Math.Round(summaryNormalType.invoiceNetAmountHUF, MidpointRounding.AwayFromZero);
                VatAmountHuf = Math.Round(summaryNormalType.invoiceVatAmountHUF, MidpointRounding.AwayFromZero);
                GrossAmountHuf = Math.Round(grossAmountHuf, MidpointRounding.AwayFromZero);

                // This must run after CurrencyCode is set, because each SummaryLine rounds its
                // amounts according to the currency code it is given.
                GetSummaryByVatRate(invoiceType);

                Analytics = new Analytics(this, company);
                AccountAssigment = new AccountAssignment(this, company);
            }
        }

        public bool Processable { get; set; }

        public bool Skipped
        {
            // An unprocessable invoice always counts as skipped, and setting false cannot change
            // that. The setter only matters for processable invoices.
            get { return !Processable || skipped; }
            set { skipped = value; }
        }

        public string InvoiceNumber { get; set; }

        public DateTime IssueDate { get; set; }

        public Supplier Supplier { get; set; }

        public Customer Customer { get; set; }

        // -------------------------------------------
        public string PartnerNameInAccoutingSoftware { get; set; }

        public FSInvoiceCategory InvoiceCategory { get; set; }

        public DateTime DeliveryDate { get; set; }

        public DateTime PaymentDate { get; set; }

        public DateTime? OriginalAccoutingDeliveryDate { get; set; }

        public DateTime? AccountingDeliveryDate { get; set; }

        public String OriginalPaymentMehtod { get; set; }

        public JfizmodValue PaymentMethod { get; set; }

        public string CurrencyCode { get; set; }

        public decimal ExchangeRate { get; set; }

        /// <summary>
        /// Get-only, so it is assigned only inside the processable branch of the constructor.
        /// </summary>
        public string ExchangeRateWithCurrencyCode { get; }

        public bool OriginalCashAccountingIndicator { get; set; }

        public bool CashAccountingIndicator { get; set; }

        public bool OriginalSmallBusinessIndicator { get; set; }

        public bool SmallBusinessIndicator { get; set; }

        public DateTime? VatLiabilityDate { get; set; }

        public SalesType SalesType { get; set; }

        public decimal NetAmount { get; set; }

        public decimal NetAmountHuf { get; set; }

        public decimal VatAmount { get; set; }

        public decimal VatAmountHuf { get; set; }

        public decimal GrossAmount { get; set; }

        public decimal GrossAmountHuf { get; set; }

        /// <summary>
        /// Null for unprocessable invoices and for the parameterless constructor.
        /// </summary>
        public List<InvoiceLine> InvoiceLines { get; }

        public Analytics Analytics { get; }

        public AccountAssignment AccountAssigment { get; }
        // -------------------------------------------

        public bool IsPaymentMethodCash
        {
            get { return PaymentMethod == JfizmodValue.CASH; }
        }

        public bool IsPayMentMethodDeferredCashPayment
        {
            // The constructor never maps to DEFERRED_CASH_PAYMENT, so this is true only if
            // PaymentMethod is set to it afterwards.
            get { return PaymentMethod == JfizmodValue.DEFERRED_CASH_PAYMENT; }
        }

        /// <summary>
        /// True only when the account assignment balances to zero while its credit amount differs
        /// from the analytics gross forint total. For example, balance 0, analytics 1270 and credit
        /// 1200 gives true.
        /// </summary>
        public bool AnalitikaEsKonyvelesElter
        {
            get
            {
                // The UseUjegysz company setting and skipped invoices short-circuit to false
                // before Analytics or AccountAssigment are touched.
                if (company.UseUjegysz || Skipped)
                    return false;

                // A cash invoice with no analytics items gives false when the company books cash
                // invoices only to the cash journal.
                if (company.IsCashInvoiceAddToOnlyToCashJournalAccounting
                    && IsPaymentMethodCash
                    && Analytics.AnalyticsItems.Count == 0)
                {
                    return false;
                }

                if (AccountAssigment.Balance == decimal.Zero && Analytics.GrossAmountHuf != AccountAssigment.CreditAmout)
                    return true;

                return false;
            }
        }

        // -------------------------------------------
        private void GetSummaryByVatRate(InvoiceType invoiceType)
        {
            // Walks the per-rate breakdown of the first summary item and folds each rate into
            // SummaryByVatRate.
            foreach (SummaryByVatRateType summaryByVatRateType in
                (invoiceType.invoiceSummary.Items[0] as SummaryNormalType).summaryByVatRate)
            {
                string vatKey = null;

                // Margin-scheme, exempt and out-of-scope rates share the 0% key, and domestic
                // reverse charge uses the FA key. A percentage is scaled from a fraction and
                // rounded to a whole number, so 0.27 gives the key "27".
                switch (summaryByVatRateType.vatRate.ItemElementName)
                {
                    case ItemChoiceType1.marginSchemeNoVat:
                    case ItemChoiceType1.marginSchemeVat:
                    case ItemChoiceType1.vatExemption:
                    case ItemChoiceType1.vatOutOfScope:
                        vatKey = Configurations.PCT_0_VAT_KEY;
                        break;

                    case ItemChoiceType1.vatDomesticReverseCharge:
                        vatKey = Configurations.PCT_FA_VAT_KEY;
                        break;

                    case ItemChoiceType1.vatPercentage:
                        vatKey = Math.Round(decimal.Parse(summaryByVatRateType.vatRate.Item.ToString()) * 100, 0).ToString();
                        // The one-digit 5 and 7 percent keys are replaced by their zero-padded
                        // constants; other percentages stay as plain numbers.
                        vatKey = vatKey == "5" ? GlobalString.PCT_5_VAT_KEY : vatKey == "7" ? Configurations.PCT_07_VAT_KEY : vatKey;
                        break;
                }

                // Several source rates can map to one key, for example an exemption and an
                // out-of-scope rate. Their amounts are then added into the same line instead of
                // being added twice.
                if (SummaryByVatRate.ContainsKey(vatKey))
                {
                    SummaryByVatRate[vatKey].NetAmount += summaryByVatRateType.vatRateNetData.vatRateNetAmount;
                    SummaryByVatRate[vatKey].VatAmount += summaryByVatRateType.vatRateVatData.vatRateVatAmount;

                    SummaryByVatRate[vatKey].NetAmountHuf += summaryByVatRateType.vatRateNetData.vatRateNetAmountHUF;
                    SummaryByVatRate[vatKey].VatAmountHuf += summaryByVatRateType.vatRateVatData.vatRateVatAmountHUF;

                    // When gross data is missing, gross is rebuilt from VAT plus net, just as for
                    // the invoice totals.
                    if (summaryByVatRateType.vatRateGrossData == null)
                    {
                        SummaryByVatRate[vatKey].GrossAmount += summaryByVatRateType.vatRateVatData.vatRateVatAmount +
                                                                summaryByVatRateType.vatRateNetData.vatRateNetAmount;
                        SummaryByVatRate[vatKey].GrossAmountHuf +=
                            summaryByVatRateType.vatRateVatData.vatRateVatAmountHUF +
                            summaryByVatRateType.vatRateNetData.vatRateNetAmountHUF;
                    }
                    else
                    {
                        SummaryByVatRate[vatKey].GrossAmount += summaryByVatRateType.vatRateGrossData.vatRateGrossAmount;
                        SummaryByVatRate[vatKey].GrossAmountHuf +=
                            summaryByVatRateType.vatRateGrossData.vatRateGrossAmountHUF;
                    }
                }
                else
                {
                    // The new line gets the invoice currency code so that its getters choose
                    // whole-unit or two-decimal rounding. VatKey is not set here.
                    SummaryLine summaryLine = new SummaryLine
                    {
                        CurrencyCode = CurrencyCode,
                        NetAmount = summaryByVatRateType.vatRateNetData.vatRateNetAmount,
                        NetAmountHuf = summaryByVatRateType.vatRateNetData.vatRateNetAmountHUF,
                        VatAmount = summaryByVatRateType.vatRateVatData.vatRateVatAmount,
                        VatAmountHuf = summaryByVatRateType.vatRateVatData.vatRateVatAmountHUF
                    };
                    if (summaryByVatRateType.vatRateGrossData == null)
                    {
                        summaryLine.GrossAmount = summaryByVatRateType.vatRateVatData.vatRateVatAmount +
                                                  summaryByVatRateType.vatRateNetData.vatRateNetAmount;
                        summaryLine.GrossAmountHuf = summaryByVatRateType.vatRateVatData.vatRateVatAmountHUF +
                                                     summaryByVatRateType.vatRateNetData.vatRateNetAmountHUF;
                    }
                    else
                    {
                        summaryLine.GrossAmount = summaryByVatRateType.vatRateGrossData.vatRateGrossAmount;
                        summaryLine.GrossAmountHuf = summaryByVatRateType.vatRateGrossData.vatRateGrossAmountHUF;
                    }

                    SummaryByVatRate.Add(vatKey, summaryLine);
                }
            }
        }
    }
}
