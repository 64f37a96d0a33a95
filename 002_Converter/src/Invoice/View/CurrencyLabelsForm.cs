/*
 * Shows a dialog with one text box per currency key of the caller's dictionary, each prefilled
 * with the key's current label. OK writes the trimmed labels back into that same dictionary, but
 * only when none of the boxes is blank; otherwise it warns and keeps the dialog open. Cancel
 * closes the dialog without writing, and the caller reads DialogResult to tell the two apart.
 */
using Converter.Common;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Asks the label of each currency of the file; the labels are written into the dictionary
    /// when the user confirms them all.
    /// </summary>
    public class CurrencyLabelsForm : Form
    {
        /// <summary>
        /// This is the caller's dictionary itself, not a copy; BtnOk_Click writes into it so the
        /// labels reach the caller.
        /// </summary>
        private readonly Dictionary<string, string> currencies;
        private readonly Dictionary<string, TextBox> textBoxes = new Dictionary<string, TextBox>();

        public CurrencyLabelsForm(Dictionary<string, string> currencies)
        {
            this.currencies = currencies;
            Text = "Pénznemek jelölése";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            layout.Controls.Add(new Label { Text = "Adja meg a fájl pénznemeinek jelölését a könyvelő programban:", AutoSize = true }, 0, 0);
            // The header spans both columns, so the later Add calls without a position fill the
            // cells left to right, putting each currency's label and box on one row.
            layout.SetColumnSpan(layout.GetControlFromPosition(0, 0), 2);
            foreach (KeyValuePair<string, string> currency in currencies)
            {
                TextBox textBox = new TextBox { Text = currency.Value, Width = 80 };
                textBoxes.Add(currency.Key, textBox);
                layout.Controls.Add(new Label { Text = currency.Key + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(textBox);
            }

            Button btnOk = new Button { Text = "OK", AutoSize = true };
            btnOk.Click += BtnOk_Click;
            // Cancel closes through its DialogResult. OK has no DialogResult, so the dialog stays
            // open until BtnOk_Click sets one.
            Button btnCancel = new Button { Text = "Mégse", AutoSize = true, DialogResult = DialogResult.Cancel };
            layout.Controls.Add(btnOk);
            layout.Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            Controls.Add(layout);
        }

        private void BtnOk_Click(object sender, EventArgs e)
        {
            // A box holding only spaces counts as empty; in that case nothing is written and the
            // dialog stays open.
            if (textBoxes.Values.Any(textBox => string.IsNullOrWhiteSpace(textBox.Text)))
            {
                Util.ShowWarningMsgBox("Adja meg minden pénznem jelölését!", "Figyelem!");
                return;
            }

            foreach (KeyValuePair<string, TextBox> textBox in textBoxes)
            {
                // Each label is trimmed before storing, so " X1 " is stored as "X1".
                currencies[textBox.Key] = textBox.Value.Text.Trim();
            }
            DialogResult = DialogResult.OK;
        }
    }
}
