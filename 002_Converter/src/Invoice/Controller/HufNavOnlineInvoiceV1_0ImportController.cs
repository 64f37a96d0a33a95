/*
 * Supplies the 1.0 importer and its error text to the base import flow, which calls CreateImporter
 * for the period the screen gives.
 */
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using System;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Controller for the 1.0 online invoice XML; the later versions derive from it.
    /// </summary>
    public class HufNavOnlineInvoiceV1_0ImportController : InvoiceImportController
    {
        public HufNavOnlineInvoiceV1_0ImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        /// <summary>
        /// Hungarian text shown when reading fails. It says the XML does not meet the requirements
        /// and asks the user to send the file to the support address, naming the invoicing program
        /// that produced it.
        /// </summary>
        protected override string InvalidFileMessage =>
            "Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! " +
            "Kérjük, küldje a fájlt felülvizsgálatra a support@vendor.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.";

        protected override InvoiceImporter CreateImporter(DateTime startDate, DateTime endDate)
        {
            // Program.isFree is passed through, so the importer knows whether the program runs in
            // free mode.
            return new HufNavOnlineInvoiceV1_0Importer(fileName, startDate, endDate, Program.isFree);
        }
    }
}
