/*
 * A dialog with one drop-down per payment method read from the file, each listing the accounting
 * program's Configurations.PAYMENT_METHODS. Each drop-down starts at the method already in the
 * caller's mapping, otherwise at a program method of the same name, otherwise at "egyéb". OK
 * writes every choice into that mapping in place; Cancel leaves it untouched.
 */
using Converter.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Asks which payment method of the accounting program each payment method of the file is; the
    /// choices are written into the mapping when the user confirms them.
    /// </summary>
    public class SetPaymentMethodsForm : Form
    {
        /// <summary>
        /// The caller's dictionary, not a copy, so OK changes what the caller holds.
        /// </summary>
        private readonly Dictionary<string, string> paymentMethodMapping;
        private readonly Dictionary<string, ComboBox> comboBoxes = new Dictionary<string, ComboBox>();

        public SetPaymentMethodsForm(List<string> methodOfPayments, Dictionary<string, string> paymentMethodMapping)
        {
            this.paymentMethodMapping = paymentMethodMapping;
            Text = "Fizetési módok beállítása";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            TableLayoutPanel layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(10) };
            // Placed at cell 0,0 and spanned over both columns; the label and drop-down pairs then
            // fill the following rows.
            layout.Controls.Add(new Label { Text = "Válassza ki a fájl fizetési módjainak megfelelőjét a könyvelő programban:", AutoSize = true }, 0, 0);
            layout.SetColumnSpan(layout.GetControlFromPosition(0, 0), 2);
            foreach (string methodOfPayment in methodOfPayments)
            {
                ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 150 };
                comboBox.Items.AddRange(Configurations.PAYMENT_METHODS);
                // Until chosen, a method is the one of the same name, as the export takes it, or else "egyéb".
                comboBox.SelectedItem = paymentMethodMapping.TryGetValue(methodOfPayment, out string chosen) ? chosen
                    : Configurations.PAYMENT_METHODS.FirstOrDefault(method => string.Equals(method, methodOfPayment, StringComparison.OrdinalIgnoreCase)) ?? "egyéb";
                // A method listed twice in the file's list makes Add throw.
                comboBoxes.Add(methodOfPayment, comboBox);
                layout.Controls.Add(new Label { Text = methodOfPayment + ":", AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(comboBox);
            }

            Button btnOk = new Button { Text = "OK", AutoSize = true, DialogResult = DialogResult.OK };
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
            foreach (KeyValuePair<string, ComboBox> comboBox in comboBoxes)
            {
                // Sets or overwrites the entries of the listed methods only; mapping keys for
                // other methods stay as they were.
                paymentMethodMapping[comboBox.Key] = (string)comboBox.Value.SelectedItem;
            }
        }
    }
}
