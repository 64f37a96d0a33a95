/*
 * Shows one editable row for each analytics item of an invoice and writes cell edits back onto the
 * matching item. AddColumns has to run before PopulateDataGridView and before any edit, because
 * both the row building and the change handler read the column fields it sets.
 * PopulateDataGridView rebuilds the rows and tags each one with its item. The change handler uses
 * that tag to update one property, then raises SummaryDisplayUpdatingEvent so a listener can
 * refresh its totals. A key filter limits typing in the two amount columns.
 */
using Converter.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Converter.NavOnlineInvoicingSystem.Gui {
	/// <summary> A grid view displaying and managing invoice analytics. </summary>
	public class AnalyticsDataGridView : DataGridView {

		/// <summary> The delegate for updating the summary display. </summary>
		public delegate void SummaryDisplayUpdatingEventHandler();

		/// <summary> Occurs when the summary display needs to be updated. </summary>
		public event SummaryDisplayUpdatingEventHandler SummaryDisplayUpdatingEvent;

		private DataGridViewComboBoxColumn vatRateColumn;
		private DataGridViewTextBoxColumn netAmountColumn;
		private DataGridViewTextBoxColumn vatAmountColumn;
		private DataGridViewComboBoxColumn deductibleVatCollectorColumn;
		private DataGridViewComboBoxColumn payableVatCollectorColumn;
		private Analytics analytics;

		/// <summary> Initializes a new instance of the class. </summary>
		public AnalyticsDataGridView() {
			InitializeComponent();

			// Users can only edit existing cells, so the rows stay one-to-one with the invoice's
			// analytics items.
			this.AllowUserToAddRows = false;
			this.AllowUserToDeleteRows = false;
			this.RowHeadersVisible = false;
			this.SelectionMode = DataGridViewSelectionMode.CellSelect;
			this.MultiSelect = false;
			this.AllowUserToResizeRows = false;
			this.DoubleBuffered = true;
		}

		/// <summary> This method is called from the constructor to initialize the component. </summary>
		private void InitializeComponent() {
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			this.SuspendLayout();
			// This grid view
			this.CellValueChanged += new DataGridViewCellEventHandler(DgvAnalytics_CellValueChanged);
			this.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(DgvAnalytics_EditingControlShowing);
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			this.ResumeLayout(false);
		}

		/// <summary> Updates the summary display when a data grid view cell changed. </summary>
		/// <param name="sender"> The sender object. </param>
		/// <param name="e">      The event arguments. </param>
		private void DgvAnalytics_CellValueChanged(object sender, DataGridViewCellEventArgs e) {
			// Rows that carry no AnalyticsItem tag are ignored, and no summary update is raised
			// for them.
			AnalyticsItem analyticsItem = this.Rows[e.RowIndex].Tag as AnalyticsItem;
			if (analyticsItem == null) return;

			DataGridViewCellCollection cells = this.Rows[e.RowIndex].Cells;

			// Only one branch runs, chosen by the edited column; an edit in any other column
			// changes nothing but still raises the summary event.
			if (e.ColumnIndex == vatRateColumn.Index) {
				analyticsItem.VatKey = cells[vatRateColumn.Index].Value.ToString();
			} else if (e.ColumnIndex == netAmountColumn.Index) {
				decimal netAmount;
				// The displayed text is parsed with the current culture, so under a
				// comma-separator culture "12,5" becomes 12.5; empty or unparsable text stores
				// zero rather than keeping the old amount.
				if (decimal.TryParse(cells[netAmountColumn.Index].FormattedValue.ToString(), out netAmount)) {
					analyticsItem.NetAmount = netAmount;
				} else {
					analyticsItem.NetAmount = decimal.Zero;
				}
			} else if (e.ColumnIndex == vatAmountColumn.Index) {
				decimal vatAmount;
				if (decimal.TryParse(cells[vatAmountColumn.Index].FormattedValue.ToString(), out vatAmount)) {
					analyticsItem.VatAmount = vatAmount;
				} else {
					analyticsItem.VatAmount = decimal.Zero;
				}
			} else if (e.ColumnIndex == deductibleVatCollectorColumn.Index) {
				// The collector is stored as its displayed text, so choosing the blank entry
				// stores an empty string.
				analyticsItem.DeductibleVatCollector = cells[deductibleVatCollectorColumn.Index].FormattedValue.ToString();
			} else if (e.ColumnIndex == payableVatCollectorColumn.Index) {
				analyticsItem.PayableVatCollector = cells[payableVatCollectorColumn.Index].FormattedValue.ToString();
			}

			this.SummaryDisplayUpdatingEvent?.Invoke();
		}

		/// <summary> Adds the default columns to the grid view. </summary>
		public void AddColumns() {
			this.vatRateColumn = new DataGridViewComboBoxColumn {
				Name = "VAT_RATE",
				HeaderText = "%",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				FlatStyle = FlatStyle.Popup
			};
			this.vatRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			// The items are listed in drop-down order; a cell value that is not among them makes
			// the grid raise its DataError event.
			this.vatRateColumn.Items.AddRange(
				Configurations.PCT_27_VAT_KEY,
				Configurations.PCT_18_VAT_KEY,
				Configurations.PCT_05_VAT_KEY,
				Configurations.PCT_0_VAT_KEY,
				Configurations.PCT_FA_VAT_KEY,
				Configurations.PCT_07_VAT_KEY,
				Configurations.PCT_12_VAT_KEY,
				Configurations.PCT_20_VAT_KEY,
				Configurations.PCT_25_VAT_KEY
			);
			this.Columns.Add(this.vatRateColumn);

			this.netAmountColumn = new DataGridViewTextBoxColumn {
				Name = "NET_AMOUNT",
				HeaderText = "Nettó",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false
			};
			this.netAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.Columns.Add(this.netAmountColumn);

			this.vatAmountColumn = new DataGridViewTextBoxColumn {
				Name = "VAT_AMOUNT",
				HeaderText = "Áfa",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				ReadOnly = false
			};
			this.vatAmountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.Columns.Add(this.vatAmountColumn);

			this.deductibleVatCollectorColumn = new DataGridViewComboBoxColumn {
				Name = "DEDUCTIBLE_VAT_COLLECTOR",
				HeaderText = "Levonható á.gy.",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				FlatStyle = FlatStyle.Popup
			};
			this.deductibleVatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.deductibleVatCollectorColumn.Items.Add(string.Empty);
			// Adds the codes "01" through "95": 7 becomes "07", while two-digit numbers pass
			// through PadLeft unchanged.
			for (int i = 1; i <= 95; i++) {
				this.deductibleVatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
			}
			this.deductibleVatCollectorColumn.Items.AddRange("E5", "E8", "EF", "TA", "XF");
			this.Columns.Add(this.deductibleVatCollectorColumn);

			this.payableVatCollectorColumn = new DataGridViewComboBoxColumn {
				Name = "PAYABLE_VAT_COLLECTOR",
				HeaderText = "Fizetendő á.gy.",
				AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
				SortMode = DataGridViewColumnSortMode.NotSortable,
				FlatStyle = FlatStyle.Popup
			};
			this.payableVatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.payableVatCollectorColumn.Items.Add(string.Empty);
			for (int i = 1; i <= 95; i++) {
				this.payableVatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
			}
			// This column offers four letter codes and leaves out "XF", which the deductible
			// column has, giving 100 items instead of 101.
			this.payableVatCollectorColumn.Items.AddRange("E5", "E8", "EF", "TA");
			this.Columns.Add(this.payableVatCollectorColumn);
		}

		/// <summary> Fills the grid view with data from the specified invoice. </summary>
		/// <param name="invoice"> The invoice. </param>
		public void PopulateDataGridView(Invoice invoice) {
			// For an invoice that cannot be processed, the grid is left untouched and still shows
			// whatever it held before.
			if (!invoice.Processable) return;

			this.analytics = invoice.Analytics;
			// Clearing first keeps rows from an earlier invoice from mixing with the new ones.
			this.Rows.Clear();
			List<DataGridViewRow> rows = new List<DataGridViewRow>();
			foreach (AnalyticsItem analyticsItem in invoice.Analytics.AnalyticsItems) {
				// Cloning the template and calling CreateCells gives each row one cell per defined
				// column, so AddColumns must already have run.
				DataGridViewRow row = (DataGridViewRow) this.RowTemplate.Clone();
				row.CreateCells(this);
				row.Cells[vatRateColumn.Index].Value = analyticsItem.VatKey;
				row.Cells[netAmountColumn.Index].Value = analyticsItem.NetAmount;
				row.Cells[vatAmountColumn.Index].Value = analyticsItem.VatAmount;
				row.Cells[deductibleVatCollectorColumn.Index].Value = analyticsItem.DeductibleVatCollector;
				row.Cells[payableVatCollectorColumn.Index].Value = analyticsItem.PayableVatCollector;
				// The tag holds the invoice's own item object, so edits in the change handler
				// alter the invoice's analytics directly.
				row.Tag = analyticsItem;
				rows.Add(row);
			}
			// All rows are added in one call after they are built, rather than one at a time.
			this.Rows.AddRange(rows.ToArray());

			// A skipped invoice stays visible but is shown gray and cannot be edited.
			this.Enabled = !invoice.Skipped;
			this.DefaultCellStyle.BackColor = invoice.Skipped ? System.Drawing.Color.Gray : System.Drawing.Color.White;
		}

		private void DgvAnalytics_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e) {
			// The grid reuses its editing controls across cells, so the filter is detached first.
			// Otherwise it would stay on other text columns or be attached twice on re-entry.
			e.Control.KeyPress -= new KeyPressEventHandler(AmountColumn_Keypress);
			if (this.CurrentCell.ColumnIndex == this.netAmountColumn.Index || this.CurrentCell.ColumnIndex == this.vatAmountColumn.Index) {
				if (e.Control is TextBox textBox) {
					textBox.KeyPress += new KeyPressEventHandler(AmountColumn_Keypress);
				}
			}
		}

		private void AmountColumn_Keypress(object sender, KeyPressEventArgs e) {
			// Suppresses every key except control keys, digits, '-' and ','. For example, 'a' or
			// '.' is dropped while Backspace still works.
			if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-' && e.KeyChar != ',') {
				e.Handled = true;
			}
		}
	}
}
