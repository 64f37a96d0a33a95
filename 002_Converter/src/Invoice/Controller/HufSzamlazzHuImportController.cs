/*
 * Supplies the CSV importer and its error text to the base import flow in InvoiceImportController.
 */
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using System;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Controller for the számlázz.hu CSV invoice export.
    /// </summary>
    public class HufSzamlazzHuImportController : InvoiceImportController
    {
        public HufSzamlazzHuImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        /// <summary>
        /// Hungarian text shown when reading fails. It tells the user that the file must be a
        /// semicolon-separated CSV and spells out the 15 header names the file must start with.
        /// </summary>
        protected override string InvalidFileMessage =>
            "A számlázz.hu CSV-fájl beolvasása sikertelen, mert a kiválasztott fájl nem felel meg az előírásoknak! " +
            "A fájl pontosvesszővel tagolt CSV-fájl legyen a következő fejléccel: Számlaszám;Kelt;Teljesítés;Fizetési határidő;Fizetési mód;Pénznem;" +
            "Vevő neve;Vevő irányítószáma;Vevő települése;Vevő címe;Vevő adószáma;ÁFA kulcs;Nettó;ÁFA;Bruttó";

        protected override InvoiceImporter CreateImporter(DateTime startDate, DateTime endDate)
        {
            // Receives the chosen file name, the period's first and last day at midnight, and the
            // free-mode flag.
            return new HufSzamlazzHuImporter(fileName, startDate, endDate, Program.isFree);
        }
    }
}
