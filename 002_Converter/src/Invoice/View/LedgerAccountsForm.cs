/*
 * A dialog that lists, for each given label and property name, a digits-only text box filled by
 * reflection from the shared AccountingConstants object. OK copies every box's text back into its
 * property, and Cancel closes without writing anything. Subclasses supply the list through the
 * protected constructor.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Edits ledger accounts of the accounting constants, one digits-only box per account: OK writes
    /// them into the constants, Cancel leaves them.
    /// </summary>
    public class LedgerAccountsForm : Form
    {
        private readonly AccountingConstants accountingConstants;
        /// <summary>
        /// Keys are the looked-up properties, so a property named twice makes Add throw.
        /// </summary>
        private readonly Dictionary<PropertyInfo, TextBox> textBoxes = new Dictionary<PropertyInfo, TextBox>();

        /// <param name="accounts">The label and the AccountingConstants property of each account.</param>
        protected LedgerAccountsForm(string text, AccountingConstants accountingConstants, IEnumerable<(string Label, string Property)> accounts)
        {
            this.accountingConstants = accountingConstants;
            Text = text;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            // Wide enough for the title.
            MinimumSize = new Size(420, 0);

            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            foreach (var account in accounts)
            {
                // The name must be a public instance property of AccountingConstants that holds a
                // string. An unknown name gives null, and the GetValue call below then throws.
                PropertyInfo property = typeof(AccountingConstants).GetProperty(account.Property);
                TextBox textBox = new TextBox { Text = (string)property.GetValue(accountingConstants), MaxLength = 8, Width = 80 };
                // Control characters such as Backspace pass; any other key that is not a digit is
                // swallowed.
                textBox.KeyPress += (sender, e) => e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
                textBoxes.Add(property, textBox);
                layout.Controls.Add(new Label { Text = account.Label, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(textBox);
            }

            Button btnOk = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
            // Click runs before the OK DialogResult closes the form, so the values are written
            // first.
            btnOk.Click += BtnOk_Click;
            Button btnCancel = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            layout.Controls.Add(btnOk);
            layout.Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(layout);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            foreach (KeyValuePair<PropertyInfo, TextBox> textBox in textBoxes)
            {
                // Every box is written, changed or not; a box left empty stores an empty string.
                textBox.Key.SetValue(accountingConstants, textBox.Value.Text);
            }
        }
    }
}
