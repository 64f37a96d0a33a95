/*
 * Loads an online invoice XML file for a chosen date period using NavOnlineSzamla3Importer,
 * overriding the base controller's loading step. It follows the same sequence as the V2
 * controller: reset the control, build the period dates, read and import the file, then store rows
 * and payment methods in a new exportParameter. Message boxes here go through Utilities, without a
 * caption argument.
 */
using Converter.Core;
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using log4net;
using System;
using System.Reflection;

namespace Converter.Invoice.Controller
{
    public class NavOnlineSzamlaV3_0Controller : HufNavOnlineInvoiceV1_0ImportController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        public NavOnlineSzamlaV3_0Controller(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }

        public override void LoadImportFile()
        {
            try
            {
                // Clearing first keeps a previous file's data from showing if this load is empty
                // or fails.
                userControl.Reset();

                Period period = GetImportPeriod();
                // An impossible period date makes this constructor throw, and the catch then
                // reports it as an invalid XML file.
                DateTime Honnan   = new DateTime(period.StartYear, period.StartMonth, period.StartDay);
                DateTime Meddig   = new DateTime(period.EndYear, period.EndMonth, period.EndDay);
                // Replaces the inherited importer field. ReadImportFile must run before Import and
                // GetMethodOfPayment.
                importer          = new NavOnlineSzamla3Importer(fileName, Honnan, Meddig, Program.isFree);

                importer.ReadImportFile();
                exportParameter                     = new InvoiceExportParameters();
                exportParameter.ImportDataTable     = importer.Import();
                exportParameter.MethodOfPayments    = importer.GetMethodOfPayment();

                // No rows inside the period gives an information box and another reset, not an
                // error.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    //Nincs egyetlen számla
                    string sText    = "Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!";
                    Utilities.ShowInformationMsgBox(sText);

                    userControl.Reset();
                }
                else
                {
                    // With Program.isFree set, the modal SwitchStandardVersionForm appears before
                    // the control is switched to its imported state.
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
                // Any failure in the try block, including the date building, is logged here and
                // then reported with one fixed message.
                log.Error(ex);
                Utilities.ShowErrorMsgBox("Az online számla XML-fájl beolvasása sikertelen, mert a kiválasztott XML-fájl nem felel meg az előírásoknak! " +
                    "Kérjük, küldje a fájlt felülvizsgálatra a support@vendor.example címre! Levelében szíveskedjen megírni a számlázó program nevét, amelyből az XML-fájlt előállították.");
                userControl.Reset();
            }
        }

    }
}
