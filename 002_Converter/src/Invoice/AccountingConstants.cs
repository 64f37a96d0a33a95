/*
 * Holds a set of ledger account codes and journal identifiers as plain strings, read from the
 * first row of a DataTable whose column names come from the statically imported GlobalStrings
 * constants. A caller creates an instance and then calls one of two loaders: one for the current
 * database and one for a previous year's database. Both loaders read the same columns into the
 * same properties, and each call overwrites every property, so nothing from an earlier load
 * survives. Before either loader runs, every property is null. Apart from statement order, the
 * loaders differ only in which properties stay null when their cell holds DBNull.
 */
using System;
using System.Data;
using static Converter.Common.GlobalStrings;

namespace Converter.Invoice
{
    /// <summary>
    /// Mutable holder with no constructor logic and no validation; its values are exactly what the
    /// chosen loader copied from the table row, or whatever a caller later assigns through the
    /// public setters.
    /// </summary>
    public class AccountingConstants
    {
        /// <summary>
        /// Copies row 0 of the table into every property. An empty table makes the Rows indexer
        /// throw IndexOutOfRangeException, and a null table throws NullReferenceException.
        /// Field&lt;string&gt; throws ArgumentException when a named column is absent and
        /// InvalidCastException when a column does not hold strings. Rows after the first are
        /// ignored, so with several rows only the first row's settings take effect.
        /// </summary>
        public void SetAccountingConstantsFromDatabase(DataTable dt)
        {
            // Only this first row is consulted; every assignment below reads from it, so the row's
            // column set must cover every constant used in this method.
            DataRow d = dt.Rows[0];

            // Field<string> returns null for a DBNull cell, and the ?? fallback turns that into an
            // empty string. For example, a blank customer journal cell gives CustomerJournal the
            // value "" rather than null, so later string operations on it do not throw. Most
            // assignments in this method use the same pattern.
            CustomerJournal = d.Field<string>(CUSTOMER_JOURNAL_COLUMN_NAME) ?? "";
            CustomerLA = d.Field<string>(CUSTOMER_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashOnHandJournal = d.Field<string>(CASH_ON_HAND_JOURNAL_COLUMN_NAME) ?? "";
            CashOnHandLA = d.Field<string>(CASH_ON_HAND_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct27RevenueLA = d.Field<string>(REVENUE_27_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct18RevenueLA = d.Field<string>(REVENUE_18_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct5RevenueLA = d.Field<string>(REVENUE_5_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct0RevenueLA = d.Field<string>(REVENUE_0_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct27VatLA = d.Field<string>(VAT_27_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct18VatLA = d.Field<string>(VAT_18_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct5VatLA = d.Field<string>(VAT_5_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            // The four Gyujto_ values are read from their own GYUJTO_ columns, one per rate of 27,
            // 18, 5 and 0, and get the same empty-string fallback as the revenue accounts above.
            Gyujto_27 = d.Field<string>(GYUJTO_27_COLUMN_NAME) ?? "";
            Gyujto_18 = d.Field<string>(GYUJTO_18_COLUMN_NAME) ?? "";
            Gyujto_5 = d.Field<string>(GYUJTO_5_COLUMN_NAME) ?? "";
            Gyujto_0 = d.Field<string>(GYUJTO_0_COLUMN_NAME) ?? "";
            VatLA = d.Field<string>(VAT_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BillsForCollectionRevenueLA = d.Field<string>(BILLS_FOR_COLLECTION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            TransferRevenueLA = d.Field<string>(TRANSFER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            ChequeRevenueLA = d.Field<string>(CHEQUE_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashRevenueLA = d.Field<string>(CASH_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashOfDeliverRevenueLA = d.Field<string>(CASH_OF_DELIVERY_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CreditCardRevenueLA = d.Field<string>(CREDIT_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CompensationRevenueLA = d.Field<string>(COMPENSATION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            OtherRevenueLA = d.Field<string>(OTHER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BankCardRevenueLA = d.Field<string>(BANK_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            DeferredCashPaymentRevenueLA = d.Field<string>(DEFERRED_CASH_PAY_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            PayPalRevenueLA = d.Field<string>(PAYPAL_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            SzepCardRevenueLA = d.Field<string>(SZEP_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            VoucherRevenueLA = d.Field<string>(VOUCHER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BarionRevenueLA = d.Field<string>(BARION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BarterReveneuLA = d.Field<string>(BARTER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            PositiveRoundingLA = d.Field<string>(POSITIVE_ROUNDING_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            NegativeRoundingLA = d.Field<string>(NEGATIVE_ROUNDING_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            // These five advance-account assignments have no ?? fallback. A DBNull cell therefore
            // leaves Pct27AdvanceLA, Pct18AdvanceLA, Pct5AdvanceLA, Pct0AdvanceLA and AdvanceLA
            // null after this loader, while the previous-year loader gives them an empty string.
            // Code reading them after this method must allow for null.
            Pct27AdvanceLA = d.Field<string>(ADVANCE_27_LEDGER_ACCOUNT_COLUMN_NAME);
            Pct18AdvanceLA = d.Field<string>(ADVANCE_18_LEDGER_ACCOUNT_COLUMN_NAME);
            Pct5AdvanceLA = d.Field<string>(ADVANCE_5_LEDGER_ACCOUNT_COLUMN_NAME);
            Pct0AdvanceLA = d.Field<string>(ADVANCE_0_LEDGER_ACCOUNT_COLUMN_NAME);
            AdvanceLA = d.Field<string>(ADVANCE_LEDGER_ACCOUNT_COLUMN_NAME);
            // From here on the fallback is written as string.Empty instead of the literal; the
            // resulting value is the same empty string.
            ForeignCustomerJournal = d.Field<string>(FOREIGN_CUSTOMER_JOURNAL_COLUMN_NAME) ?? string.Empty;
            DomesticReceivablesInForeignCurrencyLA = d.Field<string>(DOMESTIC_RECEIVABLES_IN_FOREIGN_CURRENCY_LA_COLUMN_NAME) ?? string.Empty;
            ForeignReceivablesHufLA = d.Field<string>(FOREIGN_RECEIVABLES_HUF_LA_COLUMN_NAME) ?? string.Empty;
            ForeignReceivablesInForeignCurrencyLA = d.Field<string>(FOREIGN_RECEIVABLES_IN_FOREIGN_CURRENCY_LA_COLUMN_NAME) ?? string.Empty;
            // The net-revenue accounts come in four domestic rate variants (27, 18, 5, 0) plus EU
            // and export variants for goods and for service delivery. Each variant is read from
            // its own column, so one rate can be blank while the others are set.
            NetRevenueFromDomesticSales27PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_27PCT_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales18PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_18PCT_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales5PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_5PCT_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales0PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_0PCT_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromEUSalesLA = d.Field<string>(NET_REVENUE_FROM_EU_SALES_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromEUServiceDeliveryLA = d.Field<string>(NET_REVENUE_FROM_EU_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromExportSalesLA = d.Field<string>(NET_REVENUE_FROM_EXPORT_SALES_LA_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromExportServiceDeliveryLA = d.Field<string>(NET_REVENUE_FROM_EXPORT_SERVICE_DELVIERY_LA_COLUMN_NAME) ?? string.Empty;
            PayableVatLA = d.Field<string>(PAYABLE_VAT_LA_COLUMN_NAME) ?? string.Empty;
            // The received-advance accounts mirror the eight net-revenue variants above, one
            // column each. A blank cell gives an empty string here, unlike the five advance
            // properties assigned earlier in this method.
            AdvancesReceivedFromDomesticSales27PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_27PCT_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromDomesticSales18PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_18PCT_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromDomesticSales5PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_5PCT_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromDomesticSales0PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_0PCT_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromEUSalesLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EU_SALES_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromEUServiceDeliveryLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EU_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromExportSalesLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EXPORT_SALES_LA_COLUMN_NAME) ?? string.Empty;
            AdvancesReceivedFromExportServiceDeliveryLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EXPORT_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? string.Empty;
            // The eight collector values also mirror the net-revenue variants, and here all of
            // them fall back to an empty string. In the previous-year loader, the four domestic
            // ones do not.
            NetRevenueFromEUSalesCollector = d.Field<string>(NET_REVENUE_FROM_EU_SALES_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromEUServiceDeliveryCollector = d.Field<string>(NET_REVENUE_FROM_EU_SERVICE_DELIVERY_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromExportSalesCollector = d.Field<string>(NET_REVENUE_FROM_EXPORT_SALES_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromExportServiceDeliveryCollector = d.Field<string>(NET_REVENUE_FROM_EXPORT_SERVICE_DELIVERY_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales27PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_27_PCT_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales18PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_18_PCT_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales5PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_5_PCT_COLLECTOR_COLUMN_NAME) ?? string.Empty;
            NetRevenueFromDomesticSales0PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_0_PCT_COLLECTOR_COLUMN_NAME) ?? string.Empty;
        }

        /// <summary>
        /// Fills the same properties from the same column constants, so a previous year's table
        /// must expose the same column names as the current one. The preconditions and exceptions
        /// match the current-year loader: it reads row 0 only and throws on an empty or null table,
        /// a missing column, or a non-string column. Calling it after the other loader replaces
        /// every value that loader set.
        /// </summary>
        public void SetAccountingConstanstFromPreviosYearsDatabase (DataTable dt)
        {
            DataRow d = dt.Rows[0];

            // The same DBNull-to-empty-string rule as in the current-year loader applies to nearly
            // every line here, written with the literal throughout.
            CustomerJournal = d.Field<string>(CUSTOMER_JOURNAL_COLUMN_NAME) ?? "";
            CustomerLA = d.Field<string>(CUSTOMER_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashOnHandJournal = d.Field<string>(CASH_ON_HAND_JOURNAL_COLUMN_NAME) ?? "";
            CashOnHandLA = d.Field<string>(CASH_ON_HAND_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct27RevenueLA = d.Field<string>(REVENUE_27_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct18RevenueLA = d.Field<string>(REVENUE_18_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct5RevenueLA = d.Field<string>(REVENUE_5_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct0RevenueLA = d.Field<string>(REVENUE_0_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct27VatLA = d.Field<string>(VAT_27_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct18VatLA = d.Field<string>(VAT_18_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct5VatLA = d.Field<string>(VAT_5_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Gyujto_27 = d.Field<string>(GYUJTO_27_COLUMN_NAME) ?? "";
            Gyujto_18 = d.Field<string>(GYUJTO_18_COLUMN_NAME) ?? "";
            Gyujto_5 = d.Field<string>(GYUJTO_5_COLUMN_NAME) ?? "";
            Gyujto_0 = d.Field<string>(GYUJTO_0_COLUMN_NAME) ?? "";
            VatLA = d.Field<string>(VAT_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BillsForCollectionRevenueLA = d.Field<string>(BILLS_FOR_COLLECTION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            TransferRevenueLA = d.Field<string>(TRANSFER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            ChequeRevenueLA = d.Field<string>(CHEQUE_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashRevenueLA = d.Field<string>(CASH_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CashOfDeliverRevenueLA = d.Field<string>(CASH_OF_DELIVERY_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CreditCardRevenueLA = d.Field<string>(CREDIT_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            CompensationRevenueLA = d.Field<string>(COMPENSATION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            OtherRevenueLA = d.Field<string>(OTHER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BankCardRevenueLA = d.Field<string>(BANK_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            DeferredCashPaymentRevenueLA = d.Field<string>(DEFERRED_CASH_PAY_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            PayPalRevenueLA = d.Field<string>(PAYPAL_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            SzepCardRevenueLA = d.Field<string>(SZEP_CARD_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            VoucherRevenueLA = d.Field<string>(VOUCHER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            PositiveRoundingLA = d.Field<string>(POSITIVE_ROUNDING_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            NegativeRoundingLA = d.Field<string>(NEGATIVE_ROUNDING_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            // In this loader AdvanceLA gets the empty-string fallback, so a blank cell yields ""
            // here but null from the current-year loader.
            AdvanceLA = d.Field<string>(ADVANCE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BarionRevenueLA = d.Field<string>(BARION_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            BarterReveneuLA = d.Field<string>(BARTER_REVENUE_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            // The four per-rate advance accounts also fall back to an empty string in this loader,
            // unlike in the current-year loader, where they can remain null.
            Pct27AdvanceLA = d.Field<string>(ADVANCE_27_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct18AdvanceLA = d.Field<string>(ADVANCE_18_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct5AdvanceLA = d.Field<string>(ADVANCE_5_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            Pct0AdvanceLA = d.Field<string>(ADVANCE_0_LEDGER_ACCOUNT_COLUMN_NAME) ?? "";
            ForeignCustomerJournal = d.Field<string>(FOREIGN_CUSTOMER_JOURNAL_COLUMN_NAME) ?? "";
            DomesticReceivablesInForeignCurrencyLA = d.Field<string>(DOMESTIC_RECEIVABLES_IN_FOREIGN_CURRENCY_LA_COLUMN_NAME) ?? "";
            ForeignReceivablesHufLA = d.Field<string>(FOREIGN_RECEIVABLES_HUF_LA_COLUMN_NAME) ?? "";
            ForeignReceivablesInForeignCurrencyLA = d.Field<string>(FOREIGN_RECEIVABLES_IN_FOREIGN_CURRENCY_LA_COLUMN_NAME) ?? "";
            NetRevenueFromDomesticSales27PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_27PCT_LA_COLUMN_NAME) ?? "";
            NetRevenueFromDomesticSales18PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_18PCT_LA_COLUMN_NAME) ?? "";
            NetRevenueFromDomesticSales5PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_5PCT_LA_COLUMN_NAME) ?? "";
            NetRevenueFromDomesticSales0PctLA = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_0PCT_LA_COLUMN_NAME) ?? "";
            PayableVatLA = d.Field<string>(PAYABLE_VAT_LA_COLUMN_NAME) ?? "";
            NetRevenueFromEUSalesLA = d.Field<string>(NET_REVENUE_FROM_EU_SALES_LA_COLUMN_NAME) ?? "";
            NetRevenueFromEUServiceDeliveryLA = d.Field<string>(NET_REVENUE_FROM_EU_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? "";
            NetRevenueFromExportSalesLA = d.Field<string>(NET_REVENUE_FROM_EXPORT_SALES_LA_COLUMN_NAME) ?? "";
            NetRevenueFromExportServiceDeliveryLA = d.Field<string>(NET_REVENUE_FROM_EXPORT_SERVICE_DELVIERY_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromDomesticSales27PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_27PCT_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromDomesticSales18PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_18PCT_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromDomesticSales5PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_5PCT_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromDomesticSales0PctLA = d.Field<string>(ADVANCES_RECEIVED_FROM_DOMESTIC_SALES_0PCT_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromEUSalesLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EU_SALES_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromEUServiceDeliveryLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EU_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromExportSalesLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EXPORT_SALES_LA_COLUMN_NAME) ?? "";
            AdvancesReceivedFromExportServiceDeliveryLA = d.Field<string>(ADVANCES_RECEIVED_FROM_EXPORT_SERVICE_DELIVERY_LA_COLUMN_NAME) ?? "";
            // The EU and export collector values get the fallback, but the four domestic
            // collectors assigned after them do not.
            NetRevenueFromEUSalesCollector = d.Field<string>(NET_REVENUE_FROM_EU_SALES_COLLECTOR_COLUMN_NAME) ?? "";
            NetRevenueFromEUServiceDeliveryCollector = d.Field<string>(NET_REVENUE_FROM_EU_SERVICE_DELIVERY_COLLECTOR_COLUMN_NAME) ?? "";
            NetRevenueFromExportSalesCollector = d.Field<string>(NET_REVENUE_FROM_EXPORT_SALES_COLLECTOR_COLUMN_NAME) ?? "";
            NetRevenueFromExportServiceDeliveryCollector = d.Field<string>(NET_REVENUE_FROM_EXPORT_SERVICE_DELIVERY_COLLECTOR_COLUMN_NAME) ?? "";
            // These four assignments have no ?? fallback. After this loader, a DBNull cell leaves
            // NetRevenueFromDomesticSales27PctCollector, 18PctCollector, 5PctCollector and
            // 0PctCollector null, whereas the current-year loader would give an empty string.
            NetRevenueFromDomesticSales27PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_27_PCT_COLLECTOR_COLUMN_NAME);
            NetRevenueFromDomesticSales18PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_18_PCT_COLLECTOR_COLUMN_NAME);
            NetRevenueFromDomesticSales5PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_5_PCT_COLLECTOR_COLUMN_NAME);
            NetRevenueFromDomesticSales0PctCollector = d.Field<string>(NET_REVENUE_FROM_DOMESTIC_SALES_0_PCT_COLLECTOR_COLUMN_NAME);
        }

        /// <summary>
        /// Plain auto-properties with no validation. Each one is null until a loader runs; after
        /// loading, it is either the cell text, an empty string, or null for the few assignments
        /// that lack a fallback.
        /// </summary>
        public string CustomerJournal { get; set; }
        public string CustomerLA { get; set; }
        public string PositiveRoundingLA { get; set; }
        public string NegativeRoundingLA { get; set; }
        public string CashOnHandJournal { get; set; }
        public string CashOnHandLA { get; set; }
        public string Pct27RevenueLA { get; set; }
        public string Pct18RevenueLA { get; set; }
        public string Pct5RevenueLA { get; set; }
        public string Pct0RevenueLA { get; set; }
        public string Pct27VatLA { get; set; }
        public string Pct18VatLA { get; set; }
        public string Pct5VatLA { get; set; }
        /// <summary>
        /// These four per-rate advance properties, together with AdvanceLA, are the ones that can
        /// be null after the current-year loader when their cells are blank.
        /// </summary>
        public string Pct27AdvanceLA { get; set; }
        public string Pct18AdvanceLA { get; set; }
        public string Pct5AdvanceLA { get; set; }
        public string Pct0AdvanceLA { get; set; }
        public string BillsForCollectionRevenueLA { get; set; }
        public string TransferRevenueLA { get; set; }
        public string ChequeRevenueLA { get; set; }
        public string CashRevenueLA { get; set; }
        public string CashOfDeliverRevenueLA { get; set; }
        public string CreditCardRevenueLA { get; set; }
        public string CompensationRevenueLA { get; set; }
        public string OtherRevenueLA { get; set; }
        public string BankCardRevenueLA { get; set; }
        public string DeferredCashPaymentRevenueLA { get; set; }
        public string PayPalRevenueLA { get; set; }
        public string SzepCardRevenueLA { get; set; }
        public string VoucherRevenueLA { get; set; }
        public string BarionRevenueLA { get; set; }
        public string BarterReveneuLA { get; set; }
        public string VatLA { get; set; }
        public string AdvanceLA { get; set; }
        /// <summary>
        /// Filled from the GYUJTO_ columns by rate. Neither loader checks that they differ from one
        /// another or from any other account value.
        /// </summary>
        public string Gyujto_27 { get; set; }
        public string Gyujto_18 { get; set; }
        public string Gyujto_5 { get; set; }
        public string Gyujto_0 { get; set; }
        /// <summary>
        /// The properties from here on hold the foreign-currency, EU, export and payable-VAT
        /// related values. Both loaders fill them from their own columns.
        /// </summary>
        public string ForeignCustomerJournal { get; set; }
        public string PayableVatLA { get; set; }
        public string DomesticReceivablesInForeignCurrencyLA { get; set; }
        public string ForeignReceivablesHufLA { get; set; }
        public string ForeignReceivablesInForeignCurrencyLA { get; set; }
        public string NetRevenueFromDomesticSales27PctLA { get; set; }
        public string NetRevenueFromDomesticSales18PctLA { get; set; }
        public string NetRevenueFromDomesticSales5PctLA { get; set; }
        public string NetRevenueFromDomesticSales0PctLA { get; set; }
        public string NetRevenueFromEUSalesLA { get; set; }
        public string NetRevenueFromEUServiceDeliveryLA { get; set; }
        public string NetRevenueFromExportSalesLA { get; set; }
        public string NetRevenueFromExportServiceDeliveryLA { get; set; }
        public string AdvancesReceivedFromDomesticSales27PctLA { get; set; }
        public string AdvancesReceivedFromDomesticSales18PctLA { get; set; }
        public string AdvancesReceivedFromDomesticSales5PctLA { get; set; }
        public string AdvancesReceivedFromDomesticSales0PctLA { get; set; }
        public string AdvancesReceivedFromEUSalesLA { get; set; }
        public string AdvancesReceivedFromEUServiceDeliveryLA { get; set; }
        public string AdvancesReceivedFromExportSalesLA { get; set; }
        public string AdvancesReceivedFromExportServiceDeliveryLA { get; set; }
        /// <summary>
        /// Collector values that pair with the net-revenue accounts above, one per domestic rate
        /// and per EU or export kind.
        /// </summary>
        public string NetRevenueFromEUSalesCollector { get; set; }
        public string NetRevenueFromEUServiceDeliveryCollector { get; set; }
        public string NetRevenueFromExportSalesCollector { get; set; }
        public string NetRevenueFromExportServiceDeliveryCollector { get; set; }
        /// <summary>
        /// These four properties are the ones that can be null after the previous-year loader when
        /// their cells are blank. After the current-year loader they are never null.
        /// </summary>
        public string NetRevenueFromDomesticSales27PctCollector { get; set; }
        public string NetRevenueFromDomesticSales18PctCollector { get; set; }
        public string NetRevenueFromDomesticSales5PctCollector { get; set; }
        public string NetRevenueFromDomesticSales0PctCollector { get; set; }
    }
}
