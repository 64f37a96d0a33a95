/*
 * GenerateExportFilesContent walks the import table once, skips the rows flagged as not exported,
 * and wraps every other row in an ExportedInvoice that converts its amounts to forints and
 * resolves its payment method. For each invoice it fixes the receivable account first, because the
 * customer record and the bookkeeping lines use it. It then appends a customer record and an
 * invoice record and, in double entry, a Felnf head with its Felnt lines plus an optional cash
 * item. The records accumulate in the lists of exportParameters.GeneraltFeladas, so the
 * Create...DbfFile methods write complete files only after GenerateExportFilesContent has run.
 */
using Converter.Core;
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using WelmeZo;
using WelmeZo.Builders;
using WelmeZo.Ujegyke;
using static Converter.Common.GlobalStrings;

namespace Converter.Invoice.Logic
{
    /// <summary>
    /// Turns the exported rows of the import table into the records of the export files and writes
    /// them into the company folder. The free version and UJEGYSZ get customers and invoices only;
    /// the others also get a bookkeeping item per invoice, and per cash invoice in the cash journal.
    /// </summary>
    public class ExportFilesGenerator
    {
        /// <summary>
        /// Invoice type of an advance invoice: its revenue goes to the advance accounts.
        /// </summary>
        public const string ADVANCE_INVOICE_TYPE = "Előleg";

        // Currency invoice types; they choose the foreign ledger accounts.
        public const string DOMESTIC_CURRENCY_INVOICE_TYPE = "Belföldi";
        public const string EU_SALES_CURRENCY_INVOICE_TYPE = "Közösségi termékértékesítés";
        public const string EU_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE = "Közösségi szolgáltatásnyújtás";
        public const string EXPORT_SALES_CURRENCY_INVOICE_TYPE = "Export termékértékesítés";
        public const string EXPORT_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE = "Export szolgáltatásnyújtás";
        /// <summary>
        /// Accounts has a case for each of these five values, and any other non-empty currency
        /// invoice type makes it throw.
        /// </summary>
        public static readonly string[] CURRENCY_INVOICE_TYPES = { DOMESTIC_CURRENCY_INVOICE_TYPE, EU_SALES_CURRENCY_INVOICE_TYPE,
            EU_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE, EXPORT_SALES_CURRENCY_INVOICE_TYPE, EXPORT_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE };

        /// <summary>
        /// Indexes 0 to 3 stand for 27%, 18%, 5% and 0%; VatAmounts, Accounts and VatCollector all
        /// index their parallel arrays by this order, so the order must not change without them.
        /// </summary>
        private static readonly string[] vatRates = { PCT_27_VAT_RATE, PCT_18_VAT_RATE, PCT_5_VAT_RATE, PCT_0_VAT_RATE };

        /// <summary>
        /// The payment methods of the accounting program (Configurations.PAYMENT_METHODS) with their code
        /// and their revenue account. Any other method counts as "egyéb".
        /// </summary>
        private static readonly Dictionary<string, (JfizmodValue Code, Func<AccountingConstants, string> RevenueLA)> paymentMethods =
            new Dictionary<string, (JfizmodValue, Func<AccountingConstants, string>)>(StringComparer.OrdinalIgnoreCase)
        {
            // Keys match case-insensitively, so "Készpénz" finds the cash entry; the account
            // function is evaluated only when Accounts needs a revenue account by payment method.
            ["inkasszó"] = (JfizmodValue.COLLECTION, c => c.BillsForCollectionRevenueLA),
            ["átutalás"] = (JfizmodValue.TRANSFER, c => c.TransferRevenueLA),
            ["csekk"] = (JfizmodValue.CHEQUE, c => c.ChequeRevenueLA),
            ["készpénz"] = (JfizmodValue.CASH, c => c.CashRevenueLA),
            ["utánvét"] = (JfizmodValue.CASH_ON_DELIVERY, c => c.CashOfDeliverRevenueLA),
            ["hitelkártya"] = (JfizmodValue.CREDIT_CARD, c => c.CreditCardRevenueLA),
            ["kompenzáció"] = (JfizmodValue.COMPENSATION, c => c.CompensationRevenueLA),
            ["egyéb"] = (JfizmodValue.OTHER, c => c.OtherRevenueLA),
            ["bankkártya"] = (JfizmodValue.CARD, c => c.BankCardRevenueLA),
            ["halasztott kp."] = (JfizmodValue.DEFERRED_CASH_PAYMENT, c => c.DeferredCashPaymentRevenueLA),
            ["paypal"] = (JfizmodValue.PAYPAL, c => c.PayPalRevenueLA),
            ["barion"] = (JfizmodValue.BARION, c => c.BarionRevenueLA),
            ["szép kártya"] = (JfizmodValue.SZEP_CARD, c => c.SzepCardRevenueLA),
            ["utalvány"] = (JfizmodValue.VOUCHER, c => c.VoucherRevenueLA),
            ["barter"] = (JfizmodValue.BARTEL, c => c.BarterReveneuLA)
        };

