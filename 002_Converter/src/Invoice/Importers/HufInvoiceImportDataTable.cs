/*
 * Builds the DataTable that each forint importer fills with one row per invoice. The constructor
 * first adds a fixed column layout of 41 columns, then gives every string, decimal and bool column
 * a default, so new rows hold empty strings, zeros and false instead of DBNull. The layout covers
 * the flags, invoice type, customer, invoice header, four groups of VAT rate columns, totals and
 * currency. DateTime columns get no default and stay DBNull until set. Both setup methods are
 * virtual and run from this constructor, so overrides run before a derived constructor's body.
 */
using Converter.Common;
using System;
using System.Collections.Generic;
using System.Data;

namespace Converter.Invoice.Importers
{
    /// <summary>
    /// The import table of forint invoices: one row per invoice, shown on the import screen and
    /// read by the export.
    /// </summary>
    public class HufInvoiceImportDataTable : DataTable
    {
        /// <summary>
        /// The order of this array is the order in which the customer columns are added, after the
        /// export flag and invoice type columns.
        /// </summary>
        private static readonly string[] customerColumns =
        {
            GlobalStrings.CUSTOMER_CODE_COLUMN_NAME, GlobalStrings.COMPANY_NAME_COLUMN_NAME, GlobalStrings.ZIP_CODE_COLUMN_NAME,
            GlobalStrings.CITY_COLUMN_NAME, GlobalStrings.STREET_NAME_COLUMN_NAME, GlobalStrings.STREET_TYPE_COLUMN_NAME,
            GlobalStrings.STREET_NUMBER_COLUMN_NAME, GlobalStrings.BUILDING_COLUMN_NAME, GlobalStrings.STAIRCASE_COLUMN_NAME,
            GlobalStrings.FLOOR_COLUMN_NAME, GlobalStrings.DOOR_COLUMN_NAME, GlobalStrings.TAX_NUMBER_COLUMN_NAME, GlobalStrings.OTHER_ID_COLUMN_NAME
        };

        /// <summary>
        /// The net price, rate, VAT and gross price columns of each VAT rate key.
        /// </summary>
        internal static readonly Dictionary<string, string[]> VatRateColumns = new Dictionary<string, string[]>
        {
            [GlobalStrings.PCT_27_VAT_RATE] = new[] { GlobalStrings.PCT_27_NET_PRICE_COLUMN_NAME, GlobalStrings.PCT_27_VAT_RATE_COLUMN_NAME, GlobalStrings.PCT_27_VAT_VALUE_COLUMN_NAME, GlobalStrings.PCT_27_GROSS_PRICE_COLUMN_NAME },
            [GlobalStrings.PCT_18_VAT_RATE] = new[] { GlobalStrings.PCT_18_NET_PRICE_COLUMN_NAME, GlobalStrings.PCT_18_VAT_RATE_COLUMN_NAME, GlobalStrings.PCT_18_VAT_VALUE_COLUMN_NAME, GlobalStrings.PCT_18_GROSS_PRICE_COLUMN_NAME },
            [GlobalStrings.PCT_5_VAT_RATE] = new[] { GlobalStrings.PCT_5_NET_PRICE_COLUMN_NAME, GlobalStrings.PCT_5_VAT_RATE_COLUMN_NAME, GlobalStrings.PCT_5_VAT_VALUE_COLUMN_NAME, GlobalStrings.PCT_5_GROSS_PRICE_COLUMN_NAME },
            [GlobalStrings.PCT_0_VAT_RATE] = new[] { GlobalStrings.PCT_0_NET_PRICE_COLUMN_NAME, GlobalStrings.PCT_0_VAT_RATE_COLUMN_NAME, GlobalStrings.PCT_0_VAT_VALUE_COLUMN_NAME, GlobalStrings.PCT_0_GROSS_PRICE_COLUMN_NAME }
        };

        /// <summary>
        /// The default values are set after the columns exist, because SetColumnsDefaultValue walks
        /// the Columns collection.
        /// </summary>
        public HufInvoiceImportDataTable()
        {
            AddColumns();
            SetColumnsDefaultValue();
        }

        protected virtual void AddColumns()
        {
            // Column names must be distinct; adding a name twice throws DuplicateNameException.
            Columns.Add(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME, typeof(bool));
            Columns.Add(GlobalStrings.INVOICE_TYPE_COLUMN_NAME, typeof(string));
            foreach (string column in customerColumns)
                Columns.Add(column, typeof(string));

            Columns.Add(GlobalStrings.INVOICE_NUMBER_COLUMN_NAME, typeof(string));
            Columns.Add(GlobalStrings.FULFILLMENT_DATE_COLUMN_NAME, typeof(DateTime));
            Columns.Add(GlobalStrings.ISSUE_DATE_COLUMN_NAME, typeof(DateTime));
            Columns.Add(GlobalStrings.EXPIRY_DATE_COLUMN_NAME, typeof(DateTime));
            Columns.Add(GlobalStrings.METHOD_OF_PAYMENT_COLUMN_NAME, typeof(string));

            // Each array is read by index, so its order must stay net, rate, VAT, gross; four rate
            // keys give 16 columns.
            foreach (string[] columns in VatRateColumns.Values)
            {
                Columns.Add(columns[0], typeof(decimal));
                // The rate is a text column, while the net, VAT and gross amounts beside it are
                // decimals.
                Columns.Add(columns[1], typeof(string));
                Columns.Add(columns[2], typeof(decimal));
                Columns.Add(columns[3], typeof(decimal));
            }

            Columns.Add(GlobalStrings.NET_TOTAL_COLUMN_NAME, typeof(decimal));
            Columns.Add(GlobalStrings.VAT_TOTAL_COLUMN_NAME, typeof(decimal));
            Columns.Add(GlobalStrings.GROSS_TOTAL_COLUMN_NAME, typeof(decimal));
            Columns.Add(GlobalStrings.IS_NOT_VAT_RECORD_COLUMN_NAME, typeof(bool));
            Columns.Add(GlobalStrings.CURRENCY_COLUMN_NAME, typeof(string));
        }

        /// <summary>
        /// Text columns default to empty, amounts to 0 and flags to false.
        /// </summary>
        protected virtual void SetColumnsDefaultValue()
        {
            // Only string, decimal and bool columns are matched, so the DateTime columns keep no
            // default; for example, an empty expiry date stays DBNull.
            foreach (DataColumn column in Columns)
            {
                if (column.DataType == typeof(string))
                    column.DefaultValue = string.Empty;
                else if (column.DataType == typeof(decimal))
                    column.DefaultValue = decimal.Zero;
                else if (column.DataType == typeof(bool))
                    column.DefaultValue = false;
            }
        }
    }
}
