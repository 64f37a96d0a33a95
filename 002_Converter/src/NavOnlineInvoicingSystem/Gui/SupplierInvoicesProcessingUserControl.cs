/*
 * Lets the user query a company's incoming invoices for a date range, pick one in the invoice
 * grid, change its sales type, skip flag, analytics and rounding, and then open the export dialog.
 * The invoices field holds the current list, and each grid row's Tag is read back as its Invoice,
 * so the handlers change those Invoice objects themselves. After any change the detail grids and
 * labels are redrawn by ShowSelectedInvoice or the Update methods, and the invoice rows are
 * rebuilt by RefreshInvoiceRows. That rebuild is often deferred with BeginInvoke until the current
 * grid event has finished. The updatingInvoiceRows flag keeps selection changes raised by a
 * rebuild from reloading the detail grids.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using Converter.Core;
using Converter.Core.Models;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    /// <summary>
    /// The company's incoming invoices of a period from the NAV online invoicing service, checked and
    /// corrected here (analytics, account assignment) before the export.
    /// </summary>
    public class SupplierInvoicesProcessingUserControl : UserControl
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Company company;
        private readonly DateTimePicker dtpFrom;
        private readonly DateTimePicker dtpTo;
        private readonly InvoiceDataGridView dgvInvoices = new InvoiceDataGridView { Dock = DockStyle.Fill };
        private readonly AnalyticsDataGridView dgvAnalytics = new AnalyticsDataGridView { Dock = DockStyle.Fill };
        private readonly AccountAssigmentDataGridView dgvAccountAssigment = new AccountAssigmentDataGridView { Dock = DockStyle.Fill };
        private readonly Label lblSummary = new Label { AutoSize = true };
        private readonly Label lblBalance = new Label { AutoSize = true };
        private readonly Button btnAddAnalyticsItem = new Button { Text = "Új sor", AutoSize = true };
        private readonly Button btnRemoveAnalyticsItem = new Button { Text = "Utolsó sor törlése", AutoSize = true };
        private readonly Button btnRounding = new Button { Text = "Kerekítés 5 Ft-ra", AutoSize = true };
        /// <summary>
        /// Stays disabled until a query returns at least one invoice; BtnQuery_Click sets it after
        /// every query.
        /// </summary>
        private readonly Button btnExport = new Button { Text = "Feladási fájlok létrehozása...", AutoSize = true, Enabled = false };
        /// <summary>
        /// Replaced as a whole by each query and never null: a failed query leaves an empty list,
        /// not the previous one.
        /// </summary>
        private List<Invoice> invoices = new List<Invoice>();
        /// <summary>
        /// Created on the first PDF click and reused afterwards, recreated if the user has closed
        /// it, and disposed together with this control.
        /// </summary>
        private InvoiceViewerForm invoiceViewerForm;
        /// <summary>
        /// True only while RefreshInvoiceRows rebuilds the rows, so the SelectionChanged events
        /// raised by that rebuild do not reload the detail grids.
        /// </summary>
        private bool updatingInvoiceRows;

        public SupplierInvoicesProcessingUserControl(Core.Gui.ConverterForm mainForm, string title, Company company)
        {
            this.company = company;
            Text = title;
            Dock = DockStyle.Fill;

            // The previous month, the usual period of the VAT return.
            var firstDay = new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1).AddMonths(-1);
            dtpFrom = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = firstDay, Width = 110 };
            // The end is the day before the month after firstDay, so in any March the pickers show
            // 1 February to the last day of February, and in January AddMonths rolls back to
            // December of the previous year.
            dtpTo = new DateTimePicker { Format = DateTimePickerFormat.Short, Value = firstDay.AddMonths(1).AddDays(-1), Width = 110 };
            var btnQuery = new Button { Text = "Számlák lekérdezése", AutoSize = true };
            btnQuery.Click += BtnQuery_Click;
            var period = new FlowLayoutPanel { AutoSize = true };
            period.Controls.AddRange(new Control[]
            {
                new Label { Text = company.Name + " – számlák kibocsátási dátuma:", AutoSize = true, Anchor = AnchorStyles.Left },
                dtpFrom, new Label { Text = "–", AutoSize = true, Anchor = AnchorStyles.Left }, dtpTo, btnQuery
            });

            dgvInvoices.AddColumns();
            // Selection changes reload the detail grids, except those caused by a row rebuild.
            dgvInvoices.SelectionChanged += (s, e) => { if (!updatingInvoiceRows) ShowSelectedInvoice(); };
            dgvInvoices.CellValueChanged += DgvInvoices_CellValueChanged;
            dgvInvoices.CellContentClick += DgvInvoices_CellContentClick;
            dgvAnalytics.AddColumns();
            // After an analytics edit the summary is updated at once, but the invoice rows only
            // after the current grid event, since a grid should not have its rows rebuilt while it
            // is still raising a cell event.
            dgvAnalytics.SummaryDisplayUpdatingEvent += () => { UpdateSummaryDisplay(); BeginInvoke(new Action(RefreshInvoiceRows)); };
            dgvAccountAssigment.AddColumns();
            dgvAccountAssigment.BalanceDisplayUpdatingEvent += () => { UpdateBalanceDisplay(); BeginInvoke(new Action(RefreshInvoiceRows)); };
            btnAddAnalyticsItem.Click += (s, e) => ChangeAnalytics(a => a.AddNewItemToAnalyticsItems());
            btnRemoveAnalyticsItem.Click += (s, e) => ChangeAnalytics(a => a.RemoveLastItem());
            // The computed correction is added to any RoundingAmount already set rather than
            // replacing it, and the button is enabled only for HUF invoices.
            btnRounding.Click += (s, e) => ChangeAnalytics(a => a.RoundingAmount += a.CalculateRoundingAmount());
            btnExport.Click += BtnExport_Click;

            var analyticsButtons = new FlowLayoutPanel { AutoSize = true };
            analyticsButtons.Controls.AddRange(new Control[] { btnAddAnalyticsItem, btnRemoveAnalyticsItem, btnRounding, lblSummary });
            // Analytics on the left and account assignment on the right, each with its title above
            // and its buttons or balance label below, sharing the width equally.
            var details = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 2, RowCount = 3 };
            details.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            details.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            details.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            details.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            details.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            details.Controls.Add(new Label { Text = "Analitika", AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 0, 0);
            details.Controls.Add(new Label { Text = "Kontírozás", AutoSize = true, Font = new Font(Font, FontStyle.Bold) }, 1, 0);
            details.Controls.Add(dgvAnalytics, 0, 1);
            details.Controls.Add(dgvAccountAssigment, 1, 1);
            details.Controls.Add(analyticsButtons, 0, 2);
            details.Controls.Add(lblBalance, 1, 2);

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The invoice grid takes 55% and the detail area 45% of the height left after the
            // auto-sized rows.
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 55));
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 45));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = title, AutoSize = true, Font = new Font(Font.FontFamily, 12, FontStyle.Bold) });
            layout.Controls.Add(period);
            layout.Controls.Add(dgvInvoices);
            layout.Controls.Add(details);
            layout.Controls.Add(btnExport);
            Controls.Add(layout);
            // With no rows yet there is no selected invoice, so this leaves the edit buttons
            // disabled and both labels empty.
            ShowSelectedInvoice();
            Disposed += (s, e) => invoiceViewerForm?.Dispose();
        }

        /// <summary>
        /// Null when there is no current row or its Tag is not an Invoice. ChangeAnalytics uses it
        /// without a check, relying on ShowSelectedInvoice to keep its buttons disabled when there
        /// is no selection.
        /// </summary>
        private Invoice SelectedInvoice => dgvInvoices.CurrentRow?.Tag as Invoice;

        private void BtnQuery_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            try
            {
                invoices = InvoiceBuilder.QueryInvoices(company, dtpFrom.Value.Date, dtpTo.Value.Date);
                log.Info(invoices.Count + " bejövő számla lekérdezve");
                if (invoices.Count == 0)
                {
                    Utilities.ShowInformationMsgBox("A megadott időszakban nincs bejövő számla.");
                }
            }
            catch (Exception exception)
            {
                log.Error(exception);
                // The list is emptied on failure, so the grid is cleared and the export button is
                // disabled below.
                invoices = new List<Invoice>();
                Utilities.ShowErrorMsgBox("A számlák lekérdezése sikertelen! " + exception.Message);
            }
            // The rows are rebuilt before the details are shown, so the selection read by
            // ShowSelectedInvoice belongs to the new list.
            RefreshInvoiceRows();
            ShowSelectedInvoice();
            btnExport.Enabled = invoices.Count > 0;
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            Dictionary<string, int> numbers;
            try
            {
                // Only the first row is used, and its besz and kulbesz values go to ExportForm as
                // integers. An empty table, a missing column or a value that is not numeric throws
                // here, lands in the catch and stops the export.
                var sorszam = Utilities.ReadSorszamDbf(company.CompanyDirectoryPath, company.AccountingSoftware).Rows[0];
                numbers = new Dictionary<string, int> { { "besz", Convert.ToInt32(sorszam["besz"]) }, { "kulbesz", Convert.ToInt32(sorszam["kulbesz"]) } };
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Utilities.ShowErrorMsgBox("A könyvelő program sorszám táblája nem olvasható! " + exception.Message);
                return;
            }
            // The dialog is modal and disposed as soon as it closes.
            using (var exportForm = new ExportForm(invoices, company, numbers))
            {
                exportForm.ShowDialog(this);
            }
        }

        private void DgvInvoices_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            var invoice = dgvInvoices.Rows[e.RowIndex].Tag as Invoice;
            var value = dgvInvoices.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
            if (dgvInvoices.Columns[e.ColumnIndex].Name == "SKIP_INVOICE")
            {
                // Skipping only flags the invoice; its analytics and account assignment stay as
                // they are.
                invoice.Skipped = (bool)value;
            }
            // Mono's combo box may commit an empty choice, which changes nothing.
            else if (dgvInvoices.Columns[e.ColumnIndex].Name == dgvInvoices.InvoiceType2ColumnName && Enum.TryParse((string)value, out SalesType salesType))
            {
                // The collectors depend on the sales type, so the analytics is made again.
                invoice.SalesType = salesType;
                // The old items and any rounding added with the button are dropped, so the
                // regenerated analytics starts from nothing.
                invoice.Analytics.AnalyticsItems.Clear();
                invoice.Analytics.RoundingAmount = 0;
                invoice.Analytics.GenerateAnalyticsItems();
            }
            else
            {
                // Edits in other columns need no redraw.
                return;
            }
            ShowSelectedInvoice();
            // Deferred because this handler runs inside the grid's own CellValueChanged event.
            BeginInvoke(new Action(RefreshInvoiceRows));
        }

        private void DgvInvoices_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // A tick is committed at once, not only when the cell is left.
            if (e.RowIndex >= 0 && dgvInvoices.Columns[e.ColumnIndex].Name == "SKIP_INVOICE")
            {
                dgvInvoices.EndEdit();
            }
            // Header clicks have a RowIndex of -1 and are ignored, as are clicks in any column
            // other than PDF_SHOW.
            if (e.RowIndex < 0 || dgvInvoices.Columns[e.ColumnIndex].Name != "PDF_SHOW")
            {
                return;
            }
            // A viewer the user has closed is disposed, so a new one is made; otherwise the open
            // viewer is reused and brought to the front.
            if (invoiceViewerForm == null || invoiceViewerForm.IsDisposed)
            {
                invoiceViewerForm = new InvoiceViewerForm();
            }
            invoiceViewerForm.UpdateReport((Invoice)dgvInvoices.Rows[e.RowIndex].Tag);
            invoiceViewerForm.Show();
            invoiceViewerForm.Activate();
        }

        /// <summary>
        /// Applies the change to the selected invoice's analytics, then redraws the analytics grid,
        /// the summary and the invoice rows. The row rebuild is not deferred here because this runs
        /// from a button click, not from a grid event.
        /// </summary>
        private void ChangeAnalytics(Action<Analytics> change)
        {
            change(SelectedInvoice.Analytics);
            dgvAnalytics.PopulateDataGridView(SelectedInvoice);
            UpdateSummaryDisplay();
            RefreshInvoiceRows();
        }

        /// <summary>
        /// Rebuilds the invoice rows, and with them their colours, keeping the selection.
        /// </summary>
        private void RefreshInvoiceRows()
        {
            updatingInvoiceRows = true;
            dgvInvoices.UpdateRows(invoices);
            updatingInvoiceRows = false;
        }

        private void ShowSelectedInvoice()
        {
            var invoice = SelectedInvoice;
            // Both grids are cleared first, so they stay empty when nothing is selected.
            dgvAnalytics.Rows.Clear();
            dgvAccountAssigment.Rows.Clear();
            if (invoice != null)
            {
                dgvAnalytics.PopulateDataGridView(invoice);
                dgvAccountAssigment.PopulateDataGridView(invoice);
            }
            // A skipped invoice is read-only here: all three analytics buttons are disabled for
            // it.
            var editable = invoice != null && !invoice.Skipped;
            btnAddAnalyticsItem.Enabled = editable;
            btnRemoveAnalyticsItem.Enabled = editable;
            btnRounding.Enabled = editable && invoice.CurrencyCode == "HUF";
            UpdateSummaryDisplay();
            UpdateBalanceDisplay();
        }

        private void UpdateSummaryDisplay()
        {
            var invoice = SelectedInvoice;
            var analytics = invoice?.Analytics;
            // Two lines: the analytics totals in the invoice currency, then the gross in forints
            // with the rounding beside the invoice's own forint gross, so the user can compare
            // them.
            lblSummary.Text = analytics == null ? string.Empty :
                $"Nettó: {analytics.NetAmount:N2}  Áfa: {analytics.VatAmount:N2}  Bruttó: {analytics.GrossAmount:N2} {invoice.CurrencyCode}\n" +
                $"Bruttó: {analytics.GrossAmountHuf:N0} Ft (kerekítés: {analytics.RoundingAmount:N0} Ft), a számla szerint: {invoice.GrossAmountHuf:N0} Ft";
        }

        private void UpdateBalanceDisplay()
        {
            var assignment = SelectedInvoice?.AccountAssigment;
            lblBalance.Text = assignment == null ? string.Empty : $"Egyenleg (tartozik - követel): {assignment.Balance:N0} Ft";
            // The label turns red whenever debit minus credit is not zero. For example, 1000 Ft
            // debit against 990 Ft credit shows 10 Ft in red.
            lblBalance.ForeColor = assignment == null || assignment.Balance == 0 ? SystemColors.ControlText : Color.Red;
        }
    }
}