        private readonly InvoiceExportParameters exportParameters;
        private readonly AccountingConstants constants;
        /// <summary>
        /// Read from the global settings once per generator; it picks the WUJEGYKE lists, builders
        /// and generators throughout.
        /// </summary>
        private readonly AccountingSoftwareType softwareType = Program.globalSettings.AccountingSoftwareType;
        /// <summary>
        /// Starts at 0 for each generator and is incremented before use, so the first currency item
        /// gets number 1; unlike the other journal counters, it is not kept in exportParameters.
        /// </summary>
        private int foreignCustomerJournalNumber;

        public ExportFilesGenerator(InvoiceExportParameters exportParameters)
        {
            this.exportParameters = exportParameters;
            constants = exportParameters.AccountingConstants;
        }

        private GeneraltFeladas Feladas => exportParameters.GeneraltFeladas;
        /// <summary>
        /// AddFelvevo and CreateFelvevoDbfFile both go through this property, so the list that is
        /// filled is the one that is written.
        /// </summary>
        private List<Felvevo> FelvevoList => softwareType == AccountingSoftwareType.WUJEGYKE ? Feladas.WFelvevoLista : Feladas.FelvevoList;
        private List<Felnf> FelnfList => softwareType == AccountingSoftwareType.WUJEGYKE ? Feladas.WFelnfLista : Feladas.FelnfLista;

        /// <summary>
        /// The bookkeeping items carry VAT codes unless VAT is due on payment or the company is
        /// exempt.
        /// </summary>
        private bool WithVat => !exportParameters.IsCashAccounting && !exportParameters.ExemptTaxPayer;

        public void GenerateExportFilesContent()
        {
            // Free mode and UJEGYSZ produce no bookkeeping items and, unless the company is
            // exempt, put the VAT collectors on the invoice record instead.
            bool isDoubleEntry = !Program.isFree && softwareType != AccountingSoftwareType.UJEGYSZ;
            // Only exported rows take a number: starting from 100, the first and second exported
            // rows become "100" and "101", whatever rows are skipped between them.
            decimal analyticsNumber = exportParameters.AnalyticsNumber;
            foreach (DataRow row in exportParameters.ImportDataTable.Rows)
            {
                if (row.Field<bool>(IS_NOT_EXPORT_COLUMN_NAME))
                {
                    continue;
                }

                ExportedInvoice invoice = new ExportedInvoice(row, string.Format("{0}", analyticsNumber++), exportParameters.PaymentMethodMapping);
                // Set before the records are built, because AddFelvevo, AddInvoiceItem and
                // AddCashItem read it.
                invoice.ReceivableLA = ReceivableLA(invoice);
                AddFelvevo(invoice);
                AddFelkisz(invoice, isDoubleEntry);
                if (isDoubleEntry)
                {
                    AddInvoiceItem(invoice);
                    // A cash item needs double entry, the cash journal option and a payment method
                    // resolved to cash.
                    if (exportParameters.IsExportToCashJournal && invoice.IsCash)
                    {
                        AddCashItem(invoice);
                    }
                }
            }
        }

        /// <summary>
        /// Writes every customer record collected so far, so it belongs after
        /// GenerateExportFilesContent.
        /// </summary>
        public void CreateFelvevoDbfFile()
        {
            (softwareType == AccountingSoftwareType.WUJEGYKE ? new WelmeZo.Wujegyke.FelvevoDbfGenerator() : new FelvevoDbfGenerator())
                .CreateDbf(exportParameters.CompanyFolder, FelvevoList);
        }

