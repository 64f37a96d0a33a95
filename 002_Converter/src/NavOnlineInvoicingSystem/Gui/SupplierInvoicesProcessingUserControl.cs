using System.Windows.Forms;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    /// <summary>
    /// The screen for supplier invoices from the NAV online invoicing service; not built yet.
    /// </summary>
    public class SupplierInvoicesProcessingUserControl : UserControl
    {
        public SupplierInvoicesProcessingUserControl(Core.Gui.ConverterForm mainForm, string title, Core.Models.Company company)
        {
        }
    }
}
