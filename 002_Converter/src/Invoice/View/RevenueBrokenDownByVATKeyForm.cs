using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Ledger accounts of the revenue broken down by VAT rate (to be completed with the export).
    /// </summary>
    public class RevenueBrokenDownByVATKeyForm : Form
    {
        private readonly AccountingConstants accountingConstants;

        public RevenueBrokenDownByVATKeyForm(AccountingConstants accountingConstants)
        {
            this.accountingConstants = accountingConstants;
            Text = "Árbevétel áfa kulcs szerint bontva - főkönyvi számok";
        }
    }
}
