/*
 * Drives one import screen through a fixed sequence. LoadImportFile clears the user control and
 * builds an importer for the screen's period through the subclass's CreateImporter. It then reads
 * the file, lets PrepareImport cancel, stores the imported table and payment methods in
 * exportParameter, and shows them. ShowExportForm later adds the company folder and the company's
 * existing outgoing invoices to that same exportParameter and opens the export dialog, so it needs
 * a completed load first. Subclasses choose only the importer, the error text and the optional
 * preparation step.
 */
using Converter.Common;
using Converter.Core;
using Converter.Core.Models;
using Converter.Invoice.Importers;
using Converter.Invoice.View;
using log4net;
using System;
using System.IO;
using System.Reflection;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Runs an import screen: reads the chosen file with the controller's importer, shows the
    /// invoices of the period and opens the export for them.
    /// </summary>
    public abstract class InvoiceImportController
    {
        private static readonly ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        protected InvoiceImportUserControl userControl;
        protected string fileName;
        /// <summary>
        /// Replaced on every load; PrepareImport overrides read it, as the currency controller does
        /// when it casts it to fetch the currencies.
        /// </summary>
        protected InvoiceImporter importer;
        /// <summary>
        /// Assigned only after PrepareImport agrees, so a cancelled or failed load keeps the
        /// previous import's parameters.
        /// </summary>
        protected InvoiceExportParameters exportParameter;

        protected InvoiceImportController(InvoiceImportUserControl userControl, string fileFilter)
        {
            this.userControl = userControl;
            FileFilter = fileFilter;
        }

        /// <summary>
        /// The filter of the file dialog.
        /// </summary>
        public string FileFilter { get; }

        /// <summary>
        /// Must be set before LoadImportFile, because CreateImporter overrides pass this field to
        /// the importer.
        /// </summary>
        public string FileName
        {
            get => fileName;
            set => fileName = value;
        }

        /// <summary>
        /// Shown, with the screen reset, when the file cannot be read.
        /// </summary>
        protected abstract string InvalidFileMessage { get; }

        /// <summary>
        /// Receives the period's first and last day, both at midnight.
        /// </summary>
        protected abstract InvoiceImporter CreateImporter(DateTime startDate, DateTime endDate);

        /// <summary>
        /// Runs between reading the file and the import; false cancels the import.
        /// </summary>
        protected virtual bool PrepareImport()
        {
            return true;
        }

        public virtual void LoadImportFile()
        {
            try
            {
                // Clears the screen first, so that a load which fails or finds nothing leaves no
                // invoices from an earlier file on display.
                userControl.Reset();

                Period period = GetImportPeriod();
                // The DateTime constructor throws on an impossible day or month; the catch below
                // then handles that like any other failure.
                importer = CreateImporter(new DateTime(period.StartYear, period.StartMonth, period.StartDay),
                    new DateTime(period.EndYear, period.EndMonth, period.EndDay));
                // The file is read before PrepareImport, because overrides such as the currency
                // one ask the importer for data taken from the file.
                importer.ReadImportFile();
                if (!PrepareImport())
                {
                    // On cancel the screen stays cleared, and exportParameter is left as it was.
                    return;
                }

                exportParameter = new InvoiceExportParameters
                {
                    ImportDataTable = importer.Import(),
                    MethodOfPayments = importer.GetMethodOfPayment()
                };

                // No row in the period means the information box is shown and the screen is
                // cleared again, so nothing can be exported.
                if (exportParameter.ImportDataTable.Rows.Count == 0)
                {
                    Util.ShowInformationMsgBox("Az fájl a megadott időintervallumban nem tartalmaz egy számlát sem!", "Nincs számla a megadott intervallumban!");
                    userControl.Reset();
                }
                else
                {
                    // In free mode the modal dialog appears before the invoices are shown.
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
                // Any exception from the steps above is logged and reported with the subclass's
                // InvalidFileMessage.
                log.Error(ex);
                Util.ShowErrorMsgBox(InvalidFileMessage, "Hiba!");
                userControl.Reset();
            }
        }

        protected Period GetImportPeriod()
        {
            return userControl.Period;
        }

        protected void SetUserControlStatusAfterSuccessfulImport()
        {
            userControl.ShowInvoices(exportParameter.ImportDataTable);
        }

        /// <summary>
        /// Opens the export of the imported invoices into the folder of the company with this code
        /// in the accounting program of the settings.
        /// </summary>
        public void ShowExportForm(string companyId)
        {
            // The company folder path is derived from this code together with the accounting
            // software and drive from the global settings.
            Company company = new Company
            {
                IdInAccountingSoftware = companyId,
                AccountingSoftware = Program.globalSettings.AccountingSoftwareType,
                Drive = Program.globalSettings.Drive
            };
            string directoryPath = company.CompanyDirectoryPath;
            // Stops before anything is read when the derived folder does not exist, and the path
            // is shown in the message.
            if (!Directory.Exists(directoryPath))
            {
                Util.ShowErrorMsgBox("A cég könyvtára (" + directoryPath + ") nem létezik! Ellenőrizze a cégkódot, " +
                    "illetve a Beállítások menüpontban a könyvelő program meghajtóját!", "Hiba!");
                return;
            }

            try
            {
                // Reads the company's outgoing invoices that are already in the accounting
                // program; on failure the export is not opened and exportParameter gets no company
                // data.
                exportParameter.InvoiceFromAccountingSoftware = Utilities.ReadKiszDbf(directoryPath, company.AccountingSoftware);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Util.ShowErrorMsgBox("A cég kimenő számláit nem sikerült beolvasni a könyvtárából (" + directoryPath + ")! " + ex.Message, "Hiba!");
                return;
            }

            // The company is recorded only after its invoices were read successfully.
            exportParameter.CompanyNumber = companyId;
            exportParameter.CompanyFolder = directoryPath;
            // The export runs modally, and the form is disposed when it closes.
            using (InvoiceExportForm form = new InvoiceExportForm(exportParameter))
                form.ShowDialog();
        }
    }
}
