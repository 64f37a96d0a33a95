using Converter.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace Converter.Invoice.Importers
{
    /// <summary>
    /// Reads one file of outgoing invoices and turns the invoices issued in the period into rows of
    /// the import table.
    /// </summary>
    public abstract class InvoiceImporter
    {
        protected string fileName;
        protected DateTime startDate;
        protected DateTime endDate;
        protected bool isFreeMode;
        protected DataTable importDataTable;

        protected InvoiceImporter(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode)
        {
            this.fileName = fileName;
            this.startDate = startDate;
            this.endDate = endDate;
            this.isFreeMode = isFreeMode;
        }

        /// <summary>
        /// The free edition keeps at most 50 invoices.
        /// </summary>
        protected int MaxInvoiceCount => isFreeMode ? 50 : int.MaxValue;

        public abstract void ReadImportFile();

        public abstract DataTable Import();

        /// <summary>
        /// The distinct payment methods of the imported invoices; invoices without one add nothing.
        /// </summary>
        public List<string> GetMethodOfPayment()
        {
            return importDataTable.AsEnumerable()
                .Select(row => row.Field<string>(GlobalStrings.METHOD_OF_PAYMENT_COLUMN_NAME))
                .Where(method => !string.IsNullOrWhiteSpace(method))
                .Distinct()
                .ToList();
        }

        /// <summary>
        /// Orders the rows by the number after the last '-' of the invoice number, e.g.
        /// "ABC-2020-0012" sorts as 12; a non-numeric tail makes int.Parse throw. The rows are copied
        /// into a new table (AsDataView is not supported under Mono).
        /// </summary>
        protected DataTable SortByInvoiceNumber()
        {
            DataTable sortedTable = importDataTable.Clone();
            foreach (DataRow row in importDataTable.AsEnumerable().OrderBy(invoiceRow => int.Parse(invoiceRow.Field<string>(GlobalStrings.INVOICE_NUMBER_COLUMN_NAME).Split('-').Last())))
            {
                sortedTable.ImportRow(row);
            }
            importDataTable = sortedTable;
            return importDataTable;
        }

        /// <summary>
        /// The VAT rate key of a fractional percentage (0.27 is 27%); any other rate goes to 0%.
        /// </summary>
        protected static string GetVatRate(decimal vatPercentage)
        {
            if (vatPercentage == 0.27m)
                return GlobalStrings.PCT_27_VAT_RATE;
            if (vatPercentage == 0.18m)
                return GlobalStrings.PCT_18_VAT_RATE;
            if (vatPercentage == 0.05m)
                return GlobalStrings.PCT_5_VAT_RATE;
            return GlobalStrings.PCT_0_VAT_RATE;
        }

        /// <summary>
        /// Adds the amounts to the invoice's row of the rate, creating the row at its first use.
        /// </summary>
        protected static void AddToVatRow(Invoice invoice, string vatRate, decimal netPrice, decimal vatValue, decimal grossPrice)
        {
            if (!invoice.VatRows.TryGetValue(vatRate, out VatRow vatRow))
            {
                vatRow = new VatRow { VatRate = vatRate };
                invoice.VatRows.Add(vatRate, vatRow);
            }
            vatRow.NetPrice += netPrice;
            vatRow.VatValue += vatValue;
            vatRow.GrossPrice += grossPrice;
        }

        protected virtual void FillInvoiceDataTable(Invoice invoice)
        {
            DataRow row = importDataTable.NewRow();
            row[GlobalStrings.INVOICE_TYPE_COLUMN_NAME] = GlobalStrings.NORMAL_INVOICE_TYPE;
            row[GlobalStrings.CUSTOMER_CODE_COLUMN_NAME] = invoice.Customer.Id;
            row[GlobalStrings.COMPANY_NAME_COLUMN_NAME] = invoice.Customer.Name;
            row[GlobalStrings.ZIP_CODE_COLUMN_NAME] = invoice.Customer.ZipCode;
            row[GlobalStrings.CITY_COLUMN_NAME] = invoice.Customer.City;
            row[GlobalStrings.STREET_NAME_COLUMN_NAME] = invoice.Customer.StreetName;
            row[GlobalStrings.STREET_TYPE_COLUMN_NAME] = invoice.Customer.StreetType;
            row[GlobalStrings.STREET_NUMBER_COLUMN_NAME] = invoice.Customer.StreetNumber;
            row[GlobalStrings.BUILDING_COLUMN_NAME] = invoice.Customer.Building;
            row[GlobalStrings.STAIRCASE_COLUMN_NAME] = invoice.Customer.StairCase;
            row[GlobalStrings.FLOOR_COLUMN_NAME] = invoice.Customer.Floor;
            row[GlobalStrings.DOOR_COLUMN_NAME] = invoice.Customer.Door;
            row[GlobalStrings.TAX_NUMBER_COLUMN_NAME] = invoice.Customer.TaxNumber;
            row[GlobalStrings.OTHER_ID_COLUMN_NAME] = invoice.Customer.OtherId ?? string.Empty;

            row[GlobalStrings.INVOICE_NUMBER_COLUMN_NAME] = invoice.InvoiceNumber;
            row[GlobalStrings.FULFILLMENT_DATE_COLUMN_NAME] = invoice.DeliveryDate;
            row[GlobalStrings.ISSUE_DATE_COLUMN_NAME] = invoice.IssueDate;
            row[GlobalStrings.EXPIRY_DATE_COLUMN_NAME] = invoice.ExpiryDate;
            row[GlobalStrings.METHOD_OF_PAYMENT_COLUMN_NAME] = invoice.MethodOfPayment;

            // Rates the invoice does not use keep the table's default values.
            foreach (VatRow vatRow in invoice.VatRows.Values)
            {
                string[] columns = HufInvoiceImportDataTable.VatRateColumns[vatRow.VatRate];
                row[columns[0]] = vatRow.NetPrice;
                row[columns[1]] = vatRow.VatRate;
                row[columns[2]] = vatRow.VatValue;
                row[columns[3]] = vatRow.GrossPrice;
            }

            row[GlobalStrings.NET_TOTAL_COLUMN_NAME] = invoice.NetTotal;
            row[GlobalStrings.VAT_TOTAL_COLUMN_NAME] = invoice.VatTotal;
            row[GlobalStrings.GROSS_TOTAL_COLUMN_NAME] = invoice.GrossTotal;
            row[GlobalStrings.IS_NOT_VAT_RECORD_COLUMN_NAME] = invoice.IsNotVatRecord;
            row[GlobalStrings.CURRENCY_COLUMN_NAME] = invoice.Currency;

            importDataTable.Rows.Add(row);
        }
    }
}