        public void CreateFelkiszDbfFile()
        {
            new FelkiszDbfGenerator().CreateDbf(exportParameters.CompanyFolder, Feladas.FelkiszLista);
        }

        public void CreateFelnfDbfFile()
        {
            if (softwareType == AccountingSoftwareType.WUJEGYKE)
            {
                new WelmeZo.Wujegyke.FelnfDbfGenerator().CreateDbf(exportParameters.CompanyFolder, FelnfList);
            }
            else
            {
                new FelnfDbfGenerator().CreateDbf(exportParameters.CompanyFolder, FelnfList);
            }
        }

        public void CreateFelntDbfFile()
        {
            if (softwareType == AccountingSoftwareType.WUJEGYKE)
            {
                new WelmeZo.Wujegyke.FelntDbfGenerator().CreateDbf(exportParameters.CompanyFolder, Feladas.FelntLista);
            }
            else
            {
                new FelntDbfGenerator().CreateDbf(exportParameters.CompanyFolder, Feladas.FelntLista);
            }
        }

        public void CreateFelfokDbfFile()
        {
            new FelfokDbfGenerator().CreateDbf(exportParameters.CompanyFolder, Feladas.FelfokList);
        }

        private string ReceivableLA(ExportedInvoice invoice)
        {
            if (invoice.CurrencyInvoiceType != null)
            {
                // Domestic currency invoices use the domestic foreign-currency receivable account
                // and the other four types use the foreign one; the unique-account option does not
                // apply to them.
                return invoice.CurrencyInvoiceType == DOMESTIC_CURRENCY_INVOICE_TYPE
                    ? constants.DomesticReceivablesInForeignCurrencyLA : constants.ForeignReceivablesInForeignCurrencyLA;
            }

            // The unique account is the prefix and the customer code on 5 digits: 311 and 12 give 31100012.
            return exportParameters.IsUniqueCustomerLedgerAccount
                ? constants.CustomerLA + Utilities.FillWithZerosFromLeftTo5CharactersLong(int.Parse(invoice.CustomerCode))
                : constants.CustomerLA;
        }

        private void AddFelvevo(ExportedInvoice invoice)
        {
            // Esehany is the payment term in days, expiry date minus issue date, so a 15-day term
            // gives 15; Euadosz stays null when the table has no EU VAT number column.
            Felvevo felvevo = new FelvevoBuilder(softwareType)
                .WithVsz(invoice.CustomerCode)
                .WithVsznev(invoice.Name)
                .WithFokszam(invoice.ReceivableLA)
                .WithIrszam(invoice.Text(ZIP_CODE_COLUMN_NAME))
                .WithHelyseg(invoice.Text(CITY_COLUMN_NAME))
                .WithUtca(invoice.Text(STREET_NAME_COLUMN_NAME))
                .WithKozter(invoice.Text(STREET_TYPE_COLUMN_NAME))
                .WithHazszam(invoice.Text(STREET_NUMBER_COLUMN_NAME))
                .WithEpulet(invoice.Text(BUILDING_COLUMN_NAME))
                .WithLepcso(invoice.Text(STAIRCASE_COLUMN_NAME))
                .WithEmelet(invoice.Text(FLOOR_COLUMN_NAME))
                .WithAjto(invoice.Text(DOOR_COLUMN_NAME))
                .WithAdoszam(invoice.TaxNumber)
                .WithEuadosz(invoice.Row.Table.Columns.Contains(EU_VAT_NUMBER_COLUMN_NAME) ? invoice.Text(EU_VAT_NUMBER_COLUMN_NAME) : null)
                .WithEsehany((invoice.Date(EXPIRY_DATE_COLUMN_NAME) - invoice.Date(ISSUE_DATE_COLUMN_NAME)).Days)
                .WithEsemnap(EsemnapValue.N)
                .WithJfizmod(invoice.PaymentMethod.Code)
                .Build();

            // One record per customer, by code or, without a code, by name; the last invoice's data stays.
            FelvevoList.RemoveAll(v => string.IsNullOrEmpty(felvevo.Vsz) ? v.Vsznev == felvevo.Vsznev : v.Vsz == felvevo.Vsz);
            // The removed record is re-added at the end, so a customer's position in the list
            // follows its last invoice.
            FelvevoList.Add(felvevo);
        }

