/*
 * Lets the user set and run an invoice export: on load it reads accounting constants from the
 * database, fills the text boxes from the shared InvoiceExportParameters object, and enables
 * options by licence and accounting-software type. The export button copies the controls back into
 * that same object, checks customer codes and the starting invoice number range, deletes old
 * export files, makes a backup, and then has ExportFilesGenerator write the DBF files while a
 * progress bar advances. After that it shows per-list counts, saves the constants and closes. The
 * exportParameters instance is the only state passed to the generator and the sub-dialogs. Its
 * generated lists and journal numbers are reset after every attempt, so each export starts clean.
 */
using Converter.Common;
using System;
using System.Windows.Forms;
using System.ComponentModel;
using Converter.Invoice.Logic;
using System.Data;
using WelmeZo;

namespace Converter.Invoice.View
{
    public partial class InvoiceExportForm : ExportForm
    {
        /// <summary>
        /// Used only as the form's MinimumSize in the constructor, so the user cannot shrink the
        /// window below 500 x 400.
        /// </summary>
        private const int MINIMUM_WIDTH = 500;
        private const int MINIMUM_HEIGHT = 400;
        private const int DEFAULT_WIDTH = 520;
        private const int DEFAULT_HEIGHT = 660;

        /// <summary>
        /// Shared with the caller and handed by reference to the generator and the sub-dialogs.
        /// Readonly, so the form always works on the object it was given.
        /// </summary>
        private readonly InvoiceExportParameters exportParameters;

        public InvoiceExportForm(InvoiceExportParameters exportParameters) : base()
        {
            InitializeComponent();
            // The null check runs after InitializeComponent, so controls already exist when a null
            // argument throws ArgumentNullException.
            this.exportParameters = exportParameters ?? throw new ArgumentNullException("exportParameters");
            // Registers the boxes in the inherited textBoxList before Load runs, so base-class
            // helpers that walk that list see all fifteen boxes.
            AddTextBoxesToList();
            MinimumSize = new System.Drawing.Size(MINIMUM_WIDTH, MINIMUM_HEIGHT);
        }

        /// <summary>
        /// Adds every editable text box to the inherited list: the starting number, both journals,
        /// the ledger accounts, and the eight VAT collector boxes (four invoice, four advance).
        /// </summary>
        private void AddTextBoxesToList()
        {
            textBoxList.Add(tbxAnalyticsNumber);
            textBoxList.Add(tbxCustomerJournal);
            textBoxList.Add(tbxCustomerLedgerAccount);
            textBoxList.Add(tbxPositiveRoundingLedgerAccount);
            textBoxList.Add(tbxNegativeRoundingLedgerAccount);
            textBoxList.Add(tbxCashOnHandJournal);
            textBoxList.Add(tbxCashOnHandLedgerAccount);
            textBoxList.Add(tbx27VATCollector);
            textBoxList.Add(tbx18VATCollector);
            textBoxList.Add(tbx5VATCollector);
            textBoxList.Add(tbx0VATCollector);
            textBoxList.Add(tbx27AdvanceVATCollector);
            textBoxList.Add(tbx18AdvanceVATCollector);
            textBoxList.Add(tbx5AdvanceVATCollector);
            textBoxList.Add(tbx0AdvanceVATCollector);
        }

        /// <summary>
        /// The order matters. The saved size is applied and the handlers are attached first. The
        /// constants are then loaded into AccountingConstants, FillTextBoxes reads those constants,
        /// and SetEnabeldConstrols runs last so it overrides the designer's Enabled defaults. Any
        /// exception is logged and reported as a database error, and the form stays open with
        /// whatever was set before the failure.
        /// </summary>
        private void ExportForm_Load(object sender, EventArgs e)
        {
            try
            {
                log.Info(GetType().Name + "  megnyitása");

                SetFormSize();
                SetControlsEvents();

                // Az Accounting_Constant táblából betöltjük a rekordot
                DataTable dt = Database.GetAccountingConstants();
                exportParameters.AccountingConstants.SetAccountingConstantsFromDatabase(dt);

                FillTextBoxes();

                SetEnabeldConstrols();
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Util.ShowErrorMsgBox("Az adatbázis nem érhető el! A hiba további részletei: " + ex.Message, "Hiba!");
            }
        }

