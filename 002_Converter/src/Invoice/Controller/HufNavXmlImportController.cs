/*
 * Supplies the forint NAV XML importer and its error text to the base import flow; the currency
 * controller derives from this one.
 */
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using System;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Controller for the forint invoices of the NAV XML invoice export.
    /// </summary>
    public class HufNavXmlImportController : InvoiceImportController
    {
        public HufNavXmlImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        /// <summary>
        /// Hungarian text shown when reading fails. It asks the user to send the file to the
        /// support address, naming the invoicing program that produced it.
        /// </summary>
        protected override string InvalidFileMessage =>
            "A NAV XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! " +
            "Kérjük, küldje a fájlt felülvizsgálatra a support@vendor.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.";

        protected override InvoiceImporter CreateImporter(DateTime startDate, DateTime endDate)
        {
            // Receives the chosen file name, the period's first and last day, and the free-mode
            // flag.
            return new HufNavXmlImporter(fileName, startDate, endDate, Program.isFree);
        }
    }
}