        private void AddFelkisz(ExportedInvoice invoice, bool isDoubleEntry)
        {
            // Ptgszlah is set for every invoice with ALL and, with ONLY_CASH, only for cash
            // invoices, since && binds tighter than ||.
            FelkiszBuilder builder = new FelkiszBuilder()
                .WithSzamla(invoice.AnalyticsNumber)
                .WithVsz(invoice.CustomerCode)
                .WithAdoszam(invoice.TaxNumber)
                .WithVsznev(invoice.Name)
                .WithSzlaszam(invoice.Text(INVOICE_NUMBER_COLUMN_NAME))
                .WithTeljdat(invoice.Date(FULFILLMENT_DATE_COLUMN_NAME))
                .WithKibdat(invoice.Date(ISSUE_DATE_COLUMN_NAME))
                .WithEsedat(invoice.Date(EXPIRY_DATE_COLUMN_NAME))
                .WithFizmod(invoice.PaymentMethod.Code)
                .WithVegossz(invoice.Gross)
                .WithKerekit(invoice.Rounding)
                .WithPenznem(invoice.Text(CURRENCY_COLUMN_NAME))
                .WithArfolyam(invoice.ExchangeRate)
                .WithPfszla(exportParameters.IsCashAccounting)
                .WithPtgszlah(exportParameters.Ptgszlah == Ptgszlah.ALL || exportParameters.Ptgszlah == Ptgszlah.ONLY_CASH && invoice.IsCash);

            // The invoice carries the VAT collectors when no bookkeeping item does, or when VAT is
            // due on payment.
            bool withCollectors = !exportParameters.ExemptTaxPayer && (exportParameters.IsCashAccounting || !isDoubleEntry);
            // Slots count only the rates the invoice uses: an invoice with 27% and 0% amounts
            // fills slots 1 and 2.
            int slot = 1;
            foreach (var vat in invoice.VatAmounts)
            {
                // The collector goes on the invoice record only when withCollectors holds;
                // otherwise an empty string is passed.
                builder.WithAfa(slot++, vatRates[vat.Index], vat.Net, vat.Vat, withCollectors ? VatCollector(vat.Index, invoice.IsAdvance) : string.Empty);
            }

            Feladas.FelkiszLista.Add(builder.Build());
        }

        /// <summary>
        /// Receivable debited with the gross amount; revenue and VAT of each VAT rate credited; the
        /// difference is a rounding gain (credit) or loss (debit), so the item balances.
        /// </summary>
        private void AddInvoiceItem(ExportedInvoice invoice)
        {
            bool isCurrency = invoice.CurrencyInvoiceType != null;
            // Currency invoices go to the foreign customer journal with their own counter; the
            // others increment the shared customer journal number, which therefore ends on the
            // last number used.
            string journal = isCurrency ? constants.ForeignCustomerJournal : constants.CustomerJournal;
            int number = isCurrency ? ++foreignCustomerJournalNumber : ++exportParameters.CustomerJournalNumber;

            // The VAT date is the fulfillment date only when the items carry VAT codes; otherwise
            // none is set.
            AddFelnf(invoice, journal, number, WithVat ? invoice.Date(FULFILLMENT_DATE_COLUMN_NAME) : (DateTime?)null);
            // The gross line comes first, then, for each rate, the revenue line and, when not
            // zero, the VAT line.
            AddFelnt(journal, number, TkValue.T, invoice.ReceivableLA, invoice.Gross);
            foreach (var vat in invoice.VatAmounts)
            {
                // Accounts throws for an unknown currency invoice type.
                var (revenueLA, vatLA, gyujto) = Accounts(invoice, vat.Index);
                string afakod = WithVat ? vatRates[vat.Index] : string.Empty;
                string afagykod = WithVat ? VatCollector(vat.Index, invoice.IsAdvance) : string.Empty;
                // Only the revenue line carries the collector from Accounts; both lines share the
                // rate's VAT code and VAT collector.
                AddFelnt(journal, number, TkValue.K, revenueLA, vat.Net, WithVat ? "FA" : string.Empty, afakod, afagykod, gyujto);
                // A rate without VAT, such as 0%, gets only its revenue line.
                if (vat.Vat != 0)
                {
                    AddFelnt(journal, number, TkValue.K, vatLA, vat.Vat, WithVat ? "FF" : string.Empty, afakod, afagykod);
                }
            }

            // Gross 1271 against 1000 net and 270 VAT gives rounding 1, booked on the positive
            // rounding account so the item balances; gross 1269 gives -1, booked as 1 on the
            // negative rounding account on the other side.
            if (invoice.Rounding > 0)
            {
                AddFelnt(journal, number, TkValue.K, constants.PositiveRoundingLA, invoice.Rounding);
            }
            else if (invoice.Rounding < 0)
            {
                AddFelnt(journal, number, TkValue.T, constants.NegativeRoundingLA, -invoice.Rounding);
            }

            // One Felfok record per unique receivable account, named after the first customer
            // booked on it; currency receivables and shared accounts get none.
            if (exportParameters.IsUniqueCustomerLedgerAccount && !isCurrency && !Feladas.FelfokList.Any(f => f.Fokszam == invoice.ReceivableLA))
            {
                Feladas.FelfokList.Add(new FelfokBuilder().WithFokszam(invoice.ReceivableLA).WithFoknev(invoice.Name).Build());
            }
        }

