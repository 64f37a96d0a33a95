/*
 * Lists invoices one per row, showing supplier data, amounts, dates, a type combo box, a skip
 * checkbox and a view button, and colors each row by the invoice's state. AddColumns must be
 * called before UpdateRows, which reaches cells through the column fields it sets. UpdateRows
 * rebuilds the whole grid from a list of invoices and tags each row with its Invoice. SaveSorting
 * and RestoreSorting carry the sort column and direction across that rebuild, and the previous
 * selection is reapplied by row position. Non-processable invoices get a grayed, read-only
 * placeholder row.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    public class InvoiceDataGridView : DataGridView
    {
        private DataGridViewCheckBoxColumn skipInvoiceColumn;
        private DataGridViewTextBoxColumn partnerIdColumn;
        private DataGridViewTextBoxColumn nameColumn;
        private DataGridViewTextBoxColumn taxNumberColumn;
        private DataGridViewTextBoxColumn communityTaxNumberColumn;
        private DataGridViewComboBoxColumn invoiceType2Column;
        private DataGridViewTextBoxColumn invoiceNumberColumn;
        private DataGridViewTextBoxColumn netAmountColumn;
        private DataGridViewTextBoxColumn vatAmountColumn;
        private DataGridViewTextBoxColumn grossAmountColumn;
        private DataGridViewTextBoxColumn currencyCodeColumn;
        private DataGridViewTextBoxColumn exchangeRateColumn;
        private DataGridViewTextBoxColumn deliveryDateColumn;
        private DataGridViewTextBoxColumn issueDateColumn;
        private DataGridViewButtonColumn pdfShowColumn;

        /// <summary>
        /// Display format for both date columns: a four-digit year, then a two-digit month and day,
        /// separated by dots. It applies only to DateTime cell values, not to the empty strings
        /// placed in placeholder rows.
        /// </summary>
        private const string DATE_FORMAT_STRING = "yyyy.MM.dd";

        /// <summary>
        /// Rows come only from UpdateRows. Full-row single selection leaves at most one selected
        /// row, which gives UpdateRows one position to remember.
        /// </summary>
        public InvoiceDataGridView()
        {
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.AllowUserToResizeRows = false;
            this.MultiSelect = false;
            // DoubleBuffered is protected, so it can only be set from a subclass. It reduces
            // flicker when UpdateRows replaces every row.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Exposes the type column's Name so callers can match that column by name. Reading it
        /// before AddColumns throws NullReferenceException, because the field is still null.
        /// </summary>
        public string InvoiceType2ColumnName => this.invoiceType2Column.Name;

        public void AddColumns()
        {
            // An editable checkbox filled from invoice.Skipped on each rebuild. Nothing in this
            // class writes its edits back to the invoice.
            this.skipInvoiceColumn = new DataGridViewCheckBoxColumn
            {
                Name = "SKIP_INVOICE",
                HeaderText = "*",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            _ = this.Columns.Add(this.skipInvoiceColumn);

            this.partnerIdColumn = new DataGridViewTextBoxColumn
            {
                Name = "ID",
                HeaderText = "Partner\nkódja",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.partnerIdColumn.DefaultCellStyle.BackColor = Color.Cornsilk;
            _ = this.Columns.Add(this.partnerIdColumn);

            // Name and issue date are the only columns with Automatic sort mode, so header clicks
            // can sort by these two alone. MinimumWidth keeps this fill column at least 150 pixels
            // wide.
            this.nameColumn = new DataGridViewTextBoxColumn
            {
                Name = "NAME",
                HeaderText = "Cég neve",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                MinimumWidth = 150,
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            _ = this.Columns.Add(this.nameColumn);

            this.taxNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "TAX_NUMBER",
                HeaderText = "Adószám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            _ = this.Columns.Add(this.taxNumberColumn);

            this.invoiceType2Column = new DataGridViewComboBoxColumn
            {
                Name = "TYPE2",
                HeaderText = "***",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                FlatStyle = FlatStyle.Popup,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.invoiceType2Column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The bold font is copied from the grid's Font at the moment AddColumns runs, so later
            // changes to the grid Font do not reach this column.
            this.invoiceType2Column.DefaultCellStyle.Font = new Font(this.Font, FontStyle.Bold);
            // Items are the SalesType enum names, and UpdateRows stores SalesType.ToString(), so
            // each processable row's value matches an item. A combo-box cell only displays values
            // present in its items.
            this.invoiceType2Column.Items.AddRange(Enum.GetNames(typeof(SalesType)));
            _ = this.Columns.Add(this.invoiceType2Column);

            this.invoiceNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_NUMBER",
                HeaderText = "Számlaszám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.invoiceNumberColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            _ = this.Columns.Add(this.invoiceNumberColumn);

            this.netAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "NET_AMOUNT",
                HeaderText = "Nettó összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.netAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ = this.Columns.Add(this.netAmountColumn);

            this.vatAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "VAT_AMOUNT",
                HeaderText = "Áfa összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.vatAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ = this.Columns.Add(this.vatAmountColumn);

            this.grossAmountColumn = new DataGridViewTextBoxColumn
            {
                Name = "GROSS_AMOUNT",
                HeaderText = "Bruttó összesen",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.grossAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ = this.Columns.Add(this.grossAmountColumn);

            this.currencyCodeColumn = new DataGridViewTextBoxColumn
            {
                Name = "CURRENCY_CODE",
                HeaderText = "Deviza-\nnem",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.currencyCodeColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _ = this.Columns.Add(this.currencyCodeColumn);

            this.exchangeRateColumn = new DataGridViewTextBoxColumn
            {
                Name = "EXCHANGE_RATE",
                HeaderText = "Árfolyam",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                ReadOnly = true,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.exchangeRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ = this.Columns.Add(this.exchangeRateColumn);

            this.deliveryDateColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_DELIVERY_DATE",
                HeaderText = "Teljesítés",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.deliveryDateColumn.DefaultCellStyle.Format = DATE_FORMAT_STRING;
            this.deliveryDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _ = this.Columns.Add(this.deliveryDateColumn);

            this.issueDateColumn = new DataGridViewTextBoxColumn
            {
                Name = "INVOICE_ISSUE_DATE",
                HeaderText = "Kibocsátás",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.Automatic
            };
            this.issueDateColumn.DefaultCellStyle.Format = DATE_FORMAT_STRING;
            this.issueDateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _ = this.Columns.Add(this.issueDateColumn);

            // UseColumnTextForButtonValue shows the column Text on every button, so UpdateRows
            // sets no value in this column.
            this.pdfShowColumn = new DataGridViewButtonColumn
            {
                Name = "PDF_SHOW",
                HeaderText = "Kép",
                Text = "Megtekint",
                UseColumnTextForButtonValue = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            _ = this.Columns.Add(this.pdfShowColumn);

            // Added last, so the EU tax number appears after the button column even though
            // UpdateRows fills it right after the tax number. Cells are addressed by column Index,
            // so the order of adds does not affect filling.
            this.communityTaxNumberColumn = new DataGridViewTextBoxColumn
            {
                Name = "COMMUNITY_TAX_NUMBER",
                HeaderText = "EU-adószám",
                ReadOnly = true,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            _ = this.Columns.Add(this.communityTaxNumberColumn);
        }

        /// <summary>
        /// Rebuilds all rows from invoices. If update is false or nothing is selected, the
        /// remembered position is 0; otherwise it is the index of the selected row. Selection is
        /// restored by position after re-sorting, so it lands on whichever invoice now sits at that
        /// index. For example, if row 4 was selected and at least 5 rows remain, row 4 is selected
        /// again.
        /// </summary>
        public void UpdateRows(List<Invoice> invoices, bool update = true)
        {
            int currentRow = this.SelectedRows.Count < 1 || !update ? 0 : this.SelectedRows[0].Index;

            // The sort state is captured before Clear empties the grid, so the user's choice
            // survives the rebuild.
            this.SaveSorting();

            this.Rows.Clear();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            foreach (Invoice invoice in invoices)
            {
                // Rows are built off-grid from clones of RowTemplate and added in one AddRange
                // after the loop. CreateCells needs the columns from AddColumns to exist.
                DataGridViewRow row = (DataGridViewRow)this.RowTemplate.Clone();
                row.CreateCells(this);

                // A processable invoice shows its own data. Row.Tag keeps the Invoice so that code
                // holding a row can reach its invoice.
                if (invoice.Processable)
                {
                    row.Cells[this.skipInvoiceColumn.Index].Value = invoice.Skipped;
                    row.Cells[this.partnerIdColumn.Index].Value = invoice.Supplier.Id;
                    row.Cells[this.nameColumn.Index].Value = invoice.Supplier.Name;
                    row.Cells[this.taxNumberColumn.Index].Value = invoice.Supplier.FormattedTaxNumber;
                    row.Cells[this.communityTaxNumberColumn.Index].Value = invoice.Supplier.CommunityVatNumber;
                    row.Cells[this.invoiceType2Column.Index].Value = invoice.SalesType.ToString();
                    row.Cells[this.invoiceNumberColumn.Index].Value = invoice.InvoiceNumber;
                    row.Cells[this.netAmountColumn.Index].Value = invoice.NetAmount;
                    row.Cells[this.vatAmountColumn.Index].Value = invoice.VatAmount;
                    row.Cells[this.grossAmountColumn.Index].Value = invoice.GrossAmount;
                    row.Cells[this.currencyCodeColumn.Index].Value = invoice.CurrencyCode;
                    row.Cells[this.exchangeRateColumn.Index].Value = invoice.ExchangeRate;
                    row.Cells[this.deliveryDateColumn.Index].Value = invoice.DeliveryDate;
                    row.Cells[this.issueDateColumn.Index].Value = invoice.IssueDate;
                    row.Tag = invoice;

                    // Color priority is Magenta when AnalitikaEsKonyvelesElter is set, otherwise
                    // Yellow when the account assignment's Balance is non-zero, otherwise White. A
                    // row meeting both conditions shows Magenta.
                    if (invoice.AnalitikaEsKonyvelesElter)
                    {
                        row.DefaultCellStyle.BackColor = Color.Magenta;
                    }
                    else if (invoice.AccountAssigment.Balance != 0)
                    {
                        row.DefaultCellStyle.BackColor = Color.Yellow;
                    }
                    else
                    {
                        row.DefaultCellStyle.BackColor = Color.White;
                    }
                }
                else
                {
                    // A non-processable invoice gets a read-only gray row with the skip box
                    // checked, zero amounts and empty texts. Only its invoice number and issue
                    // date are kept, and the Invoice is still tagged.
                    row.ReadOnly = true;
                    row.DefaultCellStyle.BackColor = Color.Gray;

                    row.Cells[this.skipInvoiceColumn.Index].Value = true;
                    row.Cells[this.partnerIdColumn.Index].Value = string.Empty;
                    row.Cells[this.nameColumn.Index].Value = string.Empty;
                    row.Cells[this.taxNumberColumn.Index].Value = string.Empty;
                    row.Cells[this.communityTaxNumberColumn.Index].Value = string.Empty;
                    // Placeholder type value. Like every value in this column, it is displayed
                    // only if it is among the SalesType names used as items.
                    row.Cells[this.invoiceType2Column.Index].Value = "B";
                    row.Cells[this.invoiceNumberColumn.Index].Value = invoice.InvoiceNumber;
                    row.Cells[this.netAmountColumn.Index].Value = 0;
                    row.Cells[this.vatAmountColumn.Index].Value = 0;
                    row.Cells[this.grossAmountColumn.Index].Value = 0;
                    row.Cells[this.currencyCodeColumn.Index].Value = string.Empty;
                    row.Cells[this.exchangeRateColumn.Index].Value = string.Empty;
                    row.Cells[this.deliveryDateColumn.Index].Value = string.Empty;
                    row.Cells[this.issueDateColumn.Index].Value = invoice.IssueDate;
                    row.Tag = invoice;
                }

                rows.Add(row);
            }

            // The sort is reapplied only after the rows are in the grid, so the position used for
            // reselection refers to the sorted order.
            this.Rows.AddRange(rows.ToArray());
            this.RestoreSorting();

            // The bound check also covers an empty list, where 0 is not below a Count of 0 and no
            // row is selected. Otherwise the first cell becomes current, the row is selected and,
            // where scrolling allows, it becomes the first displayed row.
            if (currentRow < this.Rows.Count)
            {
                this.CurrentCell = this.Rows[currentRow].Cells[0];
                this.Rows[currentRow].Selected = true;
                this.FirstDisplayedScrollingRowIndex = currentRow;
            }
        }

        /// <summary>
        /// Sort state captured by SaveSorting. oldSortColumn is null when the grid was not sorted.
        /// </summary>
        private ListSortDirection oldSortOrder;
        private DataGridViewColumn oldSortColumn;

        private void SaveSorting()
        {
            // SortOrder.None maps to Descending, but in that case SortedColumn is null, so
            // RestoreSorting never applies that direction.
            this.oldSortOrder = this.SortOrder == SortOrder.Ascending ? ListSortDirection.Ascending : ListSortDirection.Descending;
            this.oldSortColumn = this.SortedColumn;
        }

        private void RestoreSorting()
        {
            if (this.oldSortColumn != null)
            {
                // The column is looked up by Name in the current Columns collection, then Sort is
                // applied with the saved direction. With no saved column, the rebuilt rows stay in
                // list order.
                DataGridViewColumn column = this.Columns[this.oldSortColumn.Name];
                this.Sort(column, this.oldSortOrder);
            }
        }
    }
}
