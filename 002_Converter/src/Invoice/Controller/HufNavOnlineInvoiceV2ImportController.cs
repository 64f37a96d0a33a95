/*
 * Loads an online invoice XML file for a user-chosen date period, replacing the base controller's
 * loading step with one that uses HufNavOnlineInvoiceV2Importer. The control is cleared, the
 * period from GetImportPeriod becomes two dates, and the importer reads the file. Its rows and
 * payment methods go into a fresh exportParameter. An empty result or any exception ends with a
 * message box and another reset; otherwise the control moves to its post-import state.
 */
using Converter.Core;
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using log4net;
using System;
using System.Reflection;

namespace Converter.Invoice.Controller
{
    public class HufNavOnlineInvoiceV2ImportController : HufNavOnlineInvoiceV1_0ImportController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public HufNavOnlineInvoiceV2ImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        public override void LoadImportFile()
        {
            try
            {
                // Reset first so that an empty or failed load never leaves rows from a previous
                // file on screen.
                userControl.Reset();

                Period period   = GetImportPeriod();
                // The DateTime constructor throws for an impossible day, such as day 31 in month
                // 4. The catch below then shows the same malformed-XML message as a parse failure.
                DateTime Honnan = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime Meddig = new DateTime(period.EndYear, period.EndMonth, period.EndDay);

                // importer and exportParameter are inherited fields, so assigning them here
                // replaces any earlier import. ReadImportFile has to run before Import and
                // GetMethodOfPayment read from it.
                importer    = new HufNavOnlineInvoiceV2Importer(fileName, Honnan, Meddig, Program.isFree);
                importer.ReadImportFile();

                exportParameter                     = new InvoiceExportParameters();
                exportParameter.ImportDataTable     = importer.Import();
                exportParameter.MethodOfPayments    = importer.GetMethodOfPayment();

                // Zero rows means no invoice fell inside the period. This shows an information box
                // rather than an error, then clears the control again.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    //Nincs egyetlen számla
                    string sText    = "Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!";
                    string sCaption = "Nincs számla a megadott intervallumban!";
                    Common.Util.ShowInformationMsgBox(sText, sCaption);

                    userControl.Reset();
                }
                else
                {
                    // When Program.isFree is set, SwitchStandardVersionForm is shown modally
                    // before the status update, and the using block disposes it once it closes.
                    if (Program.isFree)
                    {
                        using (SwitchStandardVersionForm form = new SwitchStandardVersionForm(userControl.MainForm))
                            form.ShowDialog();
                    }
                    SetUserControlStatusAfterSuccessfulImport();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged before the message box, because the box text does not
                // carry the exception's details.
                log.Error(ex);
                Common.Util.ShowErrorMsgBox("Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! Kérjük, küldje a fájlt felülvizsgálatra a support@vendor.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.",
                    "Hiba!");
                userControl.Reset();
            }
        }
    }
}