        private void SetFormSize()
        {
            // The size comes from user settings that InvoiceExportForm_FormClosing writes back on
            // close.
            Size = Properties.Settings.Default.InvoiceExportFormSize;
        }

        protected override void SetControlsEvents()
        {
            // The base registrations run first, then this form adds its own. Calling this more
            // than once would attach every handler again.
            base.SetControlsEvents();

            // Button Click
            btnCancel.Click += new EventHandler(BtnCancel_Click);

            // FormClosing
            FormClosing += new FormClosingEventHandler(ExportForm_FormClosing);

            // KeyPress
            tbxAnalyticsNumber.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            tbxCustomerLedgerAccount.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            tbxPositiveRoundingLedgerAccount.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            tbxNegativeRoundingLedgerAccount.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);
            tbxCashOnHandLedgerAccount.KeyPress += new KeyPressEventHandler(TextBox_KeyPress);

            // Validating
            tbxAnalyticsNumber.Validating += new CancelEventHandler(TbxAnalyticsNumber_Validating);
            // Both journal boxes share one validator, and so do the three plain ledger account
            // boxes. The customer ledger account has its own validator because its length rule
            // depends on the unique-ledger check box.
            tbxCustomerJournal.Validating += new CancelEventHandler(TbxJournal_Validating);
            tbxCustomerLedgerAccount.Validating += new CancelEventHandler(TbxCustomerLedgerAccount_Validating);
            tbxPositiveRoundingLedgerAccount.Validating += new CancelEventHandler(TbxLedgerAccount_Validating);
            tbxNegativeRoundingLedgerAccount.Validating += new CancelEventHandler(TbxLedgerAccount_Validating);
            tbxCashOnHandJournal.Validating += new CancelEventHandler(TbxJournal_Validating);
            tbxCashOnHandLedgerAccount.Validating += new CancelEventHandler(TbxLedgerAccount_Validating);

            // All eight VAT collector boxes, invoice and advance, use the same validator.
            tbx27VATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx18VATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx5VATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx0VATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);

