/*
 * Shows one invoice as a document built from a Word template with TX Text Control mail merge, and
 * in test mode can export it to PDF. UpdateReport chooses the template: a processable normal,
 * aggregate or simplified invoice goes through the same merge path, and any other invoice gets the
 * empty template loaded directly. The merge path builds three in-memory tables, with a single head
 * row, one row per invoice line and one row per VAT summary entry. It places them in a DataSet and
 * merges the blocks first, then the head fields, into the loaded template. The invoice passed to
 * UpdateReport is kept so the save button can name the PDF file.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using CsvHelper;
using Converter.Properties;
using TXTextControl;
using TXTextControl.DocumentServer;
using Converter.Core;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    public partial class InvoiceViewerForm : Form
    {
        /// <summary>
        /// Used only by the PDF save handler, which logs the exception before showing the message
        /// box.
        /// </summary>
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Built once in the constructor and passed only when the normal template is loaded, so
        /// that template's fields are read in MS Word field format; the empty template is loaded
        /// without these settings.
        /// </summary>
        private readonly LoadSettings ls;

        /// <summary>
        /// Null until UpdateReport first runs; while it is null the save dialog starts with an
        /// empty file name.
        /// </summary>
        private Invoice invoice;

        /// <summary>
        /// Each value below becomes a DataTable column name, and the mail merge pairs template
        /// fields with columns by that name, so changing a value changes which template field
        /// receives the data.
        /// </summary>
        private const string SUPPLIER_NAME_COLUMN_NAME = "supplier_name";
        private const string SUPPLIER_POSTAL_CODE_COLUMN_NAME = "supplier_postal_code";
        private const string SUPPLIER_CITY_COLUMN_NAME = "supplier_city";
        private const string SUPPLIER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME = "supplier_additional_address_detail";
        private const string SUPPLIER_TAX_NUMBER_COLUMN_NAME = "supplier_tax_number";
        private const string SUPPLIER_GROUP_MEMBER_TAX_NUMBER_COLUMN_NAME = "supplier_group_member_tax_number";
        private const string SUPPLIER_COMMUNITY_VAT_NUMBER_COLUMN_NAME = "supplier_community_vat_number";
        private const string SUPPLIER_BANK_ACCOUNT_NUMBER_COLUMN_NAME = "supplier_bank_account_number";

        private const string CUSTOMER_NAME_COLUMN_NAME = "customer_name";
        private const string CUSTOMER_POSTAL_CODE_COLUMN_NAME = "customer_postal_code";
        private const string CUSTOMER_CITY_COLUMN_NAME = "customer_city";
        private const string CUSTOMER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME = "customer_additional_address_detail";
        private const string CUSTOMER_TAX_NUMBER_COLUMN_NAME = "customer_tax_number";
        private const string CUSTOMER_GROUP_MEMBER_TAX_NUMBER = "customer_group_member_tax_number";
        /// <summary>
        /// Its value is camelCase while the other values use underscores; a template field must
        /// carry exactly this text to be filled.
        /// </summary>
        private const string CUSTOMER_COMMUNITY_VAT_NUMBER_COLUMN_NAME = "customerCommunityVatNumber";

        private const string DELIVERY_DATE_COLUMN_NAME = "delivery_date";
        private const string ISSUE_DATE_COLUMN_NAME = "issue_date";
        private const string PAYMENT_DATE_COLUMN_NAME = "payment_date";
        private const string ACCOUNTING_DELIVERY_DATE_COLUMN_NAME = "accounting_delivery_date";
        private const string INVOICE_NUMBER_COLUMN_NAME = "invoice_number";
        private const string PAYMENT_METHOD_COLUMN_NAME = "payment_method";
        private const string EXCHANGE_RATE_COLUMN_NAME = "exchange_rate";
        private const string SMALL_BUSINESS_INDICATOR_COLUMN_NAME = "small_business_indicator";
        private const string CASH_ACCOUNTING_INDICATOR_COLUMN_NAME = "cash_accounting_indicator";

        private const string LINE_NUMBER_COLUMN_NAME = "line_number";
        private const string ADVANCE_INDICATOR_COLUMN_NAME = "advance_indicator";
        private const string LINE_DESCRIPTION_COLUMN_NAME = "line_description";
        private const string QUANTITY_COLUMN_NAME = "quantity";
        private const string UNIT_OF_MEASURE_COLUMN_NAME = "unit_of_measure";
        private const string LINE_VAT_RATE_COLUMN_NAME = "line_vat_rate";
        private const string UNIT_PRICE_COLUMN_NAME = "unit_price";
        private const string LINE_NET_AMOUNT_COLUMN_NAME = "line_net_amount";

        private const string VAT_KEY_ITEM_COLUMN_NAME = "vat_key_item";
        private const string NET_AMOUNT_ITEM_COLUMN_NAME = "net_amount_item";
        private const string NET_ADVANCE_ITEM_COLUMN_NAME = "net_advance_item";
        private const string VAT_AMOUNT_ITEM_COLUMN_NAME = "vat_amount_item";
        private const string VAT_AMOUNT_HUF_ITEM_COLUMN_NAME = "vat_amount_huf_item";
        private const string GROSS_AMOUNT_ITEM_COLUMN_NAME = "gross_amount_item";

        private const string NET_AMOUNT_COLUMN_NAME = "net_amount";
        private const string NET_ADVANCE_COLUMN_NAME = "net_advance";
        private const string VAT_AMOUNT_COLUMN_NAME = "vat_amount";
        private const string VAT_AMOUNT_HUF_COLUMN_NAME = "vat_amount_huf";
        private const string GROSS_AMOUNT_COLUMN_NAME = "gross_amount";

        /// <summary>
        /// The head table is passed to Merge on its own and looked up in the DataSet by this name;
        /// the lines and summary tables reach the template only through MergeBlocks on the whole
        /// DataSet.
        /// </summary>
        private const string INVOICE_HEAD_DATA_TABLE_NAME = "INVOICE_HEAD";
        private const string INVOICE_LINES_DATA_TABLE_NAME = "INVOICE_LINES";
        private const string INVOICE_SUMMARY_DATA_TABLE_NAME = "INVOICE_SUMMARY";

        private const string DATE_FORMAT = "yyyy-MM-dd";
        /// <summary>
        /// Custom format with optional digits: 1234.5 gives "1234.5", 0.456 rounds to ".46" with no
        /// leading zero, and 0 gives an empty string. There is no group separator, and the decimal
        /// mark follows the current culture.
        /// </summary>
        private const string AMOUNT_FORMAT = "#.##";

        /// <summary>
        /// Fixed labels written in place of a true flag; a false flag writes an empty string
        /// instead.
        /// </summary>
        private const string ADVANCE_INDICATOR = "E";
        private const string SMALL_BUSINESS_INDICATOR = "Kisadózó";
        private const string CASH_ACCOUNTING_INDICATOR = "Pénzforgalmi elszámolás";

        public InvoiceViewerForm()
        {
            // Must come first, because the text control and the button configured below are
            // created there.
            InitializeComponent();

            ls = new LoadSettings {
                ApplicationFieldFormat = ApplicationFieldFormat.MSWord
            };

            // Puts the control in protected-form mode rather than its default edit mode, so the
            // merged invoice is not shown as freely editable text.
            textControl.EditMode = EditMode.ProtectedForm;

            // The PDF button appears only when the program runs in test mode, so the save handler
            // is otherwise unreachable from the form.
            btnSavePdf.Visible = Program.testMode;
        }

        /// <summary>
        /// Refills the viewer for one invoice. The text control is hidden while its template loads
        /// and merges, and any exception from those steps is reported through an error message box
        /// carrying only the exception's message.
        /// </summary>
        public void UpdateReport(Invoice invoice)
        {
            try
            {
                this.textControl.Visible = false;

                // The shown invoice is recorded, and the PDF file name is built from that field.
                this.invoice = invoice;
                // Processable is tested in every branch, so an unprocessable invoice of any
                // category ends in the empty template, as does a processable invoice of a category
                // not listed here.
                if ((invoice.Processable) && (invoice.InvoiceCategory == FSInvoiceCategory.NORMAL))
                {
                    ShowNormalInvoiceReport(invoice);
                }
                else if ((invoice.Processable) && (invoice.InvoiceCategory == FSInvoiceCategory.AGGREGATE))
                {
                    ShowAggregateInvoiceReport(invoice);
                }
                else if ((invoice.Processable) && (invoice.InvoiceCategory == FSInvoiceCategory.SIMPLIFIED))
                {
                    ShowSimplifiedInvoiceReport(invoice);
                }
                else
                {
                    ShowEmptyInvoiceReport();
                }

                this.textControl.Visible = true;
            }
            catch (Exception e)
            {
                Core.Utilities.ShowErrorMsgBox(e.Message);
            }
        }

        /// <summary>
        /// No mail merge runs here, so nothing from the invoice appears in this template.
        /// </summary>
        private void ShowEmptyInvoiceReport()
        {
            textControl.Load(Resources.empty_invoice_template, BinaryStreamType.WordprocessingML);
        }

        /// <summary>
        /// The merge component is attached to the text control on every call before the template is
        /// loaded. The using blocks dispose the tables and the DataSet only after both merges have
        /// written their values into the document.
        /// </summary>
        private void ShowNormalInvoiceReport(Invoice invoice)
        {
            this.mailMerge.TextComponent = this.textControl;
            textControl.Load(Resources.normal_invoice_template, BinaryStreamType.WordprocessingML, ls);

            using (DataTable invoiceHeadDataTable = new DataTable(INVOICE_HEAD_DATA_TABLE_NAME))
            using (DataTable invoiceSummaryDataTable = new DataTable(INVOICE_SUMMARY_DATA_TABLE_NAME))
            using (DataTable invoiceLinesDataTable = new DataTable(INVOICE_LINES_DATA_TABLE_NAME))
            using (DataSet invoiceDataSet = new DataSet())
            {
                AddColumnsInvoiceHeadDataTable(invoiceHeadDataTable);
                AddRowsInvoiceHeadDataTable(invoice, invoiceHeadDataTable);
                invoiceDataSet.Tables.Add(invoiceHeadDataTable);

                AddColumnsInvoiceLinesDataTable(invoiceLinesDataTable);
                AddRowsInvoiceLinesDataTable(invoice, invoiceLinesDataTable);
                invoiceDataSet.Tables.Add(invoiceLinesDataTable);

                AddColumnInvoiceSummaryDataTable(invoiceSummaryDataTable);
                AddRowsSummaryDataTable(invoice, invoiceSummaryDataTable);
                invoiceDataSet.Tables.Add(invoiceSummaryDataTable);

                // Block merge fills the repeating line and summary parts first; the field merge
                // then fills the remaining fields from the single head row.
                this.mailMerge.MergeBlocks(invoiceDataSet);
                this.mailMerge.Merge(invoiceDataSet.Tables[INVOICE_HEAD_DATA_TABLE_NAME], false);
            }
        }

        /// <summary>
        /// An aggregate invoice has the same head, lines and summary as a normal one, so it uses
        /// the normal template.
        /// </summary>
        private void ShowAggregateInvoiceReport(Invoice invoice)
        {
            ShowNormalInvoiceReport(invoice);
        }

        /// <summary>
        /// Uses the normal template as well. Simplified lines carry no net amount or VAT rate, so
        /// those fields stay empty.
        /// </summary>
        private void ShowSimplifiedInvoiceReport(Invoice invoice)
        {
            ShowNormalInvoiceReport(invoice);
        }

        /// <summary>
        /// Columns added by name alone are string columns, so every value assigned later is stored
        /// as text. The head table also carries the invoice totals, so the template can show them
        /// as plain fields.
        /// </summary>
        private void AddColumnsInvoiceHeadDataTable(DataTable dt)
        {
            dt.Columns.Add(SUPPLIER_NAME_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_POSTAL_CODE_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_CITY_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_TAX_NUMBER_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_GROUP_MEMBER_TAX_NUMBER_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_COMMUNITY_VAT_NUMBER_COLUMN_NAME);
            dt.Columns.Add(SUPPLIER_BANK_ACCOUNT_NUMBER_COLUMN_NAME);

            dt.Columns.Add(CUSTOMER_NAME_COLUMN_NAME);
            dt.Columns.Add(CUSTOMER_POSTAL_CODE_COLUMN_NAME);
            dt.Columns.Add(CUSTOMER_CITY_COLUMN_NAME);
            dt.Columns.Add(CUSTOMER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME);
            dt.Columns.Add(CUSTOMER_TAX_NUMBER_COLUMN_NAME);
            dt.Columns.Add(CUSTOMER_GROUP_MEMBER_TAX_NUMBER);
            dt.Columns.Add(CUSTOMER_COMMUNITY_VAT_NUMBER_COLUMN_NAME);

            dt.Columns.Add(DELIVERY_DATE_COLUMN_NAME);
            dt.Columns.Add(ISSUE_DATE_COLUMN_NAME);
            dt.Columns.Add(PAYMENT_DATE_COLUMN_NAME);
            dt.Columns.Add(ACCOUNTING_DELIVERY_DATE_COLUMN_NAME);
            dt.Columns.Add(INVOICE_NUMBER_COLUMN_NAME);
            dt.Columns.Add(PAYMENT_METHOD_COLUMN_NAME);
            dt.Columns.Add(EXCHANGE_RATE_COLUMN_NAME);
            dt.Columns.Add(SMALL_BUSINESS_INDICATOR_COLUMN_NAME);
            dt.Columns.Add(CASH_ACCOUNTING_INDICATOR_COLUMN_NAME);

            dt.Columns.Add(NET_AMOUNT_COLUMN_NAME);
            dt.Columns.Add(NET_ADVANCE_COLUMN_NAME);
            dt.Columns.Add(VAT_AMOUNT_COLUMN_NAME);
            dt.Columns.Add(VAT_AMOUNT_HUF_COLUMN_NAME);
            dt.Columns.Add(GROSS_AMOUNT_COLUMN_NAME);
        }

        /// <summary>
        /// Builds the table's only row, mixing supplier, customer, date and total values in one
        /// record.
        /// </summary>
        private void AddRowsInvoiceHeadDataTable(Invoice invoice, DataTable dt)
        {
            DataRow dr = dt.NewRow();

            dr[SUPPLIER_NAME_COLUMN_NAME] = invoice.Supplier.Name;
            dr[SUPPLIER_POSTAL_CODE_COLUMN_NAME] = invoice.Supplier.PostalCode;
            dr[SUPPLIER_CITY_COLUMN_NAME] = invoice.Supplier.City;
            dr[SUPPLIER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME] = invoice.Supplier.AdditionalAddressDetail;
            dr[SUPPLIER_TAX_NUMBER_COLUMN_NAME] = invoice.Supplier.FormattedTaxNumber;
            dr[SUPPLIER_GROUP_MEMBER_TAX_NUMBER_COLUMN_NAME] = invoice.Supplier.FormattedGroupMemberTaxNumber;
            dr[SUPPLIER_COMMUNITY_VAT_NUMBER_COLUMN_NAME] = invoice.Supplier.CommunityVatNumber;
            dr[SUPPLIER_BANK_ACCOUNT_NUMBER_COLUMN_NAME] = invoice.Supplier.BankAccountNumber;

            // With no customer, these columns are never assigned and stay DBNull, so the customer
            // fields merge empty.
            if (invoice.Customer != null)
            {
                dr[CUSTOMER_NAME_COLUMN_NAME] = invoice.Customer.Name;
                dr[CUSTOMER_POSTAL_CODE_COLUMN_NAME] = invoice.Customer.PostalCode;
                dr[CUSTOMER_CITY_COLUMN_NAME] = invoice.Customer.City;
                dr[CUSTOMER_ADDITIONAL_ADDRESS_DETAIL_COLUMN_NAME] = invoice.Customer.AdditionalAddressDetail;
                dr[CUSTOMER_TAX_NUMBER_COLUMN_NAME] = invoice.Customer.FormattedTaxNumber;
                dr[CUSTOMER_GROUP_MEMBER_TAX_NUMBER] = invoice.Customer.FormattedGroupMemberTaxNumber;
                dr[CUSTOMER_COMMUNITY_VAT_NUMBER_COLUMN_NAME] = invoice.Customer.CommunityVatNumber;
            }

            // All dates use a four-digit year, then two-digit month and day, joined by hyphens.
            dr[DELIVERY_DATE_COLUMN_NAME] = invoice.DeliveryDate.ToString(DATE_FORMAT);
            dr[ISSUE_DATE_COLUMN_NAME] = invoice.IssueDate.ToString(DATE_FORMAT);
            dr[PAYMENT_DATE_COLUMN_NAME] = invoice.PaymentDate.ToString(DATE_FORMAT);
            // Only the accounting delivery date is nullable; the null-conditional passes null
            // through when it is absent instead of formatting a value.
            dr[ACCOUNTING_DELIVERY_DATE_COLUMN_NAME] = invoice.OriginalAccoutingDeliveryDate?.ToString(DATE_FORMAT);
            dr[INVOICE_NUMBER_COLUMN_NAME] = invoice.InvoiceNumber;
            dr[PAYMENT_METHOD_COLUMN_NAME] = invoice.OriginalPaymentMehtod;
            dr[EXCHANGE_RATE_COLUMN_NAME] = invoice.ExchangeRateWithCurrencyCode;
            // A true flag becomes its fixed label and a false one an empty string, so the template
            // prints nothing for unset flags.
            dr[SMALL_BUSINESS_INDICATOR_COLUMN_NAME] = invoice.OriginalSmallBusinessIndicator ? SMALL_BUSINESS_INDICATOR : string.Empty;
            dr[CASH_ACCOUNTING_INDICATOR_COLUMN_NAME] = invoice.OriginalCashAccountingIndicator ? CASH_ACCOUNTING_INDICATOR : string.Empty;

            dr[NET_AMOUNT_COLUMN_NAME] = invoice.NetAmount.ToString(AMOUNT_FORMAT);
            // Always the integer 0, stored as the text "0"; a zero formatted with AMOUNT_FORMAT
            // would print nothing, but this prints a zero.
            dr[NET_ADVANCE_COLUMN_NAME] = 0;
            dr[VAT_AMOUNT_COLUMN_NAME] = invoice.VatAmount.ToString(AMOUNT_FORMAT);
            dr[VAT_AMOUNT_HUF_COLUMN_NAME] = invoice.VatAmountHuf.ToString(AMOUNT_FORMAT);
            dr[GROSS_AMOUNT_COLUMN_NAME] = invoice.GrossAmount.ToString(AMOUNT_FORMAT);

            dt.Rows.Add(dr);
        }

        private void AddColumnsInvoiceLinesDataTable(DataTable dt)
        {
            dt.Columns.Add(LINE_NUMBER_COLUMN_NAME);
            dt.Columns.Add(ADVANCE_INDICATOR_COLUMN_NAME);
            dt.Columns.Add(LINE_DESCRIPTION_COLUMN_NAME);
            dt.Columns.Add(QUANTITY_COLUMN_NAME);
            dt.Columns.Add(UNIT_OF_MEASURE_COLUMN_NAME);
            dt.Columns.Add(LINE_VAT_RATE_COLUMN_NAME);
            dt.Columns.Add(UNIT_PRICE_COLUMN_NAME);
            dt.Columns.Add(LINE_NET_AMOUNT_COLUMN_NAME);
        }

        /// <summary>
        /// Adds one row per invoice line in the order of InvoiceLines; an invoice with no lines
        /// leaves the table empty.
        /// </summary>
        private void AddRowsInvoiceLinesDataTable(Invoice invoice, DataTable dt)
        {
            foreach (InvoiceLine invoiceLine in invoice.InvoiceLines)
            {
                DataRow dr = dt.NewRow();

                dr[LINE_NUMBER_COLUMN_NAME] = invoiceLine.Number;
                // Advance lines are marked with the fixed indicator; all other lines get an empty
                // string.
                dr[ADVANCE_INDICATOR_COLUMN_NAME] = invoiceLine.IsAdvance ? ADVANCE_INDICATOR : string.Empty;
                dr[LINE_DESCRIPTION_COLUMN_NAME] = invoiceLine.Description;
                dr[QUANTITY_COLUMN_NAME] = invoiceLine.Quantity.ToString(AMOUNT_FORMAT);
                dr[UNIT_OF_MEASURE_COLUMN_NAME] = invoiceLine.UnitOfMeasure;
                // Formatted with AMOUNT_FORMAT like the amounts, so a rate of 0 becomes an empty
                // string rather than "0".
                dr[LINE_VAT_RATE_COLUMN_NAME] = invoiceLine.LineVatRate.ToString(AMOUNT_FORMAT);
                // Unit price and net amount are nullable; when absent, null is passed through
                // rather than a formatted value, which leaves the field empty on simplified lines.
                dr[UNIT_PRICE_COLUMN_NAME] = invoiceLine.UnitPrice?.ToString(AMOUNT_FORMAT);
                dr[LINE_NET_AMOUNT_COLUMN_NAME] = invoiceLine.NetAmount?.ToString(AMOUNT_FORMAT);

                dt.Rows.Add(dr);
            }
        }

        private void AddColumnInvoiceSummaryDataTable(DataTable dt)
        {
            dt.Columns.Add(VAT_KEY_ITEM_COLUMN_NAME);
            dt.Columns.Add(NET_AMOUNT_ITEM_COLUMN_NAME);
            dt.Columns.Add(NET_ADVANCE_ITEM_COLUMN_NAME);
            dt.Columns.Add(VAT_AMOUNT_ITEM_COLUMN_NAME);
            dt.Columns.Add(VAT_AMOUNT_HUF_ITEM_COLUMN_NAME);
            dt.Columns.Add(GROSS_AMOUNT_ITEM_COLUMN_NAME);
        }

        /// <summary>
        /// Adds one row per SummaryByVatRate entry, in the dictionary's enumeration order, with the
        /// entry's key as the row's VAT key text.
        /// </summary>
        private void AddRowsSummaryDataTable(Invoice invoice, DataTable dt)
        {
            foreach (KeyValuePair<string, SummaryLine> entry in invoice.SummaryByVatRate)
            {
                DataRow dr = dt.NewRow();

                dr[VAT_KEY_ITEM_COLUMN_NAME] = entry.Key;
                dr[NET_AMOUNT_ITEM_COLUMN_NAME] = entry.Value.NetAmount.ToString(AMOUNT_FORMAT);
                // As in the head row, the net advance is always the integer 0, stored as "0".
                dr[NET_ADVANCE_ITEM_COLUMN_NAME] = 0;
                dr[VAT_AMOUNT_ITEM_COLUMN_NAME] = entry.Value.VatAmount.ToString(AMOUNT_FORMAT);
                dr[VAT_AMOUNT_HUF_ITEM_COLUMN_NAME] = entry.Value.VatAmountHuf.ToString(AMOUNT_FORMAT);
                dr[GROSS_AMOUNT_ITEM_COLUMN_NAME] = entry.Value.GrossAmount.ToString(AMOUNT_FORMAT);

                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// Saves whatever the text control currently shows, which is the result of the last
        /// UpdateReport call, not a fresh merge.
        /// </summary>
        private void BtnSavePdf_Click(object sender, EventArgs e)
        {
            try
            {
                using (SaveFileDialog sfd = new SaveFileDialog())
                {
                    sfd.Filter = "Pdf (*.pdf)|*.pdf";

                    if (this.invoice != null) { 
                        // The trimmed invoice number has each run of characters outside letters,
                        // digits, underscore, dot and space replaced by one hyphen, so " INV/12#7
                        // " gives "INV-12-7" and "A//B" gives "A-B".
                        sfd.FileName = Regex.Replace(invoice.InvoiceNumber.Trim(), @"[^A-Za-z0-9_. ]+", "-");
                    }
                    else { 
                        sfd.FileName = String.Empty;
                    }
                    
                    if (sfd.ShowDialog() == DialogResult.OK)
                    {
                        // The file is written in Adobe PDF format; Process.Start then opens it
                        // with the application associated with that file type.
                        this.textControl.Save(sfd.FileName, StreamType.AdobePDF);
                        Process.Start(sfd.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures from the dialog, the save or the opening step all land here: they are
                // logged first, then shown to the user.
                log.Error(ex);
                Core.Utilities.ShowErrorMsgBox(ex.Message);
            }
        }
    }
}
