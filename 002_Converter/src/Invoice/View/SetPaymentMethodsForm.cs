using System.Collections.Generic;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Settings of the payment methods of the imported invoices (to be completed with the export).
    /// </summary>
    public class SetPaymentMethodsForm : Form
    {
        private readonly List<string> methodOfPayments;

        public SetPaymentMethodsForm(List<string> methodOfPayments)
        {
            this.methodOfPayments = methodOfPayments;
            Text = "Fizetési módok beállítása";
        }
    }
}