            tbx27AdvanceVATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx18AdvanceVATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx5AdvanceVATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
            tbx0AdvanceVATCollector.Validating += new CancelEventHandler(TbxVatCollector_Validating);
        }

        private void FillTextBoxes()
        {
            // Ha a szám nullérték, akkor  üres stringet rendeljen hozzá.
            tbxAnalyticsNumber.Text = exportParameters.AnalyticsNumber.ToString() ?? "";
            // These values come from the AccountingConstants just loaded from the database in
            // ExportForm_Load. The VAT collector values below come straight from exportParameters.
            tbxCustomerJournal.Text = exportParameters.AccountingConstants.CustomerJournal;
            tbxCustomerLedgerAccount.Text = exportParameters.AccountingConstants.CustomerLA;

            tbxPositiveRoundingLedgerAccount.Text = exportParameters.AccountingConstants.PositiveRoundingLA;
            tbxNegativeRoundingLedgerAccount.Text = exportParameters.AccountingConstants.NegativeRoundingLA;

            tbxCashOnHandJournal.Text = exportParameters.AccountingConstants.CashOnHandJournal;
            tbxCashOnHandLedgerAccount.Text = exportParameters.AccountingConstants.CashOnHandLA;

            tbx27VATCollector.Text = exportParameters.VatCollector27Pct;
            tbx18VATCollector.Text = exportParameters.VatCollector18Pct;
            tbx5VATCollector.Text = exportParameters.VatCollector5Pct;
            tbx0VATCollector.Text = exportParameters.VatCollector0Pct;

            tbx27AdvanceVATCollector.Text = exportParameters.VatCollectorAdvance27Pct;
            tbx18AdvanceVATCollector.Text = exportParameters.VatCollectorAdvance18Pct;
            tbx5AdvanceVATCollector.Text = exportParameters.VatCollectorAdvance5Pct;
            tbx0AdvanceVATCollector.Text = exportParameters.VatCollectorAdvance0Pct;
        }

        private void SetEnabeldConstrols()
        {
            // ingyenes verzió átvevő napló, főkönyvi szám, kerekítési nap és főkönyvi szám opciók nem elérhtők
            bool isEnableOptions = Program.isFree || Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ ? false : true;

            lblCustomerJournal.Enabled = isEnableOptions;
            lblCustomerLedgerAccount.Enabled = isEnableOptions;
            lblPositiveRoundingLedgerAccount.Enabled = isEnableOptions;
            lblNegativeRoundingLedgerAccountLabel.Enabled = isEnableOptions;

            tbxCustomerJournal.Enabled = isEnableOptions;
            tbxCustomerLedgerAccount.Enabled = isEnableOptions;
            tbxPositiveRoundingLedgerAccount.Enabled = isEnableOptions;
            tbxNegativeRoundingLedgerAccount.Enabled = isEnableOptions;
            cbxImportToCashOnHandJournalCheckBox.Enabled = isEnableOptions;

            // This overwrites the assignment two lines above. The cash-on-hand check box is
            // enabled only when options are enabled and the parameters say cash invoices are
            // imported.
            cbxImportToCashOnHandJournalCheckBox.Enabled = isEnableOptions & exportParameters.IsImportCashInvoices;
            rbtnRevenueBrokenDownByVATKey.Enabled = isEnableOptions;
            rbtnRevenueBrokenDownByMethodOfPayments.Enabled = isEnableOptions;
            btnRevenueBrokenDownByVatKey.Enabled = isEnableOptions;
            cbxUniqueCustomerLedgerAccount.Enabled = isEnableOptions;

            // With no payment methods loaded, the payment-based options are forced off whatever
            // isEnableOptions was, and the red info label is shown. This runs after the general
            // settings so it takes precedence.
            if (exportParameters.MethodOfPayments.Count == 0)
            {
                cbxImportToCashOnHandJournalCheckBox.Enabled = false;
                rbtnRevenueBrokenDownByMethodOfPayments.Enabled = false;
                btnSetMethodOfPayments.Enabled = false;
                lblInfo.Visible = true;
            }

            // For UJEGYSZ the cash-accounting check box is disabled, so the CheckedChanged pairing
            // with the tax-exempt box has no effect from this side.
            if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ)
            {
                cbxCashAccounting.Enabled = false;
            }
        }

        /// <summary>
        /// Reports problems only through errorProvider and never sets e.Cancel, so focus can still
        /// leave the box. For example, empty or whitespace text shows the "give a ledger number"
        /// error. "3111" with the unique box checked fails the three-character limit, and "311"
        /// passes and clears the error.
        /// </summary>
        private void TbxCustomerLedgerAccount_Validating(object sender, CancelEventArgs e)
        {
            if (string.IsNullOrWhiteSpace(tbxCustomerLedgerAccount.Text))
            {
                errorProvider.SetError(tbxCustomerLedgerAccount, "Adjon meg egy főkönyvi számot!");
                return;
            }

            if (cbxUniqueCustomerLedgerAccount.Checked && tbxCustomerLedgerAccount.Text.Length > 3)
            {
                errorProvider.SetError(tbxCustomerLedgerAccount, "Ha az Egyedi vevő főkönyvi szám képzése jelölve van, akkor a főkönyvi szám maximum 3 karakter hosszú lehet!");
                return;
            }

            errorProvider.SetError(tbxCustomerLedgerAccount, string.Empty);
        }

        /// <summary>
        /// Opens a modal dialog on the parameters' payment method list and mapping, and disposes
        /// the dialog when it closes. The export reads these same objects later.
        /// </summary>
        private void BtnSetMethodOfPayments_Click(object sender, EventArgs e)
        {
            using (SetPaymentMethodsForm frm = new SetPaymentMethodsForm(exportParameters.MethodOfPayments, exportParameters.PaymentMethodMapping))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// Modal dialog over the shared AccountingConstants, so whatever it leaves there is saved
        /// to the database after a successful export.
        /// </summary>
        private void BtnRevenueBrokenDownByVATKey_Click(object sender, EventArgs e)
        {
            using (RevenueBrokenDownByVATKeyForm frm = new RevenueBrokenDownByVATKeyForm(exportParameters.AccountingConstants))
            {
                frm.ShowDialog();
            }
        }

        private void BtnRevenueBrokenDownByMethodOfPayments_Click(object sender, EventArgs e)
        {
            using (RevenueBrokenDownByMethodOfPaymentsForm frm = new RevenueBrokenDownByMethodOfPaymentsForm(exportParameters.AccountingConstants))
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// A fixed pipeline in which each guard stops the export with a plain return. The guards,
        /// in order, are text box validation, the unique customer code check, the starting-number
        /// range check, deleting the previous export files, and the backup. The checks that fail
        /// show their own messages. The constants are saved and the form closes only after the
        /// files were created and the counts shown.
        /// </summary>
        private void BtnCreateExportFiles_Click(object sender, EventArgs e)
        {
            try
            {
                // The export is abandoned when ValidateTextBoxes returns true.
                if (ValidateTextBoxes())
                {
                    return;
                }

                // Copies the controls into exportParameters before the later checks, because those
                // checks read AnalyticsNumber and the generated lists from there. A non-numeric
                // starting number makes decimal.Parse throw here, and the catch below reports it.
                InitializesExportParameter();

                if (!IsPossibleExportWithUniqueCustomerLedgerAccount())
                {
                    return;
                }

                if (!IsUsableAnalitycsNumberRange())
                {
                    return;
                }

                if (!DeleteExportFiles(exportParameters.CompanyFolder))
                {
                    return;
                }

                if (!CreateBackup(exportParameters.CompanyNumber, exportParameters.CompanyFolder))
                {
                    return;
                }

                CreateExportFiles();

                ShowExportInformation();

                SaveAccountingConstantsToDatabase();

                CloseForm();
            }
            catch (Exception ex)
            {
                log.Error(ex.ToString());
                Util.ShowErrorMsgBox("A feladási fájlok létrehozása során hiba lépett fel! " + ex.Message, "Hiba!");
            }
            finally
            {
                prgExport.Visible = false;
                exportParameters.GeneraltFeladas.UritListak();
                exportParameters.CustomerJournalNumber = 0;
                exportParameters.CashOnHandJournalNumber = 0;
            }
        }

        private void InitializesExportParameter()
        {
            // Any text that decimal.Parse rejects throws out to the caller's catch.
            exportParameters.AnalyticsNumber = decimal.Parse(tbxAnalyticsNumber.Text);
            exportParameters.IsCashAccounting = cbxCashAccounting.Checked;
            exportParameters.IsExportToCashJournal = cbxImportToCashOnHandJournalCheckBox.Checked;
            exportParameters.IsRevenueBrokenDownByVAT = rbtnRevenueBrokenDownByVATKey.Checked;

            exportParameters.AccountingConstants.CustomerJournal = tbxCustomerJournal.Text;
            exportParameters.AccountingConstants.CustomerLA = tbxCustomerLedgerAccount.Text;
            exportParameters.AccountingConstants.PositiveRoundingLA = tbxPositiveRoundingLedgerAccount.Text;
            exportParameters.AccountingConstants.NegativeRoundingLA = tbxNegativeRoundingLedgerAccount.Text;

            exportParameters.AccountingConstants.CashOnHandJournal = tbxCashOnHandJournal.Text;
            exportParameters.AccountingConstants.CashOnHandLA = tbxCashOnHandLedgerAccount.Text;

            exportParameters.CustomerJournalNumber = 0;
            exportParameters.CashOnHandJournalNumber = 0;

            // Starts at NOT and is replaced only when one of the other two radio buttons is
            // checked.
            exportParameters.Ptgszlah = Ptgszlah.NOT;
            if (rbtnAllInvoicesPtgszlah.Checked)
            {
                exportParameters.Ptgszlah = Ptgszlah.ALL;
            }
            else if (rbtnOnlyCashInvoicesPtgszlah.Checked)
            {
                exportParameters.Ptgszlah = Ptgszlah.ONLY_CASH;
            }

            exportParameters.IsUniqueCustomerLedgerAccount = cbxUniqueCustomerLedgerAccount.Checked;

            // Clears the generated lists before generation, so items from an earlier attempt are
            // not exported twice.
            exportParameters.GeneraltFeladas.UritListak();

            exportParameters.VatCollector27Pct = tbx27VATCollector.Text;
            exportParameters.VatCollector18Pct = tbx18VATCollector.Text;
            exportParameters.VatCollector5Pct = tbx5VATCollector.Text;
            exportParameters.VatCollector0Pct = tbx0VATCollector.Text;

            exportParameters.VatCollectorAdvance27Pct = tbx27AdvanceVATCollector.Text;
            exportParameters.VatCollectorAdvance18Pct = tbx18AdvanceVATCollector.Text;
            exportParameters.VatCollectorAdvance5Pct = tbx5AdvanceVATCollector.Text;
            exportParameters.VatCollectorAdvance0Pct = tbx0AdvanceVATCollector.Text;

            exportParameters.ExemptTaxPayer = cbxExemptTaxPayer.Checked;
        }

        /// <summary>
        /// Applies only when the unique customer ledger box is checked. Every row not flagged
        /// IS_NOT_EXPORT must have a customer code that decimal.TryParse accepts. The first failing
        /// row shows the error and returns false, while flagged rows are skipped even if their
        /// codes contain letters.
        /// </summary>
        private bool IsPossibleExportWithUniqueCustomerLedgerAccount()
        {
            if (cbxUniqueCustomerLedgerAccount.Checked)
            {
                foreach (DataRow row in exportParameters.ImportDataTable.Rows)
                {
                    bool result = decimal.TryParse(row[GlobalStrings.CUSTOMER_CODE_COLUMN_NAME].ToString(), out decimal i);

                    if (!row.Field<bool>(GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME) && !result)
                    {
                        Util.ShowErrorMsgBox("Egy vagy több vevő kódja betűket vagy speciális karaktereket " +
                            "tartalmaz, ezért a vevők egyedi főkönyvi számla számra történő feladása nem lehetséges.", "Hiba!");
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// The range runs from the starting number over one number per row with IS_NOT_EXPORT
        /// false. For example, a start of 100 with 3 such rows checks 100, 101 and 102, and the end
        /// is 103. If 101 already exists in the accounting software's invoices, the message reads
        /// "101 - 103". With no exportable rows, the loop does not run and the method returns true.
        /// </summary>
        private bool IsUsableAnalitycsNumberRange()
        {
            decimal analyticsNumber = exportParameters.AnalyticsNumber;
            decimal analyticsNumberEnd = exportParameters.AnalyticsNumber + exportParameters.ImportDataTable.Select(string.Format("{0} = FALSE", GlobalStrings.IS_NOT_EXPORT_COLUMN_NAME)).Length;

            for (decimal i = analyticsNumber; i < analyticsNumberEnd; i++)
            {
                // Each candidate number is compared as text in a DataTable.Select filter on the
                // invoice column.
                if (exportParameters.InvoiceFromAccountingSoftware.Select(string.Format("{0} = '{1}'", GlobalStrings.SZAMLA_COLUMN_NAME, i)).Length > 0)
                {
                    Util.ShowErrorMsgBox(string.Format("A feladás nem végezhető el, mert a {0} - {1}", i, analyticsNumberEnd) +
                        " tartományban már lettek rögzítve számlák a könyvelő programban! Módosítsa a kezdő sorszámot!", "Hiba!");
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// The licence and software type choose the file set, the same condition that
        /// SetEnabeldConstrols uses. On any failure it logs, shows its own message, deletes the
        /// export files in the company folder, and rethrows, so the click handler's catch reports
        /// the error a second time and its finally block still runs.
        /// </summary>
        private void CreateExportFiles()
        {
            try
            {
                prgExport.Visible = true;
                prgExport.Minimum = 0;
                prgExport.Value = 0;

                ExportFilesGenerator exportFileGenerator = new ExportFilesGenerator(exportParameters);

                if (Program.isFree || Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ)
                {
                    CreateExportFilesInFreeModeOrForUjegysz(exportFileGenerator);
                }
                else
                {
                    CreateExportFilesInStandardOrPlusMode(exportFileGenerator);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);

                Util.ShowErrorMsgBox("A feladási fájlokat nem sikerült létrehozni!", "Hiba!");
                Util.DeleteExportFiles(exportParameters.CompanyFolder);
                throw ex;
            }
        }

        private void CreateExportFilesInStandardOrPlusMode(ExportFilesGenerator exportFileGenerator)
        {
            // prgExport ProgressBar-ba elhelyezzük a feladási fájlok mennyiségét.
            prgExport.Maximum = cbxUniqueCustomerLedgerAccount.Checked ? 6 : 5;

            // The content must be generated before any Create…DbfFile call, since those write what
            // this step prepares.
            exportFileGenerator.GenerateExportFilesContent();
            prgExport.Value++;

            // Létrehozzuk a feladási fájlokhalmazt
            exportFileGenerator.CreateFelvevoDbfFile();
            prgExport.Value++;
            exportFileGenerator.CreateFelkiszDbfFile();
            prgExport.Value++;
            exportFileGenerator.CreateFelnfDbfFile();
            prgExport.Value++;
            exportFileGenerator.CreateFelntDbfFile();
            prgExport.Value++;

            // The extra ledger account file is written only in unique customer ledger mode, which
            // matches the maximum of 6 set above.
            if (cbxUniqueCustomerLedgerAccount.Checked)
            {
                exportFileGenerator.CreateFelfokDbfFile();
                prgExport.Value++;
            }
        }

        private void CreateExportFilesInFreeModeOrForUjegysz(ExportFilesGenerator exportFileGenerator)
        {
            // Three steps: content generation, then the two files, so the bar ends full.
            prgExport.Maximum = 3;
            exportFileGenerator.GenerateExportFilesContent();
            prgExport.Value++;

            exportFileGenerator.CreateFelvevoDbfFile();
            prgExport.Value++;
            exportFileGenerator.CreateFelkiszDbfFile();
            prgExport.Value++;
        }

        /// <summary>
        /// The counts are read from the lists that GenerateExportFilesContent filled. UJEGYKE and
        /// WUJEGYKE take the customer and posting counts from different lists, and UJEGYSZ reports
        /// only customers and invoices. For any other software type the per-type counts stay 0 and
        /// the message holds only the general text.
        /// </summary>
        private void ShowExportInformation()
        {
            int countFelvevo = 0;
            int countFelnf = 0;
            int countFelfok = 0;

            if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYKE)
            {
                countFelvevo = exportParameters.GeneraltFeladas.FelvevoList.Count;
                countFelnf = exportParameters.GeneraltFeladas.FelnfLista.Count;
                countFelfok = exportParameters.GeneraltFeladas.FelfokList.Count;
            }
            else if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.WUJEGYKE)
            {
                countFelvevo = exportParameters.GeneraltFeladas.WFelvevoLista.Count;
                countFelnf = exportParameters.GeneraltFeladas.WFelnfLista.Count;
                countFelfok = exportParameters.GeneraltFeladas.FelfokList.Count;
            }
            else if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ)
            {
                countFelvevo = exportParameters.GeneraltFeladas.FelvevoList.Count;
            }

            int countFelkisz = exportParameters.GeneraltFeladas.FelkiszLista.Count;

            string message = "A feladási fájlok elkészültek.\n\n" +
                "Lépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: ";

            if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYKE)
            {
                message += string.Format("8 Egyéb funkciók - C Átvétel külső prg.\n\n" +
                   "Átadott tételek:\n" +
                   " - vevők: {0} db\n" +
                   " - kimenő számlák: {1} db\n", countFelvevo, countFelkisz);

                // The free version leaves out the postings line. The ledger account line is added
                // only when unique customer ledger mode was used for this export.
                message += Program.isFree ? "" : string.Format(" - könyvelési tételek: {0} db", countFelnf);
                message += exportParameters.IsUniqueCustomerLedgerAccount ? string.Format("\n - főkönyvi számok: {0} db", countFelfok) : "";
            }
            else if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.WUJEGYKE)
            {
                message += string.Format("Egyéb funkciók - Átvétel külső programból\n\n" +
                    "Átadott tételek:\n" +
                    " - vevők: {0} db\n" +
                    " - kimenő számlák: {1} db\n", countFelvevo, countFelkisz);

                message += Program.isFree ? "" : string.Format(" - könyvelési tételek: {0} db", countFelnf);
                message += exportParameters.IsUniqueCustomerLedgerAccount ? string.Format("\n - főkönyvi számok: {0} db", countFelfok) : "";
            }
            else if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ)
            {
                message += string.Format("6 Egyéb funkciók - 7 Átvétel külső prg. - vevők: {0}  db\n" +
                    " - kimenő számlák: {1}  db\n", countFelvevo, countFelkisz);
            }

            Util.ShowInformationMsgBox(message, "A feladás elkészült!");
        }

        /// <summary>
        /// A database failure here is logged and shown but not rethrown. The export files already
        /// exist and the form still closes afterwards.
        /// </summary>
        private void SaveAccountingConstantsToDatabase()
        {
            try
            {
                Database.UpdateAccountingConstants(exportParameters.AccountingConstants);
            }
            catch (Exception ex)
            {
                log.Error(ex);
                Util.ShowErrorMsgBox("Az adatbázis nem elérhető! A beállítások (naplók és főkönyvi számok) mentése sikertelen.", "Hiba!");
            }
        }

        /// <summary>
        /// Does not read the radio's new Checked state. It always enables the VAT-key button and
        /// disables the payment-method button.
        /// </summary>
        private void RbtnRevenueBrokenDownByVatKey_CheckedChanged(object sender, EventArgs e)
        {
            btnRevenueBrokenDownByVatKey.Enabled = true;
            btnRevenueBrokenDownByMethodOfPayments.Enabled = false;
        }

        /// <summary>
        /// The mirror of the VAT-key handler: it always enables the payment-method button and
        /// disables the VAT-key button.
        /// </summary>
        private void RbtnRevenueBrokenDownByMethodOfPayments_CheckedChanged(object sender, EventArgs e)
        {
            btnRevenueBrokenDownByVatKey.Enabled = false;
            btnRevenueBrokenDownByMethodOfPayments.Enabled = true;
        }

        /// <summary>
        /// The cash-on-hand journal and ledger fields follow the check box, so they stay disabled
        /// until cash-on-hand export is chosen.
        /// </summary>
        private void ImportToCashOnHandJournal_CheckedChanged(object sender, EventArgs e)
        {
            cashOnHandJournalLabel.Enabled = cbxImportToCashOnHandJournalCheckBox.Checked;
            tbxCashOnHandJournal.Enabled = cbxImportToCashOnHandJournalCheckBox.Checked;
            cashOnHandLedgerAcountLabel.Enabled = cbxImportToCashOnHandJournalCheckBox.Checked;
            tbxCashOnHandLedgerAccount.Enabled = cbxImportToCashOnHandJournalCheckBox.Checked;
        }

        /// <summary>
        /// The designer sets KeyPreview, so the form gets these keys before the focused control.
        /// Ctrl+F opens the payment method dialog, Ctrl+Enter runs the export, and Esc triggers
        /// Cancel, each through PerformClick on the matching button.
        /// </summary>
        private void ExportForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control && e.KeyCode == Keys.F)
            {
                btnSetMethodOfPayments.PerformClick();
            }
            else if (e.Control && e.KeyCode == Keys.Return)
            {
                btnExport.PerformClick();
            }
            else if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
        }

        /// <summary>
        /// Cash accounting and tax-exempt status exclude each other. Checking one disables the
        /// other, and unchecking it enables the other again.
        /// </summary>
        private void CbxPenzforgalmiAfa_CheckedChanged(object sender, EventArgs e)
        {
            cbxExemptTaxPayer.Enabled = !cbxCashAccounting.Checked;
        }

        private void CbxExemptTaxPayer_CheckedChanged(object sender, EventArgs e)
        {
            cbxCashAccounting.Enabled = !cbxExemptTaxPayer.Checked;
        }

        /// <summary>
        /// When the window is maximized or minimized, RestoreBounds holds its normal size. Storing
        /// that means the next SetFormSize never restores a maximized or minimized size as the
        /// normal size.
        /// </summary>
        private void InvoiceExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.InvoiceExportFormSize = Size;
            }
            else
            {
                Properties.Settings.Default.InvoiceExportFormSize = RestoreBounds.Size;
            }

            // Saves the settings at once, so the size persists even if the application ends
            // without saving them elsewhere.
            Properties.Settings.Default.Save();
        }
    }
}