        /// <summary>
        /// The payment of a cash invoice: cash debited, receivable credited.
        /// </summary>
        private void AddCashItem(ExportedInvoice invoice)
        {
            string journal = constants.CashOnHandJournal;
            // The cash journal has its own counter in exportParameters, incremented before use
            // like the customer journal counter.
            int number = ++exportParameters.CashOnHandJournalNumber;
            // The head has no VAT date, and its two lines carry no VAT codes.
            AddFelnf(invoice, journal, number, null);
            AddFelnt(journal, number, TkValue.T, constants.CashOnHandLA, invoice.Gross);
            AddFelnt(journal, number, TkValue.K, invoice.ReceivableLA, invoice.Gross);
        }

        /// <summary>
        /// Revenue account, VAT account and collector of one VAT rate of the invoice.
        /// </summary>
        private (string RevenueLA, string VatLA, string Gyujto) Accounts(ExportedInvoice invoice, int vatRateIndex)
        {
            AccountingConstants c = constants;
            bool advance = invoice.IsAdvance;
            // A null type means a forint invoice; the other cases are the currency invoice types.
            switch (invoice.CurrencyInvoiceType)
            {
                case null:
                    bool byVat = exportParameters.IsRevenueBrokenDownByVAT;
                    // Without the VAT breakdown, the revenue account follows the payment method,
                    // or is the advance account for an advance invoice; with the breakdown, it is
                    // taken by rate index from the revenue or advance accounts.
                    string revenueLA = !byVat ? (advance ? c.AdvanceLA : invoice.PaymentMethod.RevenueLA(c))
                        : (advance ? new[] { c.Pct27AdvanceLA, c.Pct18AdvanceLA, c.Pct5AdvanceLA, c.Pct0AdvanceLA }
                            : new[] { c.Pct27RevenueLA, c.Pct18RevenueLA, c.Pct5RevenueLA, c.Pct0RevenueLA })[vatRateIndex];
                    // With the breakdown, the 0% rate still uses the general VAT account; the
                    // collector always follows the rate.
                    return (revenueLA, byVat ? new[] { c.Pct27VatLA, c.Pct18VatLA, c.Pct5VatLA, c.VatLA }[vatRateIndex] : c.VatLA,
                        new[] { c.Gyujto_27, c.Gyujto_18, c.Gyujto_5, c.Gyujto_0 }[vatRateIndex]);
                case DOMESTIC_CURRENCY_INVOICE_TYPE:
                    // Domestic currency revenue is split by rate, while the VAT always goes to the
                    // payable VAT account.
                    return ((advance ? new[] { c.AdvancesReceivedFromDomesticSales27PctLA, c.AdvancesReceivedFromDomesticSales18PctLA, c.AdvancesReceivedFromDomesticSales5PctLA, c.AdvancesReceivedFromDomesticSales0PctLA }
                            : new[] { c.NetRevenueFromDomesticSales27PctLA, c.NetRevenueFromDomesticSales18PctLA, c.NetRevenueFromDomesticSales5PctLA, c.NetRevenueFromDomesticSales0PctLA })[vatRateIndex],
                        c.PayableVatLA,
                        new[] { c.NetRevenueFromDomesticSales27PctCollector, c.NetRevenueFromDomesticSales18PctCollector, c.NetRevenueFromDomesticSales5PctCollector, c.NetRevenueFromDomesticSales0PctCollector }[vatRateIndex]);
                case EU_SALES_CURRENCY_INVOICE_TYPE:
                    // The EU and export types use one revenue account and one collector, whatever
                    // the rate.
                    return (advance ? c.AdvancesReceivedFromEUSalesLA : c.NetRevenueFromEUSalesLA, c.PayableVatLA, c.NetRevenueFromEUSalesCollector);
                case EU_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE:
                    return (advance ? c.AdvancesReceivedFromEUServiceDeliveryLA : c.NetRevenueFromEUServiceDeliveryLA, c.PayableVatLA, c.NetRevenueFromEUServiceDeliveryCollector);
                case EXPORT_SALES_CURRENCY_INVOICE_TYPE:
                    return (advance ? c.AdvancesReceivedFromExportSalesLA : c.NetRevenueFromExportSalesLA, c.PayableVatLA, c.NetRevenueFromExportSalesCollector);
                case EXPORT_SERVICE_DELIVERY_CURRENCY_INVOICE_TYPE:
                    return (advance ? c.AdvancesReceivedFromExportServiceDeliveryLA : c.NetRevenueFromExportServiceDeliveryLA, c.PayableVatLA, c.NetRevenueFromExportServiceDeliveryCollector);
                default:
                    // ReceivableLA accepts any type, so an unknown one is first rejected here, and
                    // only in double entry.
                    throw new ArgumentException("Ismeretlen devizás számla típus: " + invoice.CurrencyInvoiceType);
            }
        }

