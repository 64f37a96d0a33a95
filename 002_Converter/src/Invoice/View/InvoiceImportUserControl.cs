/*
 * Builds the invoice import screen in code and hands every action to the controller given through
 * SetController. That call must come before any button is clicked, since each click handler uses
 * the controller. Browse stores the chosen path in the controller, Load asks the controller to
 * read the file, and Export checks the company code, commits grid edits and passes the code on.
 * ShowInvoices binds a table, swaps in a currency-type drop-down and unlocks Export; Reset undoes
 * both. Picking a currency invoice type clears that row's not-to-export flag.
 */
using Converter.Common;
using Converter.Core;
using Converter.Core.Gui;
using Converter.Invoice.Controller;
using Converter.Invoice.Logic;
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Import screen of outgoing invoices: the period, the file, the invoices read and the company
    /// the export goes to. Its controller does the work.
    /// </summary>
    public class InvoiceImportUserControl : UserControl
    {
        private readonly DateTimePicker dtpStart;
        private readonly DateTimePicker dtpEnd;
        private readonly TextBox tbxFileName;
        private readonly DataGridView dgvInvoices;
        private readonly TextBox tbxCompanyId;
        private readonly Button btnExport;
        /// <summary>
        /// Null until SetController runs; the click handlers read FileFilter and FileName from it
        /// and call its methods.
        /// </summary>
        private InvoiceImportController controller;

        public InvoiceImportUserControl(string title, ConverterForm mainForm)
        {
            MainForm = mainForm;
            Dock = DockStyle.Fill;

            // Throws FormatException if Program.YEAR is not a whole number. The pickers start at
            // the first and last day of that year.
            int year = int.Parse(Program.YEAR);
            dtpStart = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = new DateTime(year, 1, 1) };
            dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110, Value = new DateTime(year, 12, 31) };
            tbxFileName = new TextBox { ReadOnly = true, Width = 400 };
            // Three characters at most; on export the trimmed text goes through
            // Utilities.FormattingId.
            tbxCompanyId = new TextBox { MaxLength = 3, Width = 50 };

            Button btnBrowse = new Button { Text = "Tallózás...", AutoSize = true };
            btnBrowse.Click += BtnBrowse_Click;
            Button btnLoad = new Button { Text = "Beolvasás", AutoSize = true };
            btnLoad.Click += BtnLoad_Click;
            // Stays disabled until ShowInvoices has bound a table, and is disabled again by Reset.
            btnExport = new Button { Text = "Feladás...", AutoSize = true, Enabled = false };
            btnExport.Click += BtnExport_Click;

            dgvInvoices = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells
            };
            dgvInvoices.DoubleBuffered(true);
            // Commits a choice at once, so choosing a currency invoice type includes the row at once.
            dgvInvoices.CurrentCellDirtyStateChanged += (sender, e) => dgvInvoices.CommitEdit(DataGridViewDataErrorContexts.Commit);
            dgvInvoices.CellValueChanged += DgvInvoices_CellValueChanged;

            // The layout has one column, so the controls added below fill its rows from top to
            // bottom in the order of the row styles: title, period, file, grid, company code.
            TableLayoutPanel layout = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1 };
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            // The grid row takes all the height that the auto-sized rows leave.
            layout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            layout.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            layout.Controls.Add(new Label { Text = title, AutoSize = true, Font = new Font(Font.FontFamily, 12, FontStyle.Bold) });
            layout.Controls.Add(CreateRow(new Label { Text = "Időszak:", AutoSize = true, Anchor = AnchorStyles.Left }, dtpStart,
                new Label { Text = "-", AutoSize = true, Anchor = AnchorStyles.Left }, dtpEnd));
            layout.Controls.Add(CreateRow(new Label { Text = "Fájl:", AutoSize = true, Anchor = AnchorStyles.Left }, tbxFileName, btnBrowse, btnLoad));
            layout.Controls.Add(dgvInvoices);
            layout.Controls.Add(CreateRow(new Label { Text = "Cégkód a könyvelő programban:", AutoSize = true, Anchor = AnchorStyles.Left }, tbxCompanyId, btnExport));
            Controls.Add(layout);
        }

        public ConverterForm MainForm { get; }

        /// <summary>
        /// Built anew on each read from the pickers' dates, with the time of day dropped. The start
        /// and end are taken as set, even when the start is later than the end.
        /// </summary>
        public Period Period => new Period
        {
            StartYear = dtpStart.Value.Year,
            StartMonth = dtpStart.Value.Month,
            StartDay = dtpStart.Value.Day,
            EndYear = dtpEnd.Value.Year,
            EndMonth = dtpEnd.Value.Month,
            EndDay = dtpEnd.Value.Day
        };

        public void SetController(InvoiceImportController controller)
        {
            this.controller = controller;
        }

        /// <summary>
        /// Clears the invoices of an earlier import; the period and the file stay.
        /// </summary>
        public void Reset()
        {
            dgvInvoices.DataSource = null;
            // Also the currency invoice type column ShowInvoices put in.
            dgvInvoices.Columns.Clear();
            btnExport.Enabled = false;
        }

        /// <summary>
        /// Lists the imported invoices; only the not-to-export flag and the currency invoice type,
        /// chosen from the types the export knows, can be changed.
        /// </summary>
        public void ShowInvoices(DataTable invoices)
        {
            // Binding generates one column per table column, and the steps below adjust those
            // columns.
            dgvInvoices.DataSource = invoices;
            if (dgvInvoices.Columns.Contains(GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME))
            {
                DataGridViewColumn textColumn = dgvInvoices.Columns[GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME];
                // Keeps the text column's Name and DataPropertyName, so the drop-down stays bound
                // to the same table field and the name lookups in this class still find it.
                DataGridViewComboBoxColumn comboColumn = new DataGridViewComboBoxColumn { Name = textColumn.Name, DataPropertyName = textColumn.DataPropertyName, MinimumWidth = 200 };
                // The empty item lets the user set a type back to none.
                comboColumn.Items.Add(string.Empty);
                comboColumn.Items.AddRange(ExportFilesGenerator.CURRENCY_INVOICE_TYPES);
                dgvInvoices.Columns.Remove(textColumn);
                // First, beside the not-to-export flag it clears.
                dgvInvoices.Columns.Insert(0, comboColumn);
            }
            foreach (DataGridViewColumn column in dgvInvoices.Columns)
            {
                // The currency import leaves the invoice type and the exchange rate for the user to give.
                column.ReadOnly = column.DataPropertyName != GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME && column.DataPropertyName != GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME
                    && column.DataPropertyName != GlobalStrings.EXCHANGE_RATE_COLUMN_NAME;
            }
            btnExport.Enabled = true;
        }

        private void DgvInvoices_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for the header row. Only a non-empty type counts, so clearing the
            // type leaves the flag as it is. Setting the flag below raises this event again, but
            // for a column that fails the name test.
            if (e.RowIndex >= 0 && dgvInvoices.Columns[e.ColumnIndex].Name == GlobalStrings.CURRENCY_INVOICE_TYPE_COLUMN_NAME
                && !string.IsNullOrEmpty(dgvInvoices[e.ColumnIndex, e.RowIndex].Value as string))
            {
                // Needs the not-to-export column in the grid, because indexing by a column name
                // the grid lacks throws.
                dgvInvoices[GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME, e.RowIndex].Value = false;
            }
        }

        private static FlowLayoutPanel CreateRow(params Control[] controls)
        {
            // WrapContents false keeps a row's controls on one line, and AutoSize lets the row
            // grow to fit them.
            FlowLayoutPanel row = new FlowLayoutPanel { AutoSize = true, WrapContents = false };
            row.Controls.AddRange(controls);
            return row;
        }

        private void BtnBrowse_Click(object sender, EventArgs e)
        {
            // The using disposes the dialog once it closes; the file filter comes from the
            // controller.
            using (OpenFileDialog openFileDialog = new OpenFileDialog { Filter = controller.FileFilter })
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    tbxFileName.Text = openFileDialog.FileName;
                    // Load reads the controller's copy, not the read-only box, so both are set
                    // together. Cancel leaves both as they were.
                    controller.FileName = openFileDialog.FileName;
                }
            }
        }

        private void BtnLoad_Click(object sender, EventArgs e)
        {
            // Stops before the controller is asked to load when no file has been chosen.
            if (string.IsNullOrEmpty(controller.FileName))
            {
                Util.ShowWarningMsgBox("Válassza ki a beolvasandó fájlt!", "Figyelem!");
                return;
            }
            controller.LoadImportFile();
        }

        private void BtnExport_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only code stops the export here.
            if (string.IsNullOrWhiteSpace(tbxCompanyId.Text))
            {
                Util.ShowWarningMsgBox("Adja meg a cég kódját!", "Figyelem!");
                return;
            }
            // Commits a not-to-export flag still being edited.
            dgvInvoices.EndEdit();
            // EndEdit commits the cell into the grid row; EndCurrentEdit on the binding's currency
            // manager then pushes that row into the bound table, so the controller sees the last
            // change.
            BindingContext[dgvInvoices.DataSource].EndCurrentEdit();
            // The code is trimmed before it is formatted and passed on.
            controller.ShowExportForm(Utilities.FormattingId(tbxCompanyId.Text.Trim()));
        }
    }
}
