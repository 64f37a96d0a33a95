/*
 * Builds export records for an external accounting program from the given invoices and writes them
 * as DBF files into the company directory. The constructor pre-fills starting serial numbers and
 * journal codes and attaches validators only to the fields the company's mode enables. The create
 * button validates those fields, clears earlier export files, optionally zips a backup, and then
 * starts the background worker. The worker fills the five record lists shared as form fields,
 * through a Generate method and the AddItemTo methods, and passes each list to the DBF generator
 * that matches the company's program type. RunWorkerCompleted reports the list counts or the error
 * and closes the form, which can only close through CloseForm.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WelmeZo.Builders;
using WelmeZo.Ujegyke;
using log4net;

namespace Converter.NavOnlineInvoicingSystem.Gui
{
    public partial class ExportForm : Form
    {
        /// <summary>
        /// Logger named after the declaring class; the constructor logs opening and CloseForm logs
        /// closing.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Caller-supplied invoice list. Its order sets the numbering assigned in the Generate
        /// methods, and AddItemToFelszallList writes GL accounts back onto the invoices' Supplier
        /// objects.
        /// </summary>
        private readonly List<Invoice> invoices;
        private readonly Core.Models.Company company;
        /// <summary>
        /// Record lists that DoWork fills and writes and RunWorkerCompleted counts for its summary.
        /// Keeping them as fields is what lets the completion handler see the results of the worker
        /// run.
        /// </summary>
        private readonly List<Felszall> felszallList = new List<Felszall>();
        private readonly List<Felbesz> felbeszList = new List<Felbesz>();
        private readonly List<Felkulb> felkulbList = new List<Felkulb>();
        private readonly List<Felnf> felnfList = new List<Felnf>();
        private readonly List<Felnt> felntList = new List<Felnt>();
        /// <summary>
        /// Accepts a positive whole number with no leading zero: "1200" passes, while "0120", "0",
        /// "-5" and "" fail. With the designer's MaxLength of 7 the value stays at most 9,999,999,
        /// so the later int.Parse calls cannot overflow once validation has passed.
        /// </summary>
        private readonly Regex analyticsStartingNumberRegex = new Regex("^[1-9][0-9]*$");
        /// <summary>
        /// Exactly one character, a digit or an uppercase letter A–Z: "6" and "S" pass, while "s",
        /// "" and "AB" fail.
        /// </summary>
        private readonly Regex journalValidatingRegex = new Regex(@"^[A-Z0-9]$");
        /// <summary>
        /// Fields inspected by CheckControls. Only the ones that got a Validating handler in the
        /// constructor can ever carry error text.
        /// </summary>
        private List<Control> validatableControls;

        /// <summary>
        /// Receives the invoices, the company and a dictionary of next serial numbers keyed by
        /// "besz" (domestic) and "kulbesz" (foreign). The company's Use flags and cash-invoice
        /// flags decide which fields are filled, enabled and validated.
        /// </summary>
        public ExportForm(List<Invoice> invoices, Core.Models.Company company, Dictionary<string, int> numbers)
        {
            // Must run first, because every following line touches controls that it creates.
            InitializeComponent();
            log.Info(GetType().Name + " megnyitása");
            this.invoices = invoices ?? throw new ArgumentNullException(nameof(invoices));
            this.company = company ?? throw new ArgumentNullException(nameof(company));

            // numbers is only read inside this constructor and is not stored. The Dictionary
            // indexer throws KeyNotFoundException if "besz", or "kulbesz" in the double-entry
            // branch, is missing.
            if (numbers == null)
            {
                throw new ArgumentNullException(nameof(numbers));
            }

            validatableControls = new List<Control>()
            {
                tbxAnalyticsStartingNumber,
                tbxForeignAnalyticsStartingNumber,
                tbxSupplierAccountingJournal,
                tbxForeignSupplierAccountingJournal,
                tbxCashAccountingJournal
            };

            // ReportProgress throws InvalidOperationException unless WorkerReportsProgress is
            // true.
            backgroundWorker.WorkerReportsProgress = true;
            backgroundWorker.WorkerSupportsCancellation = true;

            // Matches the five steps of the double-entry path, which report values 0 to 4. The
            // single-entry path reports 0 to 2. The bar is hidden on completion, so it never needs
            // to show the full value.
            progressBar.Maximum = 5;

            // Double-entry mode for either program type: every field is filled with a default and
            // gets a validator. The cash journal is the exception and follows the cash-invoice
            // flags.
            if (company.UseUjegyke || company.UseWujegyke)
            {
                tbxAnalyticsStartingNumber.Text = string.Format("{0}", numbers["besz"]);
                tbxAnalyticsStartingNumber.Validating += TbxAnalyticsStartingNumber_Validating;

                // Default journal codes are "6" for suppliers, "3" for cash and "S" for foreign
                // invoices. Each must still pass journalValidatingRegex.
                tbxSupplierAccountingJournal.Text = "6";
                tbxSupplierAccountingJournal.Validating += TbxAccountingJournal_Validating;

                // The cash journal is used only by the AnalyticsAndAccounting and
                // OnlyToCashJournal paths of GenerateDoubleEntryAccountingExportFileContent. When
                // neither flag is set, the field stays empty and disabled.
                if (company.IsCashInvoiceAddToAnalyticsAndAccounting || company.IsCashInvoiceAddToOnlyToCashJournalAccounting)
                {
                    tbxCashAccountingJournal.Text = "3";
                    tbxCashAccountingJournal.Validating += TbxAccountingJournal_Validating;
                }
                else
                {
                    tbxCashAccountingJournal.Text = string.Empty;
                    tbxCashAccountingJournal.Enabled = false;
                }

                tbxForeignAnalyticsStartingNumber.Text = string.Format("{0}", numbers["kulbesz"]);
                tbxForeignAnalyticsStartingNumber.Validating += TbxAnalyticsStartingNumber_Validating;

                tbxForeignSupplierAccountingJournal.Text = "S";
                tbxForeignSupplierAccountingJournal.Validating += TbxAccountingJournal_Validating;
            }
            else
            {
                // Single-entry mode needs only the domestic starting number. The other fields are
                // disabled and have no handler, so they can never block CheckControls.
                tbxAnalyticsStartingNumber.Text = string.Format("{0}", numbers["besz"]);
                tbxAnalyticsStartingNumber.Validating += TbxAnalyticsStartingNumber_Validating;

                tbxSupplierAccountingJournal.Text = string.Empty;
                tbxSupplierAccountingJournal.Enabled = false;

                tbxCashAccountingJournal.Text = string.Empty;
                tbxCashAccountingJournal.Enabled = false;

                tbxForeignAnalyticsStartingNumber.Text = string.Empty;
                tbxForeignAnalyticsStartingNumber.Enabled = false;

                tbxForeignSupplierAccountingJournal.Text = string.Empty;
                tbxForeignSupplierAccountingJournal.Enabled = false;
            }

            // Replaces the designer's placeholder status text.
            toolStripStatusLabel.Text = string.Empty;
        }

        #region Control event handlers

        /// <summary>
        /// Runs the steps in this order: busy check, field validation, removal of earlier export
        /// files, optional backup, then the background run. A "No" answer or a failure at any step
        /// returns before the worker starts.
        /// </summary>
        private void BtnCreateExportFile_Click(object sender, EventArgs e)
        {

            // RunWorkerAsync throws while the worker is busy, so a repeated click or Ctrl+Enter
            // during a run is ignored.
            if (backgroundWorker.IsBusy)
            {
                return;
            }

            if (!CheckControls())
            {
                return;
            }

            // The question only decides whether to continue. DeleteExportFiles below runs in every
            // case that gets past this point.
            if (Core.Utilities.ContainsDirectoryExportFiles(company.CompanyDirectoryPath))
            {
                if (Core.Utilities.ShowQuestionMsgBox("A cég könytára (" + company.CompanyDirectoryPath
                        + ") tartalmaz egy vagy több feladási fájlt! Törli a feladási fájlokat?") == DialogResult.No)
                {
                    return;
                }
            }

            if (!Core.Utilities.DeleteExportFiles(company.CompanyDirectoryPath))
            {
                Core.Utilities.ShowErrorMsgBox("Nem sikerült minden korábban létrehozott feladási fájlt törölni a cég ("
                    + company.CompanyDirectoryPath + ") könyvtárából!");
                return;
            }

            // Declining skips the backup and goes straight to the export.
            if (Core.Utilities.ShowQuestionMsgBox("Készítsen mentést a program a könyvelési állományról?\nMentés előtt lépjen ki mindenki a könyvelő programban a cégből!") == DialogResult.Yes)
            {
                try
                {
                    using (var folderBrowserDialog = new FolderBrowserDialog())
                    {
                        // Cancelling the folder dialog also continues without a backup.
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            var time = DateTime.Now.ToString("yyyyMMdd_HHmmss");
                            // The archive goes into the chosen folder and is named from the
                            // company Id and a yyyyMMdd_HHmmss timestamp. For company Id 7 it
                            // becomes "7_" plus the timestamp plus ".zip".
                            var backupFileNmae = folderBrowserDialog.SelectedPath + @"\" + company.Id +"_"+ time + ".zip";

                            Core.Utilities.Backup(company.CompanyDirectoryPath, backupFileNmae);
                        }
                    }
                }
                catch (Exception ex)
                {
                    Core.Utilities.ShowErrorMsgBox("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei: " + ex.Message);
                    return;
                }
            }
            // Resets the progress display left over from the constructor or an earlier run before
            // the worker starts reporting.
            progressBar.Value = 0;
            toolStripStatusLabel.Text = string.Empty;
            progressBar.Visible = true;
            toolStripStatusLabel.Visible = true;
            backgroundWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Returns true only if no field in validatableControls has error text after all child
        /// controls are validated.
        /// </summary>
        private bool CheckControls()
        {
            // Raises Validating on the child controls, so each attached handler refreshes its
            // control's error text before the loop reads it.
            ValidateChildren();
            foreach (var control in validatableControls)
            {
                // Any non-empty error text, even on a single field, blocks the export.
                if (errorProvider.GetError(control) != string.Empty)
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region Background worker event handlers

        /// <summary>
        /// Runs on the worker thread. It fills the record lists first and then writes the files,
        /// and the written files depend on which program flag the company has.
        /// </summary>
        private void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            // Clears the lists so a second run does not add to records from an earlier one.
            felszallList.Clear();
            felbeszList.Clear();
            felkulbList.Clear();
            felnfList.Clear();
            felntList.Clear();

            int progressBarValue = 0;

            // UseUjegyke is tested before UseWujegyke, so a company with both flags follows the
            // Ujegyke path. ReportProgress posts the current value and then increments it: 0, 1,
            // 2, 3, 4.
            if (company.UseUjegyke)
            {
                backgroundWorker.ReportProgress(progressBarValue++, "Feladási fájlok tartalmának generálása...");
                GenerateDoubleEntryAccountingExportFileContent();

                backgroundWorker.ReportProgress(progressBarValue++, "FELSZALL.DBF fájl létrehozása...");
                CreateUjegykeFelszallDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELBESZ.DBF fájl létrehozása...");
                CreateUjegykeFelbeszDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELKULB.DBF fájl létrehozása...");
                CreateUjegykeFelkulbDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELNF.DBF és FELNT.DBF fájlok létrehozása...");
                CreateUjegykeFelnfDbfAndFelntDbf();
            }
            else if (company.UseWujegyke)
            {
                backgroundWorker.ReportProgress(progressBarValue++, "Feladási fájlok tartalmának generálása...");
                GenerateDoubleEntryAccountingExportFileContent();

                backgroundWorker.ReportProgress(progressBarValue++, "FELSZALL.DBF fájl létrehozása...");
                CreateWujegykeFelszallDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELBESZ.DBF fájl létrehozása...");
                CreateWujegykeFelbeszDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELKULB.DBF fájl létrehozása...");
                CreateWujegykeFelkulbDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELNF.DBF és FELNT.DBF fájlok létrehozása...");
                CreateWujegykeFelnfDbfAndFelntDbf();
            }
            else
            {
                backgroundWorker.ReportProgress(progressBarValue++, "Feladási fájlok tartalmának generálása...");
                GenerateSingleEntryAccountingExportFileContent();

                backgroundWorker.ReportProgress(progressBarValue++, "FELSZALL.DBF fájl létrehozása...");
                CreateUjegykeFelszallDbf();

                backgroundWorker.ReportProgress(progressBarValue++, "FELBESZ.DBF fájl létrehozása...");
                CreateUjegykeFelbeszDbf();
            }
        }

        /// <summary>
        /// Assigns each non-skipped invoice an analytics serial and a journal serial and adds its
        /// records to the lists. Four independent counters are used: domestic analytics, supplier
        /// journal, cash journal, and a shared counter for foreign analytics and foreign journal.
        /// Journal serials restart at 1 on every run.
        /// </summary>
        private void GenerateDoubleEntryAccountingExportFileContent()
        {
            // Parsing relies on CheckControls having accepted these fields. For a UJEGYSZ-only
            // company the foreign field is empty, but this method is not reached in that mode.
            int firstAnalyticsNumber = int.Parse(tbxAnalyticsStartingNumber.Text);
            var supplierAccountingJournal = tbxSupplierAccountingJournal.Text;
            int supplierAccountingJournalNumber = 1;

            int firstForeignAnalyticsNumber = int.Parse(tbxForeignAnalyticsStartingNumber.Text);
            var foreignAccountingJournal = tbxForeignSupplierAccountingJournal.Text;
            var foreignAccountingJournalNumber = 1;

            var cashAccountingJournal = tbxCashAccountingJournal.Text;
            var cashAccountingJournalNumber = 1;

            // Invoices are numbered in list order. Skipped invoices consume no number in any
            // counter.
            foreach (var invoice in invoices)
            {
                if (!invoice.Skipped)
                {
                    AddItemToFelszallList(invoice);

                    string text;

                    // The checkbox chooses between the name taken from the accounting program and
                    // the supplier's own name. The chosen name becomes the journal header text.
                    if (cbxUseOriginalName.Checked)
                    {
                        text = invoice.PartnerNameInAccoutingSoftware;
                    }
                    else
                    {
                        text = invoice.Supplier.Name;
                    }

                    // With OnlySupplierJournal, every invoice of SalesType B, cash or not, is
                    // posted to the supplier journal under the next domestic analytics number.
                    if (invoice.SalesType == SalesType.B && company.IsCashInvoiceAddToOnlySupplierJournalAccounting)
                    {
                        string itemText = string.Format("{0} {1}", firstAnalyticsNumber, text);

                        AddItemToFelbeszList(invoice, firstAnalyticsNumber);
                        AddItemToFelnfList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber, itemText);
                        AddItemToFelntList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber);

                        supplierAccountingJournalNumber++;
                        firstAnalyticsNumber++;
                    }
                    else if (invoice.SalesType == SalesType.B && company.IsCashInvoiceAddToOnlyToCashJournalAccounting)
                    {
                        // Cash invoice without analytics items: a cash-journal entry only. Its
                        // text has no analytics number, and neither the analytics nor the supplier
                        // counter advances.
                        if (invoice.IsPaymentMethodCash && invoice.Analytics.AnalyticsItems.Count == 0)
                        {
                            AddItemToFelnfList(invoice, cashAccountingJournal, cashAccountingJournalNumber, text);
                            AddItemToFelntList(invoice, cashAccountingJournal, cashAccountingJournalNumber);

                            cashAccountingJournalNumber++;
                        }
                        else if (invoice.IsPaymentMethodCash && invoice.Analytics.IsVatDomesticReverseCharge)
                        {
                            string itemText = string.Format("{0} {1}", firstAnalyticsNumber, text);
                            AddItemToFelbeszList(invoice, firstAnalyticsNumber);
                            AddItemToFelnfList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber, itemText);
                            AddItemToFelntList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber);

                            AddCashItemToFelnfList(invoice, cashAccountingJournal, cashAccountingJournalNumber, firstAnalyticsNumber);
                            AddCashItemToFelntList(invoice, cashAccountingJournal, cashAccountingJournalNumber);

                            firstAnalyticsNumber++;
                            supplierAccountingJournalNumber++;
                            cashAccountingJournalNumber++;
                        }
                        else
                        {
                            string itemText = string.Format("{0} {1}", firstAnalyticsNumber, text);
                            AddItemToFelbeszList(invoice, firstAnalyticsNumber);
                            AddItemToFelnfList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber, itemText);
                            AddItemToFelntList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber);

                            supplierAccountingJournalNumber++;
                            firstAnalyticsNumber++;
                        }
                    }
                    else if (invoice.SalesType == SalesType.B && company.IsCashInvoiceAddToAnalyticsAndAccounting)
                    {
                        string itemText = string.Format("{0} {1}", firstAnalyticsNumber, text);
                        AddItemToFelbeszList(invoice, firstAnalyticsNumber);
                        AddItemToFelnfList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber, itemText);
                        AddItemToFelntList(invoice, supplierAccountingJournal, supplierAccountingJournalNumber);

                        if (invoice.IsPaymentMethodCash)
                        {
                            AddCashItemToFelnfList(invoice, cashAccountingJournal, cashAccountingJournalNumber, firstAnalyticsNumber);
                            AddCashItemToFelntList(invoice, cashAccountingJournal, cashAccountingJournalNumber);

                            cashAccountingJournalNumber++;
                        }

                        supplierAccountingJournalNumber++;
                        firstAnalyticsNumber++;
                    }
                    else
                    {
                        string itemText = string.Format("{0} {1}", firstForeignAnalyticsNumber, text);

                        AddItemToFelkulbList(invoice, firstForeignAnalyticsNumber);
                        AddItemToFelnfList(invoice, foreignAccountingJournal, foreignAccountingJournalNumber, itemText);
                        AddItemToFelntList(invoice, foreignAccountingJournal, foreignAccountingJournalNumber);

                        foreignAccountingJournalNumber++;
                        firstForeignAnalyticsNumber++;
                    }
                }
            }
        }

        /// <summary>
        /// Single-entry variant: one supplier record and one domestic analytics record per
        /// non-skipped invoice, numbered consecutively from the starting number. No journal entries
        /// are made.
        /// </summary>
        private void GenerateSingleEntryAccountingExportFileContent()
        {
            int firstAnalyticsNumber = int.Parse(tbxAnalyticsStartingNumber.Text);
            foreach (var invoice in invoices)
            {
                if (!invoice.Skipped)
                {
                    AddItemToFelszallList(invoice);
                    AddItemToFelbeszList(invoice, firstAnalyticsNumber);

                    firstAnalyticsNumber++;
                }
            }
        }

        /// <summary>
        /// Builds one supplier record per invoice and keeps only the latest record for each
        /// supplier Id.
        /// </summary>
        private void AddItemToFelszallList(Invoice invoice)
        {
            // A blank supplier GL account is taken from the first transaction line. The value is
            // written onto invoice.Supplier itself, so it stays set on that object after the
            // export.
            if (string.IsNullOrWhiteSpace(invoice.Supplier.SuppliersGLA)
                && invoice.AccountAssigment.GeneralLedgerTransactionLines.Count > 0
                && invoice.AccountAssigment.GeneralLedgerTransactionLines[0] != null)
            {
                invoice.Supplier.SuppliersGLA = invoice.AccountAssigment.GeneralLedgerTransactionLines[0].GeneralLedgerAccount;
            }

            // A blank cost GL account is taken from the second transaction line, when there is
            // one.
            if (string.IsNullOrWhiteSpace(invoice.Supplier.CostGLA)
                && invoice.AccountAssigment.GeneralLedgerTransactionLines.Count > 1
                && invoice.AccountAssigment.GeneralLedgerTransactionLines[1] != null)
            {
                invoice.Supplier.CostGLA = invoice.AccountAssigment.GeneralLedgerTransactionLines[1].GeneralLedgerAccount;
            }

            // The builder type follows the program flags, with UJEGYSZ used when neither Ujegyke
            // flag is set.
            FelszallBuilder builder;
            if (company.UseUjegyke)
            {
                builder = new FelszallBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else if (company.UseWujegyke)
            {
                builder = new FelszallBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }
            else
            {
                builder = new FelszallBuilder(WelmeZo.AccountingSoftwareType.UJEGYSZ);
            }
            // Esehany, Esemnap and Jfizmod are fixed values for every supplier. The tax number has
            // its hyphens removed, so "12345678-1-12" becomes "12345678112".
            var felszallItem = builder
                .WithVsz(invoice.Supplier.Id)
                .WithVsznev(cbxUseOriginalName.Checked ? invoice.PartnerNameInAccoutingSoftware : invoice.Supplier.Name)
                .WithIrszam(invoice.Supplier.PostalCode)
                .WithHelyseg(invoice.Supplier.City)
                .WithUtca(invoice.Supplier.AdditionalAddressDetail)
                .WithAdoszam(invoice.Supplier.FormattedTaxNumber.Replace("-", ""))
                .WithEuadosz(invoice.Supplier.CommunityVatNumber)
                .WithEsehany(8)
                .WithEsemnap(WelmeZo.EsemnapValue.N)
                .WithJfizmod(WelmeZo.JfizmodValue.TRANSFER)
                .WithKatasceg(invoice.SmallBusinessIndicator)
                .WithPzforg(invoice.CashAccountingIndicator)
                .WithFokszam(invoice.Supplier.SuppliersGLA)
                .WithFokszam2(invoice.Supplier.CostGLA)
                .Build();

            // Replaces an earlier record with the same Vsz. Three invoices from one supplier leave
            // a single record built from the last of them, so the supplier count in the summary is
            // the number of distinct suppliers.
            felszallList.RemoveAll(s => s.Vsz == felszallItem.Vsz);
            felszallList.Add(felszallItem);
        }

        /// <summary>
        /// Builds one domestic analytics record under the given serial. Up to four analytics items
        /// are mapped to slots 1–4, and items beyond the fourth are not written.
        /// </summary>
        private void AddItemToFelbeszList(Invoice invoice, int analyticsNumber)
        {
            FelbeszBuilder builder;
            if (company.UseUjegyke)
            {
                builder = new FelbeszBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else if (company.UseWujegyke)
            {
                builder = new FelbeszBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }
            else
            {
                builder = new FelbeszBuilder(WelmeZo.AccountingSoftwareType.UJEGYSZ);
            }
            string azon;
            // Only for a UJEGYSZ company and a SalesType B invoice: gross amount and currency code
            // joined by a space, such as "12700 EUR". Otherwise it is empty.
            if (company.UseUjegysz && invoice.SalesType == SalesType.B)
            {
                azon = invoice.Analytics.GrossAmount.ToString() + " " + invoice.CurrencyCode;
            }
            else
            {
                azon = string.Empty;
            }

            AnalyticsItem[] items = invoice.Analytics.AnalyticsItems.ToArray();

            // The VAT collector slots are filled only when the invoice or the company uses cash
            // accounting, or the company is UJEGYSZ, and only for items that exist. The same
            // condition repeats for slots 2–4.
            string afagyk1;
            if ((invoice.CashAccountingIndicator
                || company.UseUjegysz || company.IsCashAccounting) && items.Length > 0)
            {
                afagyk1 = items.ElementAt(0).DeductibleVatCollector;
            }
            else
            {
                afagyk1 = string.Empty;
            }

            string afagyk2;
            if ((invoice.CashAccountingIndicator
                || company.UseUjegysz || company.IsCashAccounting) && items.Length > 1)
            {
                afagyk2 = items.ElementAt(1).DeductibleVatCollector;
            }
            else
            {
                afagyk2 = string.Empty;
            }

            string afagyk3;
            if ((invoice.CashAccountingIndicator
                || company.UseUjegysz || company.IsCashAccounting) && items.Length > 2)
            {
                afagyk3 = items.ElementAt(2).DeductibleVatCollector;
            }
            else
            {
                afagyk3 = string.Empty;
            }

            string afagyk4;
            if ((invoice.CashAccountingIndicator
                || company.UseUjegysz || company.IsCashAccounting) && items.Length > 3)
            {
                afagyk4 = items.ElementAt(3).DeductibleVatCollector;
            }
            else
            {
                afagyk4 = string.Empty;
            }
            // The first item whose VAT key equals the configured reverse-charge key supplies both
            // reverse-charge collectors. Without such an item both stay empty.
            AnalyticsItem domesticReverseChargeItem = items.FirstOrDefault(i => i.VatKey == Core.Configurations.PCT_FA_VAT_KEY);
            string hull65 = domesticReverseChargeItem != null ? domesticReverseChargeItem.DeductibleVatCollector : string.Empty;
            string hull65fel = domesticReverseChargeItem != null ? domesticReverseChargeItem.PayableVatCollector : string.Empty;

            // Folytelj is true exactly when an accounting delivery date is present. Missing slots
            // get an empty VAT key and zero amounts. Pfszla is true only for a cash-accounting
            // invoice at a company that is neither cash-accounting nor VAT-exempt.
            var felbeszItem = builder
                .WithSzamla(string.Format("{0}", analyticsNumber))
                .WithVsz(invoice.Supplier.Id)
                .WithVsznev(cbxUseOriginalName.Checked ? invoice.PartnerNameInAccoutingSoftware : invoice.Supplier.Name)
                .WithSzallszam(invoice.InvoiceNumber)
                .WithAzon(azon)
                .WithFolytelj(invoice.AccountingDeliveryDate.HasValue)
                .WithSzteljd(invoice.AccountingDeliveryDate)
                .WithTeljdat(invoice.DeliveryDate)
                .WithKibdat(invoice.IssueDate)
                .WithEsedat(invoice.PaymentDate)
                .WithFizmod(invoice.PaymentMethod)
                .WithAfakod1(items.Length > 0 ? items.ElementAt(0).VatKey : string.Empty)
                .WithAfakod2(items.Length > 1 ? items.ElementAt(1).VatKey : string.Empty)
                .WithAfakod3(items.Length > 2 ? items.ElementAt(2).VatKey : string.Empty)
                .WithAfakod4(items.Length > 3 ? items.ElementAt(3).VatKey : string.Empty)
                .WithAlap1(items.Length > 0 ? items.ElementAt(0).NetAmountHuf : 0)
                .WithAlap2(items.Length > 1 ? items.ElementAt(1).NetAmountHuf : 0)
                .WithAlap3(items.Length > 2 ? items.ElementAt(2).NetAmountHuf : 0)
                .WithAlap4(items.Length > 3 ? items.ElementAt(3).NetAmountHuf : 0)
                .WithAfa1(items.Length > 0 ? items.ElementAt(0).VatAmountHuf : 0)
                .WithAfa2(items.Length > 1 ? items.ElementAt(1).VatAmountHuf : 0)
                .WithAfa3(items.Length > 2 ? items.ElementAt(2).VatAmountHuf : 0)
                .WithAfa4(items.Length > 3 ? items.ElementAt(3).VatAmountHuf : 0)
                .WithAfagykod1(afagyk1)
                .WithAfagykod2(afagyk2)
                .WithAfagykod3(afagyk3)
                .WithAfagykod4(afagyk4)
                .WithVegossz(invoice.Analytics.GrossAmountHuf)
                .WithKatasszla(invoice.SmallBusinessIndicator)
                .WithPfszla(!company.IsCashAccounting && !company.IsVatExemption && invoice.CashAccountingIndicator)
                .WithHulladek(invoice.Analytics.IsVatDomesticReverseCharge)
                .WithHull65(hull65)
                .WithHull65fel(hull65fel)
                .WithKerekit(invoice.Analytics.RoundingAmount)
                .Build();

            felbeszList.Add(felbeszItem);
        }

        /// <summary>
        /// Builds one foreign-currency analytics record. Like the domestic record, it covers only
        /// the first four analytics items.
        /// </summary>
        private void AddItemToFelkulbList(Invoice invoice, int analyticsNumber)
        {
            AnalyticsItem[] items = invoice.Analytics.AnalyticsItems.ToArray();

            // Per-slot gross amounts in the invoice currency and in HUF. The final totals below
            // are the sums of the four slots: items of 100 and 27 give a Vegossz of 127.
            decimal devossz1 = items.Length > 0 ? items.ElementAt(0).GrossAmount : 0;
            decimal devossz2 = items.Length > 1 ? items.ElementAt(1).GrossAmount : 0;
            decimal devossz3 = items.Length > 2 ? items.ElementAt(2).GrossAmount : 0;
            decimal devossz4 = items.Length > 3 ? items.ElementAt(3).GrossAmount : 0;

            decimal ftossz1 = items.Length > 0 ? items.ElementAt(0).GrossAmountHuf : 0;
            decimal ftossz2 = items.Length > 1 ? items.ElementAt(1).GrossAmountHuf : 0;
            decimal ftossz3 = items.Length > 2 ? items.ElementAt(2).GrossAmountHuf : 0;
            decimal ftossz4 = items.Length > 3 ? items.ElementAt(3).GrossAmountHuf : 0;

            // Any company that is not Ujegyke gets the WUJEGYKE builder. This method is only
            // reached from the double-entry path.
            FelkulbBuilder builder;
            if (company.UseUjegyke)
            {
                builder = new FelkulbBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else
            {
                builder = new FelkulbBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }

            // Bank code "MNB" and an exchange-rate unit of 1 are fixed. The invoice's own exchange
            // rate is passed through unchanged.
            var felkulbItem = builder
                .WithSzamla(string.Format("{0}", analyticsNumber))
                .WithVsz(invoice.Supplier.Id)
                .WithVsznev(cbxUseOriginalName.Checked ? invoice.PartnerNameInAccoutingSoftware : invoice.Supplier.Name)
                .WithSzallszam(invoice.InvoiceNumber)
                .WithFolytelj(invoice.AccountingDeliveryDate.HasValue)
                .WithSzteljd(invoice.AccountingDeliveryDate)
                .WithTeljdat(invoice.DeliveryDate)
                .WithKibdat(invoice.IssueDate)
                .WithEsedat(invoice.PaymentDate)
                .WithFizmod(invoice.PaymentMethod)
                .WithBankkod("MNB")
                .WithPenznem(invoice.CurrencyCode)
                .WithArfolyam(invoice.ExchangeRate)
                .WithArfegys(1)
                .WithEzbelf(WelmeZo.EzbelfValue.X)
                .WithAfakod1(items.Length > 0 ? items.ElementAt(0).VatKey : string.Empty)
                .WithAfakod2(items.Length > 1 ? items.ElementAt(1).VatKey : string.Empty)
                .WithAfakod3(items.Length > 2 ? items.ElementAt(2).VatKey : string.Empty)
                .WithAfakod4(items.Length > 3 ? items.ElementAt(3).VatKey : string.Empty)
                .WithDevalap1(items.Length > 0 ? items.ElementAt(0).NetAmount : 0)
                .WithDevalap2(items.Length > 1 ? items.ElementAt(1).NetAmount : 0)
                .WithDevalap3(items.Length > 2 ? items.ElementAt(2).NetAmount : 0)
                .WithDevalap4(items.Length > 3 ? items.ElementAt(3).NetAmount : 0)
                .WithDevafa1(items.Length > 0 ? items.ElementAt(0).VatAmount : 0)
                .WithDevafa2(items.Length > 1 ? items.ElementAt(1).VatAmount : 0)
                .WithDevafa3(items.Length > 2 ? items.ElementAt(2).VatAmount : 0)
                .WithDevafa4(items.Length > 3 ? items.ElementAt(3).VatAmount : 0)
                .WithDevossz1(devossz1)
                .WithDevossz2(devossz2)
                .WithDevossz3(devossz3)
                .WithDevossz4(devossz4)
                .WithFtossz1(ftossz1)
                .WithFtossz2(ftossz2)
                .WithFtossz3(ftossz3)
                .WithFtossz4(ftossz4)
                .WithVegoft(ftossz1 + ftossz2 + ftossz3 + ftossz4)
                .WithVegossz(devossz1 + devossz2 + devossz3 + devossz4)
                .WithHulladek(invoice.Analytics.IsVatDomesticReverseCharge)
                .WithSzafaft(invoice.Analytics.VatAmountHuf)
                .WithKatasszla(invoice.SmallBusinessIndicator)
                .WithPfszla(!company.IsCashAccounting && !company.IsVatExemption && invoice.CashAccountingIndicator)
                .WithEafagyf1(items.Length > 0 ? items.ElementAt(0).PayableVatCollector : string.Empty)
                .WithEafagyf2(items.Length > 1 ? items.ElementAt(1).PayableVatCollector : string.Empty)
                .WithEafagyf3(items.Length > 2 ? items.ElementAt(2).PayableVatCollector : string.Empty)
                .WithEafagyf4(items.Length > 3 ? items.ElementAt(3).PayableVatCollector : string.Empty)
                .WithEafagyl1(items.Length > 0 ? items.ElementAt(0).DeductibleVatCollector : string.Empty)
                .WithEafagyl2(items.Length > 1 ? items.ElementAt(1).DeductibleVatCollector : string.Empty)
                .WithEafagyl3(items.Length > 2 ? items.ElementAt(2).DeductibleVatCollector : string.Empty)
                .WithEafagyl4(items.Length > 3 ? items.ElementAt(3).DeductibleVatCollector : string.Empty)
                .Build();

            felkulbList.Add(felkulbItem);
        }

        /// <summary>
        /// Builds the journal header record for one posting. AddItemToFelntList writes its lines
        /// under the same journal and serial number, which link the header to its lines.
        /// </summary>
        private void AddItemToFelnfList(Invoice invoice, string journal, int journalNumber, string text)
        {
            FelnfBuilder builder;
            if (company.UseUjegyke)
            {
                builder = new FelnfBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else
            {
                builder = new FelnfBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }

            // True only for an OnlyToCashJournal company, a small-business invoice and no
            // analytics items, which are the invoices posted to the cash journal alone.
            bool nfkatas = company.IsCashInvoiceAddToOnlyToCashJournalAccounting && invoice.SmallBusinessIndicator && invoice.Analytics.AnalyticsItems.Count == 0;

            // The document date is split from IssueDate: the last two digits of a four-digit year,
            // a two-digit month and a two-digit day.
            var felnfItem = builder
                .WithNaplo(journal)
                .WithSorszam(string.Format("{0}", journalNumber))
                .WithBizev(invoice.IssueDate.Year.ToString().Substring(2, 2))
                .WithHonap(invoice.IssueDate.ToString("MM"))
                .WithBizdat(invoice.IssueDate.ToString("dd"))
                .WithBizszam(invoice.InvoiceNumber)
                .WithSzoveg(text)
                .WithTeljdat(invoice.DeliveryDate)
                .WithKszteljd(invoice.AccountingDeliveryDate)
                .WithNfvsz(Core.Utilities.GenerateNfvszField(invoice.Supplier.Id, false))
                .WithAfakotd(invoice.VatLiabilityDate)
                .WithNfkatas(nfkatas)
                .Build();

            felnfList.Add(felnfItem);
        }

        /// <summary>
        /// Adds one journal line per GL transaction line of the invoice, all under the given
        /// journal and serial. An invoice with no lines adds nothing here.
        /// </summary>
        private void AddItemToFelntList(Invoice invoice, string journal, int journalNumber)
        {
            foreach (var transactionLine in invoice.AccountAssigment.GeneralLedgerTransactionLines)
            {
                FelntBuilder builder;
                if (company.UseUjegyke)
                {
                    builder = new FelntBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
                }
                else
                {
                    builder = new FelntBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
                }

                // Amounts are rounded to whole units away from zero: 10.5 becomes 11 and -10.5
                // becomes -11. For a cash-accounting invoice the VAT direction, collector and rate
                // are left empty.
                var felntItem = builder
                    .WithNaplo(journal)
                    .WithSorszam(string.Format("{0}", journalNumber))
                    .WithTk(transactionLine.TK == TKType.T ? WelmeZo.TkValue.T : WelmeZo.TkValue.K)
                    .WithFokszam(transactionLine.GeneralLedgerAccount)
                    .WithOssz(Math.Round(transactionLine.Amount, MidpointRounding.AwayFromZero))
                    .WithAlapafa(invoice.CashAccountingIndicator ? string.Empty : transactionLine.VatDirection)
                    .WithAfagykod(invoice.CashAccountingIndicator ? string.Empty : transactionLine.VatCollector)
                    .WithAfakod(invoice.CashAccountingIndicator ? string.Empty : transactionLine.VatRate)
                    .WithGyujto(transactionLine.Collector)
                    .Build();

                felntList.Add(felntItem);
            }
        }

        /// <summary>
        /// Cash payment header. The text always starts with the analytics number, such as "100
        /// Supplier", and unlike AddItemToFelnfList it sets no Nfkatas value.
        /// </summary>
        private void AddCashItemToFelnfList(Invoice invoice, string journal, int journalNumber, int analyticsNumber)
        {
            FelnfBuilder builder;
            if (company.UseUjegyke)
            {
                builder = new FelnfBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else
            {
                builder = new FelnfBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }

            var felnfItem = builder
                .WithNaplo(journal)
                .WithSorszam(string.Format("{0}", journalNumber))
                .WithBizev(invoice.IssueDate.Year.ToString().Substring(2, 2))
                .WithHonap(invoice.IssueDate.ToString("MM"))
                .WithBizdat(invoice.IssueDate.ToString("dd"))
                .WithBizszam(invoice.InvoiceNumber)
                .WithSzoveg(cbxUseOriginalName.Checked ? string.Format("{0} {1}", analyticsNumber, invoice.PartnerNameInAccoutingSoftware) : string.Format("{0} {1}", analyticsNumber, invoice.Supplier.Name))
                .WithTeljdat(invoice.DeliveryDate)
                .WithKszteljd(invoice.AccountingDeliveryDate)
                .WithNfvsz(Core.Utilities.GenerateNfvszField(invoice.Supplier.Id, false))
                .WithAfakotd(invoice.VatLiabilityDate)
                .Build();

            felnfList.Add(felnfItem);
        }

        /// <summary>
        /// Adds a two-line payment entry, both lines for the invoice's gross HUF total. The first
        /// line is on the company cash GL account and the second on the first transaction line's GL
        /// account.
        /// </summary>
        private void AddCashItemToFelntList(Invoice invoice, string journal, int journalNumber)
        {
            FelntBuilder builderTmp;
            FelntBuilder builder;
            if (company.UseUjegyke)
            {
                builderTmp = new FelntBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
                builder = new FelntBuilder(WelmeZo.AccountingSoftwareType.UJEGYKE);
            }
            else
            {
                builderTmp = new FelntBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
                builder = new FelntBuilder(WelmeZo.AccountingSoftwareType.WUJEGYKE);
            }

            // Reads index 0, so the invoice must have at least one transaction line. tmpTK is the
            // opposite side of that line.
            var tmpGLA = invoice.AccountAssigment.GeneralLedgerTransactionLines[0].GeneralLedgerAccount;
            WelmeZo.TkValue tmpTK = invoice.AccountAssigment.GeneralLedgerTransactionLines[0].TK == TKType.T ? WelmeZo.TkValue.K : WelmeZo.TkValue.T;

            // Applying the opposite of tmpTK gives the cash line the same side as the first
            // transaction line. Example: if the first line is T, then tmpTK is K, the cash line is
            // T and the second line below is K.
            var felntTmpItem = builderTmp
               .WithNaplo(journal)
               .WithSorszam(string.Format("{0}", journalNumber))
               .WithTk(tmpTK == WelmeZo.TkValue.T ? WelmeZo.TkValue.K : WelmeZo.TkValue.T)
               .WithFokszam(company.CashGLA)
               .WithOssz(invoice.Analytics.GrossAmountHuf)
               .WithAlapafa(string.Empty)
               .WithAfagykod(string.Empty)
               .WithAfakod(string.Empty)
               .WithGyujto(string.Empty)
               .Build();

            felntList.Add(felntTmpItem);

            var felntItem = builder
                .WithNaplo(journal)
                .WithSorszam(string.Format("{0}", journalNumber))
                .WithTk(tmpTK)
                .WithFokszam(tmpGLA)
                .WithOssz(invoice.Analytics.GrossAmountHuf)
                .WithAlapafa(string.Empty)
                .WithAfagykod(string.Empty)
                .WithAfakod(string.Empty)
                .WithGyujto(string.Empty)
                .Build();

            felntList.Add(felntItem);
        }

        /// <summary>
        /// Each Create method writes its file only when its list has records, so an empty list
        /// produces no file.
        /// </summary>
        private void CreateUjegykeFelszallDbf()
        {
            if (felszallList.Count > 0)
            {
                var felszallGenerator = new FelszallDbfGenerator();
                felszallGenerator.CreateDbf(company.CompanyDirectoryPath, felszallList);
            }
        }

        private void CreateUjegykeFelbeszDbf()
        {
            if (felbeszList.Count > 0)
            {
                var felbeszGenerator = new FelbeszDbfGenerator();
                felbeszGenerator.CreateDbf(company.CompanyDirectoryPath, felbeszList);
            }
        }

        private void CreateUjegykeFelkulbDbf()
        {
            if (felkulbList.Count > 0)
            {
                var felkulbGenerator = new FelkulbDbfGenerator();
                felkulbGenerator.CreateDbf(company.CompanyDirectoryPath, felkulbList);
            }
        }

        /// <summary>
        /// The header and line files are written only together, when both lists have records.
        /// </summary>
        private void CreateUjegykeFelnfDbfAndFelntDbf()
        {
            if (felnfList.Count > 0 && felntList.Count > 0)
            {
                var felnfGenerator = new FelnfDbfGenerator();
                felnfGenerator.CreateDbf(company.CompanyDirectoryPath, felnfList);

                var felntGenerator = new FelntDbfGenerator();
                felntGenerator.CreateDbf(company.CompanyDirectoryPath, felntList);
            }
        }

        /// <summary>
        /// The Wujegyke variants take the same lists but use the generator classes from the
        /// Wujegyke namespace.
        /// </summary>
        private void CreateWujegykeFelszallDbf()
        {
            if (felszallList.Count > 0)
            {
                var felszallGenerator = new WelmeZo.Wujegyke.FelszallDbfGenerator();
                felszallGenerator.CreateDbf(company.CompanyDirectoryPath, felszallList);
            }
        }

        private void CreateWujegykeFelbeszDbf()
        {
            if (felbeszList.Count > 0)
            {
                var felbeszGenerator = new WelmeZo.Wujegyke.FelbeszDbfGenerator();
                felbeszGenerator.CreateDbf(company.CompanyDirectoryPath, felbeszList);
            }
        }

        private void CreateWujegykeFelkulbDbf()
        {
            if (felkulbList.Count > 0)
            {
                var felkulbGenerator = new WelmeZo.Wujegyke.FelkulbDbfGenerator();
                felkulbGenerator.CreateDbf(company.CompanyDirectoryPath, felkulbList);
            }
        }

        private void CreateWujegykeFelnfDbfAndFelntDbf()
        {
            if (felnfList.Count > 0 && felntList.Count > 0)
            {
                var felnfGenerator = new WelmeZo.Wujegyke.FelnfDbfGenerator();
                felnfGenerator.CreateDbf(company.CompanyDirectoryPath, felnfList);

                var felntGenerator = new WelmeZo.Wujegyke.FelntDbfGenerator();
                felntGenerator.CreateDbf(company.CompanyDirectoryPath, felntList);
            }
        }

        /// <summary>
        /// Raised on the UI thread. The percentage is the step index reported in DoWork, and
        /// UserState is that step's status text.
        /// </summary>
        private void BackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar.Value = e.ProgressPercentage;
            toolStripStatusLabel.Text = e.UserState.ToString();
        }

        /// <summary>
        /// An exception thrown in DoWork arrives here as e.Error and is shown. Otherwise a summary
        /// of the list counts is shown, with instructions for the import menu that match the
        /// program type.
        /// </summary>
        private void BackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                Core.Utilities.ShowErrorMsgBox(e.Error.Message ?? "");
            }
            else
            {
                string msg = "A feladási fájlok elkészültek.\n\n"
                        + "Lépjen be a könyvelő programba és vegye át az adatokat a következő menüpontban: ";

                if (company.UseUjegyke)
                {
                    // The "accounting items" count is felnfList.Count, the number of journal
                    // headers including the separate cash headers, not the number of journal
                    // lines.
                    msg += "8 Egyéb funkciók - C Átvétel külső prg.\n"
                          + "Az átveendő fájlok kódolásánál a 852-es opciót válassza!\n\n"
                          + "Átadott tételek:\n" + string.Format(" - szállítók: {0} db\n", felszallList.Count)
                          + string.Format(" - forintos bejövő számlák: {0} db\n", felbeszList.Count)
                          + string.Format(" - devizás bejövő számlák: {0} db\n", felkulbList.Count)
                          + string.Format(" - könyvelési tételek: {0} db", felnfList.Count);
                }
                else if (company.UseWujegyke)
                {
                    msg += "Egyéb funkciók - Átvétel külső programból\n"
                          + "Ékezetes karakter kódolásánál a 852-es opciót válassza!\n\n"
                          + "Átadott tételek:\n" + string.Format(" - szállítók: {0} db\n", felszallList.Count)
                          + string.Format(" - forintos bejövő számlák: {0} db\n", felbeszList.Count)
                          + string.Format(" - devizás bejövő számlák: {0} db\n", felkulbList.Count)
                          + string.Format(" - könyvelési tételek: {0} db", felnfList.Count);
                }
                else
                {
                    msg += "6 Egyéb funkciók - 7 Átvétel külső prg.\n"
                          + "Az átveendő fájlok kódolásánál a 852-es opciót válassza!\n\n"
                          + "Átadott tételek:\n" + string.Format(" - szállítók: {0} db\n", felszallList.Count)
                          + string.Format(" - bejövő számlák: {0} db", felbeszList.Count);
                }

                Core.Utilities.ShowInformationMsgBox(msg);
            }

            // Runs after both outcomes, so the form closes after a failed run as well.
            progressBar.Visible = false;
            toolStripStatusLabel.Visible = false;
            CloseForm();
        }

        #endregion

        #region Validating event handlers

        /// <summary>
        /// Validates either starting-number box. The handler only sets or clears the error text and
        /// never sets e.Cancel, so focus can still leave an invalid field, and CheckControls
        /// enforces the result.
        /// </summary>
        private void TbxAnalyticsStartingNumber_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (analyticsStartingNumberRegex.IsMatch(textBox.Text))
            {
                errorProvider.SetError(textBox, string.Empty);
            }
            else
            {
                errorProvider.SetError(textBox, "Hibás kezdősorszám!");
            }
        }

        /// <summary>
        /// Shared validator for all three journal-code boxes. Like the starting-number handler, it
        /// only records error text for CheckControls to read.
        /// </summary>
        private void TbxAccountingJournal_Validating(object sender, CancelEventArgs e)
        {
            TextBox textBox = sender as TextBox;

            if (journalValidatingRegex.IsMatch(textBox.Text))
            {
                errorProvider.SetError(textBox, string.Empty);
            }
            else
            {
                errorProvider.SetError(textBox, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
            }
        }

        #endregion


        /// <summary>
        /// Receives keys before the focused control because the designer sets KeyPreview. Escape
        /// acts as Cancel and Ctrl+Enter as Create, using the same click handlers, so the busy and
        /// validation checks still apply.
        /// </summary>
        private void ExportForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                btnCancel.PerformClick();
            }
            else if (e.Control && e.KeyCode == Keys.Enter)
            {
                btnCreateExportFile.PerformClick();
            }
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        /// <summary>
        /// Detaches ExportForm_FormClosing before calling Close. Without this, the handler would
        /// cancel the close and the form would stay open.
        /// </summary>
        private void CloseForm()
        {
            log.Info(GetType().Name + " bezárása");
            FormClosing -= ExportForm_FormClosing;
            Close();
        }

        /// <summary>
        /// Cancels every close request that does not come through CloseForm, such as Alt+F4. The
        /// cancel button and the end of a run close the form only through CloseForm.
        /// </summary>
        private void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = true;
        }
    }
}