        private string VatCollector(int vatRateIndex, bool isAdvance)
        {
            InvoiceExportParameters p = exportParameters;
            // Picks the collector by rate index from either the advance set or the normal set in
            // exportParameters.
            return (isAdvance ? new[] { p.VatCollectorAdvance27Pct, p.VatCollectorAdvance18Pct, p.VatCollectorAdvance5Pct, p.VatCollectorAdvance0Pct }
                : new[] { p.VatCollector27Pct, p.VatCollector18Pct, p.VatCollector5Pct, p.VatCollector0Pct })[vatRateIndex];
        }

        private void AddFelnf(ExportedInvoice invoice, string journal, int number, DateTime? vatDate)
        {
            // Bizev, Honap and Bizdat get the two-digit year, month and day of the issue date, so
            // day 5 becomes "05".
            DateTime issueDate = invoice.Date(ISSUE_DATE_COLUMN_NAME);
            FelnfList.Add(new FelnfBuilder(softwareType)
                .WithNaplo(journal)
                .WithSorszam(string.Format("{0}", number))
                .WithBizev(issueDate.ToString("yy"))
                .WithHonap(issueDate.ToString("MM"))
                .WithBizdat(issueDate.ToString("dd"))
                .WithBizszam(invoice.Text(INVOICE_NUMBER_COLUMN_NAME))
                .WithSzoveg(invoice.AnalyticsNumber + " " + invoice.Name)
                .WithTeljdat(invoice.Date(FULFILLMENT_DATE_COLUMN_NAME))
                .WithAfakotd(vatDate)
                .WithNfvsz(Utilities.GenerateNfvszField(invoice.CustomerCode, true))
                .WithAdoszam(invoice.TaxNumber)
                .Build());
        }

        /// <summary>
        /// The VAT fields default to empty strings, which the receivable, rounding and cash lines
        /// keep.
        /// </summary>
        private void AddFelnt(string journal, int number, TkValue tk, string account, decimal amount,
            string alapafa = "", string afakod = "", string afagykod = "", string gyujto = "")
        {
            Feladas.FelntLista.Add(new FelntBuilder(softwareType)
                .WithNaplo(journal)
                .WithSorszam(string.Format("{0}", number))
                .WithTk(tk)
                .WithFokszam(account)
                .WithOssz(amount)
                .WithAlapafa(alapafa)
                .WithAfagykod(afagykod)
                .WithAfakod(afakod)
                .WithGyujto(gyujto)
                .Build());
        }

