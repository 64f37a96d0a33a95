/*
 * Turns the inherited invoice records into rows of a currency-aware import table, one row per
 * invoice issued within the start/end date range. GetCurrencies collects the distinct currency
 * codes of those invoices into a dictionary kept in a field and returns that same instance.
 * CreateInvoice writes the dictionary's values as the invoice currency, so the values have to be
 * filled in between GetCurrencies and Import. Import builds a CurrencyInvoice per record and folds
 * its VAT breakdown into per-rate rows, and FillInvoiceDataTable flattens each invoice into one
 * DataRow. In free mode at most 50 invoices are imported.
 */
using Converter.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace Converter.Invoice.Importers
{
    public class CurrencyNavXmlImporter : HufNavXmlImporter
    {
        /// <summary>
        /// Maps each source currency code to the value stored on the invoice. Keys come from
        /// GetCurrencies with empty values, and callers receive this very instance, so their edits
        /// are what CreateInvoice reads.
        /// </summary>
        private readonly Dictionary<string, string> currencies;

        public CurrencyNavXmlImporter(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode) : base(fileName, startDate, endDate, isFreeMode)
        {
            // Replaces importDataTable with the currency variant so the rows written by
            // FillInvoiceDataTable have the EU VAT number, currency invoice type and exchange rate
            // columns.
            importDataTable = new CurrencyInvoiceImportDataTable();
            currencies = new Dictionary<string, string>();
        }

        public Dictionary<string, string> GetCurrencies()
        {
            // Clearing first means a repeated call drops any values the caller had filled in, and
            // codes used only by invoices outside the current range disappear.
            currencies.Clear();

            foreach (szamla_tipus invItem in invoiceData.szamla)
            {
                if (invItem.fejlec.szladatum >= startDate && invItem.fejlec.szladatum <= endDate)
                {
                    // An invoice with no optional block or a blank currency is counted under the
                    // HUF key, e.g. records in EUR, blank and EUR yield the keys EUR and HUF once
                    // each; CreateInvoice uses HUF_CURRENCY for those directly without a lookup.
                    string currency = GlobalStrings.HUF_CURRENCY;
                    if (invItem.nem_kotelezo != null && !string.IsNullOrWhiteSpace(invItem.nem_kotelezo.penznem))
                        currency = invItem.nem_kotelezo.penznem;

                    if (!currencies.ContainsKey(currency))
                        currencies.Add(currency, string.Empty);
                }
            }

            return currencies;
        }

        public override DataTable Import()
        {
            int invoiceCounter = 0;

            // invoiceData is inherited and must already hold the records; GetCurrencies must have
            // run for the same date range before this loop.
            foreach (szamla_tipus invItem in invoiceData.szamla)
            {
                DateTime invoiceDate = invItem.fejlec.szladatum;
                if (invoiceDate >= startDate && invoiceDate <= endDate)
                {
                    // Only invoices inside the date range count toward the limit; the 51st
                    // in-range invoice stops the loop, so at most 50 rows are added.
                    if (isFreeMode && invoiceCounter >= 50)
                        break;

                    Invoice invoice = CreateInvoice(invItem);
                    FillInvoiceDataTable(invoice);
                    invoiceCounter++;
                }
            }

            return importDataTable;
        }

        /// <summary>
        /// Builds a CurrencyInvoice from one record: customer fields are copied unchanged, totals
        /// are derived from the summary, payment and currency details come from the optional block,
        /// and VAT items are grouped by rate.
        /// </summary>
        private Invoice CreateInvoice(szamla_tipus invoiceDataItem)
        {
            Customer customer = new Customer
            {
                Id = invoiceDataItem.vevo.vevokod,
                Name = invoiceDataItem.vevo.nev,
                ZipCode = invoiceDataItem.vevo.cim.iranyitoszam,
                City = invoiceDataItem.vevo.cim.telepules,
                StreetName = invoiceDataItem.vevo.cim.kozterulet_neve,
                StreetType = invoiceDataItem.vevo.cim.kozterulet_jellege,
                StreetNumber = invoiceDataItem.vevo.cim.hazszam,
                Building = invoiceDataItem.vevo.cim.epulet,
                StairCase = invoiceDataItem.vevo.cim.lepcsohaz,
                Floor = invoiceDataItem.vevo.cim.szint,
                Door = invoiceDataItem.vevo.cim.ajto,

                TaxNumber = invoiceDataItem.vevo.adoszam,
                EuVatNumber = invoiceDataItem.vevo.kozadoszam,
                OtherId = string.Empty
            };

            // A zero gross total is replaced by the net total, which makes the derived VAT zero:
            // net 1000 with gross 0 gives gross 1000 and VAT 0, while net 1000 with gross 1270
            // gives VAT 270.
            decimal grossTotal = invoiceDataItem.osszesites.vegosszeg.bruttoarossz;
            decimal netTotal = invoiceDataItem.osszesites.vegosszeg.nettoarossz;
            if (grossTotal == decimal.Zero)
                grossTotal = invoiceDataItem.osszesites.vegosszeg.nettoarossz;

            decimal vatTotal = grossTotal - netTotal;

            CurrencyInvoice invoice = new CurrencyInvoice
            {
                InvoiceNumber = invoiceDataItem.fejlec.szlasorszam,
                IsAdvance = false,
                IssueDate = invoiceDataItem.fejlec.szladatum,
                DeliveryDate = invoiceDataItem.fejlec.teljdatum,
                NetTotal = netTotal,
                VatTotal = vatTotal,
                GrossTotal = grossTotal,
                Customer = customer
            };

            // Without the optional block the invoice is due on its issue date, has no payment
            // method and is in HUF.
            if (invoiceDataItem.nem_kotelezo == null)
            {
                invoice.ExpiryDate = invoiceDataItem.fejlec.szladatum;
                invoice.MethodOfPayment = string.Empty;
                invoice.Currency = GlobalStrings.HUF_CURRENCY;
            }
            else
            {
                invoice.ExpiryDate = invoiceDataItem.nem_kotelezo.fiz_hatarido;
                // A blank payment method falls back to the fixed transfer label.
                invoice.MethodOfPayment = string.IsNullOrWhiteSpace(invoiceDataItem.nem_kotelezo.fiz_mod) ? "átutalás" : invoiceDataItem.nem_kotelezo.fiz_mod;
                // A non-blank code is translated through the currencies dictionary. A code that
                // GetCurrencies did not collect makes the indexer throw KeyNotFoundException, and
                // a value left empty by the caller is written as an empty currency.
                invoice.Currency = string.IsNullOrWhiteSpace(invoiceDataItem.nem_kotelezo.penznem) ? GlobalStrings.HUF_CURRENCY : currencies[invoiceDataItem.nem_kotelezo.penznem];
            }

            if (invoiceDataItem.osszesites.afarovat != null)
            {
                foreach (afarovat_tipus item in invoiceDataItem.osszesites.afarovat)
                {
                    // Only rates 5, 18 and 27 get their own bucket; every other rate, 0 or any
                    // unlisted value, is summed into the 0% row.
                    decimal vatCode = item.adokulcs;
                    if (vatCode == 5)
                    {
                        ModifyOrAddVatRow(GlobalStrings.PCT_5_VAT_RATE, item, invoice);
                    }
                    else if (vatCode == 18)
                    {
                        ModifyOrAddVatRow(GlobalStrings.PCT_18_VAT_RATE, item, invoice);
                    }
                    else if (vatCode == 27)
                    {
                        ModifyOrAddVatRow(GlobalStrings.PCT_27_VAT_RATE, item, invoice);
                    }
                    else
                    {
                        ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
                    }
                }
            }
            else if (invoiceDataItem.osszesites.afarovat == null && vatTotal == decimal.Zero)
            {
                afarovat_tipus item = new afarovat_tipus
                {
                    nettoar = netTotal,
                    adoertek = vatTotal,
                    bruttoar = grossTotal
                };
                ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
            }
            else
            {
                // A missing breakdown together with non-zero VAT leaves VatRows empty and only
                // marks the invoice.
                invoice.IsNotVatRecord = true;
            }

            return invoice;
        }

        /// <summary>
        /// Adds an item into the row for its rate and creates the row the first time that rate
        /// appears. VAT is recomputed as gross minus net, not taken from adoertek: two 27% items
        /// with net/gross 100/127 and 200/254 give one row of net 300, VAT 81 and gross 381.
        /// </summary>
        protected override void ModifyOrAddVatRow(string vatRate, afarovat_tipus item, Invoice invoice)
        {
            if (invoice.VatRows.ContainsKey(vatRate))
            {
                invoice.VatRows[vatRate].NetPrice += item.nettoar;
                invoice.VatRows[vatRate].VatValue += item.bruttoar - item.nettoar;
                invoice.VatRows[vatRate].GrossPrice += item.bruttoar;
            }
            else
            {
                VatRow row = new VatRow
                {
                    VatRate = vatRate,
                    NetPrice = item.nettoar,
                    VatValue = item.bruttoar - item.nettoar,
                    GrossPrice = item.bruttoar
                };
                invoice.VatRows.Add(vatRate, row);
            }
        }
        protected override void FillInvoiceDataTable(Invoice invoice)
        {
            // NewRow starts from the column defaults, so the VAT columns for rates this invoice
            // lacks keep those defaults.
            DataRow invoiceRow = importDataTable.NewRow();
            // Export starts enabled and is switched off below when the currency invoice type is
            // blank.
            invoiceRow[GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME] = false;
            invoiceRow[GlobalStrings.INVOICE_TYPE_COLUMN_NAME] = GlobalStrings.NORMAL_INVOICE_TYPE;
            invoiceRow[GlobalStrings.CUSTOMER_CODE_COLUMN_NAME] = invoice.Customer.Id;
            invoiceRow[GlobalStrings.COMPANY_NAME_COLUMN_NAME] = invoice.Customer.Name;
            invoiceRow[GlobalStrings.ZIP_CODE_COLUMN_NAME] = invoice.Customer.ZipCode;
            invoiceRow[GlobalStrings.CITY_COLUMN_NAME] = invoice.Customer.City;
            invoiceRow[GlobalStrings.STREET_NAME_COLUMN_NAME] = invoice.Customer.StreetName;
            invoiceRow[GlobalStrings.STREET_TYPE_COLUMN_NAME] = invoice.Customer.StreetType;
            invoiceRow[GlobalStrings.STREET_NUMBER_COLUMN_NAME] = invoice.Customer.StreetNumber;
            invoiceRow[GlobalStrings.BUILDING_COLUMN_NAME] = invoice.Customer.Building;
            invoiceRow[GlobalStrings.STAIRCASE_COLUMN_NAME] = invoice.Customer.StairCase;
            invoiceRow[GlobalStrings.FLOOR_COLUMN_NAME] = invoice.Customer.Floor;
            invoiceRow[GlobalStrings.DOOR_COLUMN_NAME] = invoice.Customer.Door;
            invoiceRow[GlobalStrings.TAX_NUMBER_COLUMN_NAME] = invoice.Customer.TaxNumber;
            invoiceRow[GlobalStrings.EU_VAT_NUMBER_COLUMN_NAME] = invoice.Customer.EuVatNumber;
            invoiceRow[GlobalStrings.OTHER_ID_COLUMN_NAME] = invoice.Customer.OtherId ?? string.Empty;

            invoiceRow[GlobalStrings.INVOICE_NUMBER_COLUMN_NAME] = invoice.InvoiceNumber;
            invoiceRow[GlobalStrings.FULFILLMENT_DATE_COLUMN_NAME] = invoice.DeliveryDate;
            invoiceRow[GlobalStrings.ISSUE_DATE_COLUMN_NAME] = invoice.IssueDate;
            invoiceRow[GlobalStrings.EXPIRY_DATE_COLUMN_NAME] = invoice.ExpiryDate;
            invoiceRow[GlobalStrings.METHOD_OF_PAYMENT_COLUMN_NAME] = invoice.MethodOfPayment;

            if (invoice.VatRows.ContainsKey(GlobalStrings.PCT_27_VAT_RATE))
            {
                string vatCode = GlobalStrings.PCT_27_VAT_RATE;
                invoiceRow[GlobalStrings.PCT_27_NET_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].NetPrice;
                invoiceRow[GlobalStrings.PCT_27_VAT_RATE_COLUMN_NAME] = invoice.VatRows[vatCode].VatRate;
                invoiceRow[GlobalStrings.PCT_27_VAT_VALUE_COLUMN_NAME] = invoice.VatRows[vatCode].VatValue;
                invoiceRow[GlobalStrings.PCT_27_GROSS_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].GrossPrice;
            }

            if (invoice.VatRows.ContainsKey(GlobalStrings.PCT_18_VAT_RATE))
            {
                string vatCode = GlobalStrings.PCT_18_VAT_RATE;
                invoiceRow[GlobalStrings.PCT_18_NET_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].NetPrice;
                invoiceRow[GlobalStrings.PCT_18_VAT_RATE_COLUMN_NAME] = invoice.VatRows[vatCode].VatRate;
                invoiceRow[GlobalStrings.PCT_18_VAT_VALUE_COLUMN_NAME] = invoice.VatRows[vatCode].VatValue;
                invoiceRow[GlobalStrings.PCT_18_GROSS_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].GrossPrice;
            }

            if (invoice.VatRows.ContainsKey(GlobalStrings.PCT_5_VAT_RATE))
            {
                string vatCode = GlobalStrings.PCT_5_VAT_RATE;
                invoiceRow[GlobalStrings.PCT_5_NET_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].NetPrice;
                invoiceRow[GlobalStrings.PCT_5_VAT_RATE_COLUMN_NAME] = invoice.VatRows[vatCode].VatRate;
                invoiceRow[GlobalStrings.PCT_5_VAT_VALUE_COLUMN_NAME] = invoice.VatRows[vatCode].VatValue;
                invoiceRow[GlobalStrings.PCT_5_GROSS_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].GrossPrice;
            }

            if (invoice.VatRows.ContainsKey(GlobalStrings.PCT_0_VAT_RATE))
            {
                string vatCode = GlobalStrings.PCT_0_VAT_RATE;
                invoiceRow[GlobalStrings.PCT_0_NET_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].NetPrice;
                invoiceRow[GlobalStrings.PCT_0_VAT_RATE_COLUMN_NAME] = invoice.VatRows[vatCode].VatRate;
                invoiceRow[GlobalStrings.PCT_0_VAT_VALUE_COLUMN_NAME] = invoice.VatRows[vatCode].VatValue;
                invoiceRow[GlobalStrings.PCT_0_GROSS_PRICE_COLUMN_NAME] = invoice.VatRows[vatCode].GrossPrice;
            }

            invoiceRow[GlobalStrings.NET_TOTAL_COLUMN_NAME] = invoice.NetTotal;
            invoiceRow[GlobalStrings.VAT_TOTAL_COLUMN_NAME] = invoice.VatTotal;
            invoiceRow[GlobalStrings.GROSS_TOTAL_COLUMN_NAME] = invoice.GrossTotal;
            invoiceRow[GlobalStrings.IS_NOT_VAT_RECORD_COLUMN_NAME] = invoice.IsNotVatRecord;
            invoiceRow[GlobalStrings.CURRENCY_COLUMN_NAME] = invoice.Currency;
            // The cast needs a CurrencyInvoice, which CreateInvoice in this class always builds;
            // CreateInvoice does not assign CurrencyInvoiceType.
            invoiceRow[GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME] = ((CurrencyInvoice)invoice).CurrencyInvoiceType;

            // A blank type flags the row as not to be exported, but the row is still added to the
            // table.
            if (string.IsNullOrWhiteSpace(((CurrencyInvoice)invoice).CurrencyInvoiceType))
                invoiceRow[GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME] = true;

            importDataTable.Rows.Add(invoiceRow);
        }
    }
}
