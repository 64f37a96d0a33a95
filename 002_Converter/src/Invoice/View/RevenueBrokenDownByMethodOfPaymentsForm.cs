using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Ledger accounts of the revenue broken down by payment method (to be completed with the export).
    /// </summary>
    public class RevenueBrokenDownByMethodOfPaymentsForm : Form
    {
        private readonly AccountingConstants accountingConstants;

        public RevenueBrokenDownByMethodOfPaymentsForm(AccountingConstants accountingConstants)
        {
            this.accountingConstants = accountingConstants;
            Text = "Árbevétel fizetési mód szerint bontva - főkönyvi számok";
        }
    }
}
