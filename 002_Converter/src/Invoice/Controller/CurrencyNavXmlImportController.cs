using Converter.Invoice.Importers;
using Converter.Invoice.View;
using System;
using System.Windows.Forms;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Controller for the invoices of the NAV XML invoice export in every currency. Before the
    /// import the user gives each currency of the period its label.
    /// </summary>
    public class CurrencyNavXmlImportController : HufNavXmlImportController
    {
        public CurrencyNavXmlImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        protected override InvoiceImporter CreateImporter(DateTime startDate, DateTime endDate)
        {
            return new CurrencyNavXmlImporter(fileName, startDate, endDate, Program.isFree);
        }

        protected override bool PrepareImport()
        {
            using (CurrencyLabelsForm form = new CurrencyLabelsForm(((CurrencyNavXmlImporter)importer).GetCurrencies()))
                return form.ShowDialog() == DialogResult.OK;
        }
    }
}
