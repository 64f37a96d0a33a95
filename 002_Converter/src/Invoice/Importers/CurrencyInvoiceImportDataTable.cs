/*
 * Extends the HUF import table with three columns, EU VAT number and currency invoice type as
 * strings defaulting to empty and exchange rate as a decimal defaulting to 0, each added and
 * defaulted after the base columns.
 */
using Converter.Common;

namespace Converter.Invoice.Importers
{
    public class CurrencyInvoiceImportDataTable : HufInvoiceImportDataTable
    {
        protected override void AddColumns()
        {
            base.AddColumns();
            Columns.Add(GlobalStrings.EU_VAT_NUMBER_COLUMN_NAME, typeof(string));
            Columns.Add(GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME, typeof(string));
            Columns.Add(GlobalStrings.EXCHANGE_RATE_COLUMN_NAME, typeof(decimal));
        }

        protected override void SetColumnsDefaultValue()
        {
            base.SetColumnsDefaultValue();
            Columns[GlobalStrings.EU_VAT_NUMBER_COLUMN_NAME].DefaultValue = string.Empty;
            Columns[GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME].DefaultValue = string.Empty;
            Columns[GlobalStrings.EXCHANGE_RATE_COLUMN_NAME].DefaultValue = 0;
        }
    }
}
