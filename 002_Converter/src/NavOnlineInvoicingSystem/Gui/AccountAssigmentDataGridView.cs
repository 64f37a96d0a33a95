/*
 * Shows the general-ledger lines of one invoice's account assignment as an editable grid and
 * writes each handled edit straight back into the line objects. AddColumns must run first, because
 * PopulateDataGridView and UpdateRows reach cells through the column fields it fills.
 * PopulateDataGridView stores the assignment and calls UpdateRows, which rebuilds all rows and
 * tags each row with its line. The CellValueChanged handler copies edited cell text into the
 * tagged line. When the first row's side changes, it flips the T/K side of all lines, and it
 * raises BalanceDisplayUpdatingEvent after side flips and amount edits. EditingControlShowing
 * attaches per-column key filters to the text editor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    public class AccountAssigmentDataGridView : DataGridView
    {
        /// <summary>
        /// Parameterless callback type for BalanceDisplayUpdatingEvent, so listeners receive no
        /// arguments.
        /// </summary>
        public delegate void BalanceDisplayUpdatingEventHander();

        /// <summary>
        /// Raised after a T/K side flip or an amount edit. These are the only handled edits that
        /// change line sides or amounts. Because it is invoked with a null-conditional call, no
        /// listener is required.
        /// </summary>
        public event BalanceDisplayUpdatingEventHander BalanceDisplayUpdatingEvent;

        private DataGridViewComboBoxColumn tkColumn;
        private DataGridViewTextBoxColumn generalLedgerAccountColumn;
        private DataGridViewTextBoxColumn amountColumn;
        private DataGridViewComboBoxColumn vatDirectionColumn;
        private DataGridViewComboBoxColumn vatRateColumn;
        private DataGridViewComboBoxColumn vatCollectorColumn;
        private DataGridViewTextBoxColumn collectorColumn;
        /// <summary>
        /// The assignment whose GeneralLedgerTransactionLines back the rows. Only
        /// PopulateDataGridView sets it, and UpdateRows reads it on every rebuild.
        /// </summary>
        private AccountAssignment assignment;

        public AccountAssigmentDataGridView()
        {
            this.InitializeComponent();
            // DoubleBuffered is a protected Control property, so it can only be switched on from a
            // subclass. It paints through an off-screen buffer, which reduces flicker when all
            // rows are rebuilt.
            this.DoubleBuffered = true;
        }

        /// <summary>
        /// Configures the grid and wires both handlers once. CellValueChanged is the only route by
        /// which edits reach the line objects.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.EditMode = DataGridViewEditMode.EditOnEnter;
            this.CellValueChanged += this.DgvAccountAssigment_CellValueChanged;
            this.EditingControlShowing += this.DgvAccountAssigment_EditingControlShowing;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }

        public void AddColumns()
        {
            // The T/K column is created read-only as a whole, and UpdateRows then switches only
            // the first row's cell to editable.
            this.tkColumn = new DataGridViewComboBoxColumn
            {
                Name = "TK",
                HeaderText = "T/K",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                ReadOnly = true,
                FlatStyle = FlatStyle.Popup
            };
            this.tkColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.tkColumn.Items.AddRange(new object[] { "T", "K" });
            _ = this.Columns.Add(this.tkColumn);

            // MaxInputLength caps typed account text at 8 characters, and the key filter attached
            // in EditingControlShowing further restricts it to digits.
            this.generalLedgerAccountColumn = new DataGridViewTextBoxColumn
            {
                Name = "GENERAL_LEDGER_ACCOUNT",
                HeaderText = "Főkönyvi számla",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                MaxInputLength = 8,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            _ = this.Columns.Add(this.generalLedgerAccountColumn);

            // The amount column fills the remaining width. CellValueChanged parses its text back
            // into a decimal.
            this.amountColumn = new DataGridViewTextBoxColumn
            {
                Name = "AMOUNT",
                HeaderText = "Összeg",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.amountColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            _ = this.Columns.Add(this.amountColumn);

            this.vatDirectionColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_DIRECTION",
                HeaderText = "Ir.",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup
            };
            this.vatDirectionColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // The list starts with an empty string so that lines without a direction still match
            // an item. A combo-box cell can only display values that are among its items.
            this.vatDirectionColumn.Items.AddRange(new object[] { string.Empty, "FA", "FF", "LA", "LF", "EA", "EF", "XA", "XF" });
            _ = this.Columns.Add(this.vatDirectionColumn);

            this.vatRateColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_RATE",
                HeaderText = "%",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup
            };
            this.vatRateColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Same pattern as the direction list: an empty entry first, then the rate keys from
            // Converter.Core.Configurations. A line's VatRate must equal one of these entries to
            // be displayed.
            this.vatRateColumn.Items.AddRange(new object[]
            {
                string.Empty,
                Converter.Core.Configurations.PCT_27_VAT_KEY,
                Converter.Core.Configurations.PCT_18_VAT_KEY,
                Converter.Core.Configurations.PCT_05_VAT_KEY,
                Converter.Core.Configurations.PCT_0_VAT_KEY,
                Converter.Core.Configurations.PCT_FA_VAT_KEY,
                Converter.Core.Configurations.PCT_07_VAT_KEY,
                Converter.Core.Configurations.PCT_12_VAT_KEY,
                Converter.Core.Configurations.PCT_20_VAT_KEY,
                Converter.Core.Configurations.PCT_25_VAT_KEY
            });
            _ = this.Columns.Add(this.vatRateColumn);

            this.vatCollectorColumn = new DataGridViewComboBoxColumn
            {
                Name = "VAT_COLLECTOR",
                HeaderText = "Áfa-\ngyűjtő",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                SortMode = DataGridViewColumnSortMode.NotSortable,
                FlatStyle = FlatStyle.Popup
            };
            this.vatCollectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _ = this.vatCollectorColumn.Items.Add(string.Empty);
            // Builds the codes 01 to 95 with PadLeft(2, '0'), so i = 7 gives "07" and i = 42 stays
            // "42". Together with the empty item and the four codes added next, the list holds 100
            // entries.
            for (int i = 1; i <= 95; i++)
            {
                _ = this.vatCollectorColumn.Items.Add(i.ToString().PadLeft(2, '0'));
            }
            this.vatCollectorColumn.Items.AddRange(new object[] { "E5", "E8", "EF", "TA" });
            _ = this.Columns.Add(this.vatCollectorColumn);

            // Collector text is capped at 6 characters. EditingControlShowing attaches no key
            // filter for this column, so any characters can be typed.
            this.collectorColumn = new DataGridViewTextBoxColumn
            {
                Name = "COLLECTOR",
                HeaderText = "Gyűjtő",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells,
                MaxInputLength = 6,
                SortMode = DataGridViewColumnSortMode.NotSortable
            };
            this.collectorColumn.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            _ = this.Columns.Add(this.collectorColumn);
        }

        /// <summary>
        /// Loads one invoice. A non-processable invoice returns before anything changes, so the
        /// grid keeps showing the previous assignment and enabled state. A skipped invoice is shown
        /// disabled on gray, which blocks editing of its lines.
        /// </summary>
        public void PopulateDataGridView(Invoice invoice)
        {
            if (!invoice.Processable)
            {
                return;
            }

            this.assignment = invoice.AccountAssigment;
            this.UpdateRows();

            if (invoice.Skipped)
            {
                this.Enabled = false;
                this.DefaultCellStyle.BackColor = Color.Gray;
            }
            else
            {
                this.Enabled = true;
                this.DefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Rebuilds every row from this.assignment. Rows are built off-grid from clones of
        /// RowTemplate and added in a single AddRange. Each row's Tag holds the line object itself,
        /// so later edits write into the same instance the assignment holds.
        /// </summary>
        private void UpdateRows()
        {
            this.Rows.Clear();
            List<DataGridViewRow> rows = new List<DataGridViewRow>();

            foreach (GeneralLedgerTransactionLine line in this.assignment.GeneralLedgerTransactionLines)
            {
                DataGridViewRow row = (DataGridViewRow)this.RowTemplate.Clone();
                // CreateCells gives the clone one cell per current column, which is why AddColumns
                // must have run before this.
                row.CreateCells(this);

                // Any TK value other than K is shown as T.
                row.Cells[this.tkColumn.Index].Value = line.TK == TKType.K ? "K" : "T";
                row.Cells[this.generalLedgerAccountColumn.Index].Value = line.GeneralLedgerAccount;
                row.Cells[this.amountColumn.Index].Value = line.Amount;
                row.Cells[this.vatDirectionColumn.Index].Value = line.VatDirection;
                row.Cells[this.vatRateColumn.Index].Value = line.VatRate;
                row.Cells[this.vatCollectorColumn.Index].Value = line.VatCollector;
                row.Cells[this.collectorColumn.Index].Value = line.Collector;

                row.Tag = line;

                rows.Add(row);
            }

            this.Rows.AddRange(rows.ToArray());

            // Only the first row's T/K cell is editable and highlighted in Cornsilk, and every
            // other row's side is derived from it in CellValueChanged. The Count check skips this
            // step for an assignment with no lines.
            if (this.Rows.Count > 0)
            {
                this.Rows[0].Cells[0].Style.BackColor = Color.Cornsilk;
                this.Rows[0].Cells[0].ReadOnly = false;

                for (int i = 1; i < this.Rows.Count; i++)
                {
                    this.Rows[i].Cells[0].ReadOnly = true;
                }
            }
        }

        /// <summary>
        /// Copies an edited cell into the line stored in the row's Tag. Rows whose Tag is not a
        /// GeneralLedgerTransactionLine are ignored.
        /// </summary>
        private void DgvAccountAssigment_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (!(this.Rows[e.RowIndex].Tag is GeneralLedgerTransactionLine line))
            {
                return;
            }

            if (e.RowIndex == 0 && e.ColumnIndex == 0 && this.Rows[0].Cells[0].Value.ToString() == "K")
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    if (this.Rows[i].Tag is GeneralLedgerTransactionLine tmp)
                    {
                        tmp.TK = i == 0 ? TKType.K : TKType.T;
                    }
                }

                this.UpdateRows();
                this.BalanceDisplayUpdatingEvent?.Invoke();
            }
            else if (e.RowIndex == 0 && e.ColumnIndex == 0 && this.Rows[0].Cells[0].Value.ToString() == "T")
            {
                for (int i = 0; i < this.Rows.Count; i++)
                {
                    if (this.Rows[i].Tag is GeneralLedgerTransactionLine tmp)
                    {
                        tmp.TK = i == 0 ? TKType.T : TKType.K;
                    }
                }

                this.UpdateRows();
                this.BalanceDisplayUpdatingEvent?.Invoke();
            }

            if (e.ColumnIndex == this.generalLedgerAccountColumn.Index)
            {
                // FormattedValue is used so that the stored text is exactly what the cell
                // displays.
                line.GeneralLedgerAccount = this.Rows[e.RowIndex].Cells[this.generalLedgerAccountColumn.Index].FormattedValue.ToString();
            }
            else if (e.ColumnIndex == this.amountColumn.Index)
            {
                // Text that fails decimal.TryParse under the current culture stores 0 instead of
                // keeping the old amount. A lone "-" or an emptied cell gives 0, while "-250"
                // becomes -250.
                if (decimal.TryParse(this.Rows[e.RowIndex].Cells[e.ColumnIndex].FormattedValue.ToString(), out decimal amount))
                {
                    line.Amount = amount;
                }
                else
                {
                    line.Amount = 0;
                }

                // Raised after every amount commit, valid or not, because the 0 fallback also
                // changes the amount.
                this.BalanceDisplayUpdatingEvent?.Invoke();
            }
            else if (e.ColumnIndex == this.vatDirectionColumn.Index)
            {
                // Combo-box edits store the displayed item text as-is.
                DataGridViewCell cell = this.Rows[e.RowIndex].Cells[this.vatDirectionColumn.Index];
                line.VatDirection = cell.FormattedValue.ToString();
            }
            else if (e.ColumnIndex == this.vatRateColumn.Index)
            {
                DataGridViewCell cell = this.Rows[e.RowIndex].Cells[this.vatRateColumn.Index];
                line.VatRate = cell.FormattedValue.ToString();
            }
            else if (e.ColumnIndex == this.vatCollectorColumn.Index)
            {
                DataGridViewCell cell = this.Rows[e.RowIndex].Cells[this.vatCollectorColumn.Index];
                line.VatCollector = cell.FormattedValue.ToString();
            }
            else if (e.ColumnIndex == this.collectorColumn.Index)
            {
                DataGridViewCell cell = this.Rows[e.RowIndex].Cells[this.collectorColumn.Index];
                line.Collector = cell.FormattedValue.ToString();
            }
        }

        /// <summary>
        /// The grid reuses editing controls across cells, so each filter is removed before it is
        /// conditionally added. Without the removal, a TextBox reused from the amount column would
        /// keep the amount filter in the ledger-account column, and repeated showings would stack
        /// duplicate handlers. Removing a handler that was never attached has no effect.
        /// </summary>
        private void DgvAccountAssigment_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= this.TKColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.tkColumn.Index 
                && e.Control is TextBox tb)
            {
                tb.KeyPress += this.TKColumn_KeyPress;
            }

            e.Control.KeyPress -= this.GeneralLedgerAccountColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.generalLedgerAccountColumn.Index 
                && e.Control is TextBox ttb)
            {
                ttb.KeyPress += this.GeneralLedgerAccountColumn_KeyPress;
            }

            e.Control.KeyPress -= this.AmountColumn_KeyPress;
            if (this.CurrentCell.ColumnIndex == this.amountColumn.Index
                && e.Control is TextBox tttb)
            {
                tttb.KeyPress += this.AmountColumn_KeyPress;
            }
        }

        /// <summary>
        /// Lets only uppercase T and K through. Every other key, Backspace included, is marked
        /// handled and dropped.
        /// </summary>
        private void TKColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar != 'T' && e.KeyChar != 'K')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Allows control keys such as Backspace or the Ctrl+V character, digits and minus. Dots
        /// and commas are blocked, so only whole amounts can be typed.
        /// </summary>
        private void AmountColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != '-')
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Account numbers accept only digits and control keys such as Backspace.
        /// </summary>
        private void GeneralLedgerAccountColumn_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar))
            {
                e.Handled = true;
            }
        }
    }
}