        /// <summary>
        /// One exported row, with its amounts in forints (the currency amounts at the row's
        /// exchange rate) and only the VAT rates it uses.
        /// </summary>
        private class ExportedInvoice
        {
            public ExportedInvoice(DataRow row, string analyticsNumber, Dictionary<string, string> paymentMethodMapping)
            {
                Row = row;
                AnalyticsNumber = analyticsNumber;
                // Null when the table has no such column or the cell is empty, which makes the row
                // a forint invoice for ReceivableLA and Accounts.
                string currencyInvoiceType = row.Table.Columns.Contains(CURRENCY_INVOICE_TYPE_COLUMN_NAME) ? Text(CURRENCY_INVOICE_TYPE_COLUMN_NAME) : null;
                CurrencyInvoiceType = string.IsNullOrEmpty(currencyInvoiceType) ? null : currencyInvoiceType;
                decimal exchangeRate = row.Table.Columns.Contains(EXCHANGE_RATE_COLUMN_NAME) ? row.Field<decimal>(EXCHANGE_RATE_COLUMN_NAME) : 0;
                // A missing column or a rate of 0 or below gives 1, so forint amounts convert
                // unchanged.
                ExchangeRate = exchangeRate > 0 ? exchangeRate : 1;
                Gross = Huf(GROSS_TOTAL_COLUMN_NAME);
                // Index keeps the rate's position in vatRates after the filter; column 0 of
                // VatRateColumns holds the net and column 2 the VAT, and a rate with both amounts
                // zero is dropped.
                VatAmounts = vatRates.Select((vatRate, index) => (Index: index, Net: Huf(HufInvoiceImportDataTable.VatRateColumns[vatRate][0]),
                        Vat: Huf(HufInvoiceImportDataTable.VatRateColumns[vatRate][2])))
                    .Where(amounts => amounts.Net != 0 || amounts.Vat != 0)
                    .ToList();
                // Net and VAT are rounded separately, so conversion differences also land in
                // Rounding: at rate 1, net 100.4 and VAT 27.1 round to 100 and 27, while gross
                // 127.5 rounds to 128, giving 1.
                Rounding = Gross - VatAmounts.Sum(amounts => amounts.Net + amounts.Vat);
                // An empty cell becomes an empty string because dictionary lookups throw on a null
                // key.
                string methodOfPayment = Text(METHOD_OF_PAYMENT_COLUMN_NAME) ?? string.Empty;
                // The user's mapping is tried first and its target is looked up; unmapped text is
                // looked up as it is, and anything not found becomes "egyéb".
                PaymentMethod = paymentMethods.TryGetValue(paymentMethodMapping.TryGetValue(methodOfPayment, out string chosen) ? chosen : methodOfPayment,
                    out var paymentMethod) ? paymentMethod : paymentMethods["egyéb"];
            }

            public DataRow Row { get; }
            public string AnalyticsNumber { get; }
            public string CurrencyInvoiceType { get; }
            public decimal ExchangeRate { get; }
            public decimal Gross { get; }
            public List<(int Index, decimal Net, decimal Vat)> VatAmounts { get; }
            public decimal Rounding { get; }
            public (JfizmodValue Code, Func<AccountingConstants, string> RevenueLA) PaymentMethod { get; }
            public string ReceivableLA { get; set; }
            public bool IsCash => PaymentMethod.Code == JfizmodValue.CASH;
            public bool IsAdvance => Text(INVOICE_TYPE_COLUMN_NAME) == ADVANCE_INVOICE_TYPE;
            public string CustomerCode => Text(CUSTOMER_CODE_COLUMN_NAME);
            public string Name => Text(COMPANY_NAME_COLUMN_NAME);
            /// <summary>
            /// Hyphens are removed, so "1234-5" becomes "12345"; a null cell stays null.
            /// </summary>
            public string TaxNumber => Text(TAX_NUMBER_COLUMN_NAME)?.Replace("-", "");

            public string Text(string column) => Row.Field<string>(column);

            public DateTime Date(string column) => Row.Field<DateTime>(column);

            /// <summary>
            /// Rounds to whole forints with halves away from zero: 12.5 gives 13 and -12.5 gives
            /// -13.
            /// </summary>
            private decimal Huf(string column) => Math.Round(Row.Field<decimal>(column) * ExchangeRate, MidpointRounding.AwayFromZero);
        }
    }
}
