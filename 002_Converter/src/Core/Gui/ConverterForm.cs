/*
 * Builds and runs the main window of the converter: on load it checks the stored database version
 * and migrates it forward, shows the build and owner labels, loads global settings and may start a
 * background check for a newer build. The Import menu items act as mutually exclusive toggles:
 * clicking one replaces whatever import screen sits in cell (0,0) of tableLayoutPanel with a new
 * user control wired to its controller, and clicking the checked item again closes it. Closing a
 * screen always goes through a Yes/No confirmation, and while a screen is open the Settings and
 * Registration menu items stay disabled. The static restart flag links the update check, the close
 * confirmation and the shutdown after a download has been started.
 */
using System.Diagnostics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Converter.Common;
using Converter.Common.View;
using Converter.Bank.View;
using Converter.Core.Models;
using Converter.Invoice.View;
using log4net;
using log4net.Core;
using WelmeZo;

namespace Converter.Core.Gui
{
    /// <summary>
    /// Main form that hosts one import screen at a time in cell (0,0) of tableLayoutPanel, above
    /// the status strip held by tableLayoutPanel5 in row 1.
    /// </summary>
    public class ConverterForm : Form
    {
        /// <summary>
        /// Holds every import menu item that can carry the check mark, so
        /// SetImportToolStripMenuItemsUnChecked can clear them all; a new import item must be added
        /// here or its check mark will survive switching to another screen.
        /// </summary>
        private readonly List<ToolStripMenuItem> importToolStripMenuItems;
        private IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem tsmiSettings;
        private ToolStripMenuItem tsmiExit;
        private TableLayoutPanel tableLayoutPanel;
        private TableLayoutPanel tableLayoutPanel5;
        private ToolStripMenuItem tsmiRegistration;
        private FlowLayoutPanel flowLayoutPanel2;
        private LinkLabel llblVersion;
        private Label lblRegisteredUser;
        private ToolStripMenuItem tsmiManual;
        private BackgroundWorker checkUpdateBackgroundWorker;
        private ToolStripMenuItem tsmiImport;
        private ToolStripMenuItem tsmiBankImport;
        private ToolStripMenuItem tsmiSzamlazzHuCsvImport;
        private ToolStripMenuItem tsmiNavXmlImport;
        private ToolStripMenuItem tsmiNavOnlineSzamlaXmlImportV1_0;
        private ToolStripMenuItem tsmiNavOnlineSzamlaXmlImportV1_1;
        private ToolStripMenuItem tsmiCurrencyNavXmlImport;
        private ToolStripSeparator toolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem tsmiNavOnlineSzamlaXmlImportV2;
        private ToolStripMenuItem tsmiSupplierInvoiceFromNavOnlineInvoicingSystem;
        private ToolStripSeparator toolStripMenuItem3;
        private ToolStripMenuItem tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0;
        /// <summary>
        /// Set to true only after the user accepts an update download. FormClosing then skips its
        /// confirmation, and RunWorkerCompleted exits the UI thread.
        /// </summary>
        public static bool restart = false;

        public ConverterForm()
        {
            // Adds TLS 1.1 and 1.2 to the protocols already enabled, using OR so none are removed,
            // before any web request such as the update check is made.
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
            InitializeComponent();
            // Filled after InitializeComponent because the menu item fields are still null until
            // the designer code has created them.
            importToolStripMenuItems = new List<ToolStripMenuItem>
            {
                tsmiNavXmlImport,
                tsmiSzamlazzHuCsvImport,
                tsmiNavOnlineSzamlaXmlImportV1_0,
                tsmiNavOnlineSzamlaXmlImportV1_1,
                tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0,
                tsmiBankImport,
                tsmiCurrencyNavXmlImport,
                tsmiNavOnlineSzamlaXmlImportV2,
                tsmiSupplierInvoiceFromNavOnlineInvoicingSystem
            };
        }

        /// <summary>
        /// Clears the check mark on every item in importToolStripMenuItems; it does not touch the
        /// displayed control, so callers remove or add the screen themselves.
        /// </summary>
        public void SetImportToolStripMenuItemsUnChecked()
        {
            foreach (var item in importToolStripMenuItems)
            {
                item.Checked = false;
            }
        }

        /// <summary>
        /// Load sequence: migrate the database first, then fill the labels and title, load global
        /// settings, and only then start the update check and the startup dialogs, since the check
        /// reads IsCheckUpdate from the settings just loaded.
        /// </summary>
        private void ConverterForm_Load(object sender, EventArgs e)
        {
            try
            {
                log.Info(GetType().Name + " betöltése");
                // A true result means the database is newer than this build or its migration
                // failed; loading stops here, so the labels, settings and update check are left
                // untouched.
                if (UpdateDatabase(Common.Database.GetDatabaseVersionNumber()))
                {
                    return;
                }
                tableLayoutPanel.DoubleBuffered(true);
                llblVersion.Text = "Verzió: " + Program.versionNumber;
                lblRegisteredUser.Text = "Regisztrált felhasználó: " + Program.programOwner.Name;
                // Hidden here for every edition; SetFormText, called next, makes it visible again
                // only for the FREE edition.
                tsmiRegistration.Visible = false;
                SetFormText();
                // Appended after SetFormText because that method replaces Text entirely.
                Text += " " + Program.YEAR;

                var globalSettingsDataTable = Common.Database.GetSettings();
                Program.globalSettings.UpdateSettings(globalSettingsDataTable);

                if (Program.globalSettings.IsCheckUpdate)
                {
                    // Runs CheckUpdateBackgroundWorker_DoWork off the UI thread so the form shows
                    // without waiting for the network.
                    checkUpdateBackgroundWorker.RunWorkerAsync();
                }
                ShowChangesForm();
                ShowSettingsFormAtFirstStartup();
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Util.ShowErrorMsgBox(
                        "Hiba lépett fel az adatbázis elérése vagy frissítése során, így a program nem tud megfelelően működni. Az Ok gombra történő kattintás után a program bezáródik.",
                        "Hiba!");
                // Any failure while reading the version, migrating or loading settings ends the
                // application once the message box is dismissed.
                Application.Exit();
            }
        }

        /// <summary>
        /// Returns true when loading must stop and false when the database is usable. Each branch
        /// tests the version passed in rather than a running value, so exactly one chain of steps
        /// runs: version 2, for example, runs ToVersion3 and then ToVersion4. Version 4 and any
        /// version not above MANAGED_DATABASE_VERSION_NUMBER without a branch need no steps.
        /// </summary>
        private bool UpdateDatabase(int databaseVersionNumber)
        {
            try
            {
                // A database newer than this build knows about is not touched; the user is told to
                // update the program and loading stops.
                if (databaseVersionNumber > Program.MANAGED_DATABASE_VERSION_NUMBER)
                {
                    Utilities.ShowWarningMsgBox($"A kapcsolódott adatbázis verziója {databaseVersionNumber}, a " +
                     $"program viszont csak a {Program.MANAGED_DATABASE_VERSION_NUMBER} verziójú adatbázissal " +
                     "tud együttműködni!  Frissítse a programot!");
                    return true;
                }

                // The steps run in ascending order because each migration builds on the schema
                // left by the one before.
                if (databaseVersionNumber == 1)
                {
                    Models.Database.UpdateDatabaseToVersion2();
                    Models.Database.UpdateDatabaseToVersion3();
                    Models.Database.UpdateDatabaseToVersion4();
                }

                if (databaseVersionNumber == 2)
                {
                    Models.Database.UpdateDatabaseToVersion3();
                    Models.Database.UpdateDatabaseToVersion4();
                }

                if (databaseVersionNumber == 3)
                {
                    Models.Database.UpdateDatabaseToVersion4();
                }
                return false;
            }
            catch (Exception exception)
            {
                log.Error(exception);
                // A failed step is reported with the exception message and returns true, so Load
                // stops instead of running against a half-migrated database.
                Utilities.ShowErrorMsgBox("Az adatbázis frissítése sikertenel! Hiba további részletei: " + exception.Message);
                return true;
            }
        }

        /// <summary>
        /// Sets the window title from Program.programVersion; any value other than STANDARD and
        /// PLUS counts as the FREE edition and also makes the Registration item visible. The
        /// test-system flag adds a suffix last, so it appears in every edition.
        /// </summary>
        private void SetFormText()
        {
            if (Program.programVersion == ProgramVersion.STANDARD)
            {
                Text = "ElviTo Konverter - STANDARD verzió";
            }
            else if (Program.programVersion == ProgramVersion.PLUS)
            {
                Text = "ElviTo Konverter - PLUS verzió";
            }
            else
            {
                Text = "ElviTo Konverter - FREE verzió";
                tsmiRegistration.Visible = true;
            }

            if (Program.CONNECT_NAV_ONLINE_TEST_SYSTEM)
            {
                Text += " - NAV TESZT MÓD";
            }
        }

        /// <summary>
        /// Shows the changes dialog modally when the isShowChanges user setting is on; the same
        /// dialog also opens from the version link.
        /// </summary>
        private void ShowChangesForm()
        {
            if (Properties.Settings.Default.isShowChanges)
            {
                using (var changesForm = new ChangesForm())
                {
                    changesForm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// On the first launch only, opens the settings dialog modally and then clears and saves
        /// isFirstLaunch, so later starts skip it even if the dialog was cancelled.
        /// </summary>
        private void ShowSettingsFormAtFirstStartup()
        {
            if (Properties.Settings.Default.isFirstLaunch)
            {
                using (var settingsForm = new SettingsForm())
                {
                    settingsForm.ShowDialog();
                }
                Properties.Settings.Default.isFirstLaunch = false;
                Properties.Settings.Default.Save();
            }
        }

        /// <summary>
        /// Asks for confirmation with No as the default button; answering No cancels the close.
        /// When restart is set, the question is skipped so the exit after an update download is not
        /// blocked.
        /// </summary>
        private void ConverterForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!restart)
            {
                var result = MessageBox.Show("Biztosan be akarja zárni a programot?", "Program bezárása?", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (result == DialogResult.No)
                {
                    e.Cancel = true;
                    return;
                }
            }
            log.Info("===== Program bezárása =====");
        }

        /// <summary>
        /// Runs on the worker thread. When CheckUpdate reports a newer build, or testMode is on, it
        /// offers the download; accepting starts the download address through the shell and sets
        /// restart, which RunWorkerCompleted then acts on.
        /// </summary>
        private void CheckUpdateBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                if (Util.CheckUpdate() || Program.testMode)
                {
                    var result = MessageBox.Show("Új programverzió érhető el weboldalunkon! Szeretné letölteni?", "Frissítés!", MessageBoxButtons.YesNo,
                        MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                    if (result == DialogResult.Yes)
                    {
                        Process.Start("https://www.elvito.hu/konverter/" + Program.YEAR + "/konverter" + Program.YEAR + ".exe");
                        restart = true;
                    }
                }
            }
            catch (WebException webException)
            {
                log.Error(webException);
                Util.ShowWarningMsgBox("Nem sikerült ellenőrizni, hogy elérhető-e újabb program frissítés! " +
                    "Kérjük, ellenőrizze, hogy van-e internet hozzáférése!", "Figyelem!");
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Util.ShowWarningMsgBox("Nem sikerült elindítani az alapértelmezett böngészőt! A frissítést a következő weboldalról tudja letölteni: https://www.elvito.hu/win2letoltesek/",
                    "Figyelem!");
            }
        }

        /// <summary>
        /// Read-only access for other forms and user controls that receive this form, such as
        /// RegistrationForm and the import screens constructed with this.
        /// </summary>
        public ToolStripMenuItem TsmiSettings
        {
            get { return tsmiSettings; }
        }

        public ToolStripMenuItem TsmiBankImport
        {
            get
            {
                return tsmiBankImport;
            }
        }

        public ToolStripMenuItem TsmiRegistration
        {
            get
            {
                return tsmiRegistration;
            }
        }

        public TableLayoutPanel TableLayoutPanel
        {
            get
            {
                return tableLayoutPanel;
            }
        }

        public Label LblRegisteredUser
        {
            get
            {
                return lblRegisteredUser;
            }
        }

        /// <summary>
        /// Opens the settings dialog modally; the item is disabled while an import screen is shown,
        /// so settings cannot change during an import.
        /// </summary>
        private void TsmiSettings_Click(object sender, EventArgs e)
        {
            using (var settingsForm = new SettingsForm())
            {
                settingsForm.ShowDialog();
            }
        }

        /// <summary>
        /// Toggle pattern shared by the import handlers: when the item is unchecked, any screen
        /// already in cell (0,0) must be closed through the confirmation first, and a No leaves
        /// everything unchanged; then a new user control is built, given its controller, and shown.
        /// Clicking the checked item closes the current screen.
        /// </summary>
        private void TsmiNavXmlImport_Click(object sender, EventArgs e)
        {
            if (!tsmiNavXmlImport.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;   
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                // The user control and the controller refer to each other: the controller gets the
                // control in its constructor and the control receives the controller through
                // SetController, both before the control is shown.
                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiNavXmlImport.Text, this);
                var invoiceImportController = new Invoice.Controller.HufNavXmlImportController(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiNavXmlImport, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
            
        }

        /// <summary>
        /// Same toggle as TsmiNavXmlImport_Click, guarded by IsSupportedFeature so only editions
        /// other than FREE and STANDARD reach it; the controller uses the CSV file filter.
        /// </summary>
        private void TsmiSzamlazzHuCsvImport_Click(object sender, EventArgs e)
        {
            if (!IsSupportedFeature())
            {
                return;
            }

            if (!tsmiSzamlazzHuCsvImport.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiSzamlazzHuCsvImport.Text, this);
                var invoiceImportController = new Invoice.Controller.HufSzamlazzHuImportController(invoiceImportUserControl, GlobalStrings.CSV_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiSzamlazzHuCsvImport, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
           
        }

        /// <summary>
        /// Same toggle pattern, with the V1_0 controller and the XML file filter.
        /// </summary>
        private void TsmiNavOnlineSzamlaXmlImportV1_0Click(object sender, EventArgs e)
        {
            if (!tsmiNavOnlineSzamlaXmlImportV1_0.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiNavOnlineSzamlaXmlImportV1_0.Text, this);
                var invoiceImportController = new Invoice.Controller.HufNavOnlineInvoiceV1_0ImportController(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiNavOnlineSzamlaXmlImportV1_0, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
            
        }

        /// <summary>
        /// Same toggle pattern, with the V1_1 controller and the XML file filter.
        /// </summary>
        private void TsmiNavOnlineSzamlaXmlImportV1_1Click(object sender, EventArgs e)
        {
            if (!tsmiNavOnlineSzamlaXmlImportV1_1.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiNavOnlineSzamlaXmlImportV1_1.Text, this);
                var invoiceImportController = new Invoice.Controller.HufNavOnlineInvoiceV1_1ImportController(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiNavOnlineSzamlaXmlImportV1_1, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        /// <summary>
        /// Same toggle pattern, with the V2 controller and the XML file filter.
        /// </summary>
        private void TsmiNavOnlineSzamlaXmlImportV2_Click(object sender, EventArgs e)
        {
            if (!tsmiNavOnlineSzamlaXmlImportV2.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiNavOnlineSzamlaXmlImportV2.Text, this);
                var invoiceImportController = new Invoice.Controller.HufNavOnlineInvoiceV2ImportController(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiNavOnlineSzamlaXmlImportV2, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        /// <summary>
        /// Same toggle pattern, with NavOnlineSzamlaV3_0Controller and the XML file filter.
        /// </summary>
        private void TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click(object sender, EventArgs e)
        {
            if (!tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Text, this);
                var invoiceImportController = new Invoice.Controller.NavOnlineSzamlaV3_0Controller(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        /// <summary>
        /// Bank import is refused when the configured accounting software type is UJEGYSZ; the bank
        /// user control is shown without a SetController call.
        /// </summary>
        private void TsmiBankImport_Click(object sender, EventArgs e)
        {

            if (!IsSupportedAccountingSowftware())
            {
                return;
            }

            if (!tsmiBankImport.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var bankImportUserControl = new BankImportUserControl(tsmiBankImport.Text, this);
                ShowUserControl(tsmiBankImport, bankImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        private void TsmiCurrencyNavXmlImport_Click(object sender, EventArgs e)
        {
            // Needs both an edition that passes IsSupportedFeature and a supported accounting
            // software type; the || short-circuits, so when the edition check fails only its
            // message is shown.
            if (!IsSupportedFeature() || !IsSupportedAccountingSowftware())
            {
                return;
            }

            if (!tsmiCurrencyNavXmlImport.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                var invoiceImportUserControl = new InvoiceImportUserControl(tsmiCurrencyNavXmlImport.Text, this);
                var invoiceImportController = new Invoice.Controller.CurrencyNavXmlImportController(invoiceImportUserControl, GlobalStrings.XML_FILE_FILTER);
                invoiceImportUserControl.SetController(invoiceImportController);
                ShowUserControl(tsmiCurrencyNavXmlImport, invoiceImportUserControl);
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        /// <summary>
        /// Opens the registration dialog modally and passes this form so it can reach the exposed
        /// controls such as TsmiRegistration and LblRegisteredUser.
        /// </summary>
        private void TsmiRegistration_Click(object sender, EventArgs e)
        {
            using (var registrationForm = new RegistrationForm(this))
            {
                registrationForm.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the manual PDF, whose address is built from Program.YEAR, through the shell; if no
        /// handler starts, the error message repeats the address so the user can open it by hand.
        /// </summary>
        private void TsmiManual_Click(object sender, EventArgs e)
        {
            var manualPdf = "https://www.elvito.hu/konverter/" + Program.YEAR +
                "/konverter_" + Program.YEAR + "_kezelesi_leiras.pdf";
            try
            {
                Process.Start(manualPdf);
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Util.ShowErrorMsgBox("Nem sikerült elindítani az alapértelmezett böngészőt! " +
                    "A kezelési leírást a következő weboldalon tudja megtekinteni: " + manualPdf, "Hiba!");
            }
        }

        private void TsmiExit_Click(object sender, EventArgs e)
        {
            // Triggers FormClosing, so the close confirmation still applies.
            Application.Exit();
        }

        /// <summary>
        /// Returns true only when the user confirms. Index 1 is removed because tableLayoutPanel5
        /// was added to the panel first, in InitializeComponent, so it sits at index 0, and the
        /// import screen is always added after it; the method assumes a screen is present.
        /// </summary>
        private bool RemoveUserControl()
        {
            const string question = "Biztosan bezárja a képernyőt? A megkezdett munkája elveszik!";
            const string caption = "Kilépés?";
            var answer = Util.ShowQuestionMsgBox(question, caption);             
            if (answer == DialogResult.Yes)
            {
                tableLayoutPanel.Controls.RemoveAt(1);
                // Re-enables the items that ShowUserControl disabled while the screen was open.
                tsmiSettings.Enabled = true;
                tsmiRegistration.Enabled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts the given control into cell (0,0), the cell the handlers test with
        /// GetControlFromPosition, and makes its menu item the only checked one. Settings and
        /// Registration are disabled until RemoveUserControl runs.
        /// </summary>
        private void ShowUserControl(ToolStripMenuItem clickedItem, UserControl userControl)
        {
            SetImportToolStripMenuItemsUnChecked();
            clickedItem.Checked = true;
            tableLayoutPanel.Controls.Add(userControl, 0, 0);
            userControl.Focus();
            tsmiSettings.Enabled = false;
            tsmiRegistration.Enabled = false;
        }

        /// <summary>
        /// Only editions other than FREE and STANDARD pass; each refused edition gets its own
        /// message about how to obtain PLUS.
        /// </summary>
        private bool IsSupportedFeature()
        {
            if (Program.programVersion == ProgramVersion.FREE)
            {
                Util.ShowInformationMsgBox("A program FREE verziójában ez a funkció nem elérhető! Vásárolja meg a program PLUS verzióját " +
                    "vagy ha már előfizetett, akkor regisztrálja programját a Regisztráció menüpontban!", "");
                return false;
            }
            if (Program.programVersion == ProgramVersion.STANDARD)
            {
                Util.ShowInformationMsgBox("A program STANDARD verziójában ez a funkció nem elérhető! " +
                    "Vásárolja meg a program PLUS verzióját vagy ha már előfizetett, akkor a Beállítások menüpontban " +
                    "törölje a licenszet, majd igényeljen új aktiváló kódot a regisztráció menüpontban!",
                    "Figyelem!");
                return false;
            }
            return true;

        }

        /// <summary>
        /// Refuses only the UJEGYSZ accounting software type, which cannot receive bookkeeping
        /// entries; every other type passes.
        /// </summary>
        private bool IsSupportedAccountingSowftware()
        {
            if (Program.globalSettings.AccountingSoftwareType == AccountingSoftwareType.UJEGYSZ)
            {
                Util.ShowInformationMsgBox("Egyszeres könyvelés programba (UJEGYSZ) könyvelési tételek feladása nem lehetséges. " +
                    "Ha Kettős könyvelés programba szeretné feladni a bank könyvelését, akkor a Beállítások menüpontban " +
                    "a Könyvelő program típusa opciót állítsa át UJEGYKE-re (DOS-os Kettős könyvelés) vagy WUJEGYKE-re " +
                    "(Widnowsos Kettős könyvelés).", "");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Clicking the version link reopens the changes dialog regardless of the isShowChanges
        /// setting.
        /// </summary>
        private void LlblVersion_MouseClick(object sender, MouseEventArgs e)
        {
            using (var changesForm = new ChangesForm())
            {
                changesForm.ShowDialog();
            }
        }

        /// <summary>
        /// Applies the same edition checks as IsSupportedFeature inline. Instead of showing a
        /// screen directly, it opens the company selection dialog, and the screen appears only
        /// through the dialog's event.
        /// </summary>
        private void SupplierInvoiceFromNavOnlineInvoicingSystemToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.programVersion == ProgramVersion.FREE)
            {
                Utilities.ShowInformationMsgBox("A program FREE verziójában ez a funkció nem elérhető! Vásárolja meg a program PLUS verzióját " +
                    "vagy ha már előfizetett, akkor regisztrálja programját a Regisztráció menüpontban!");
                return;
            }
            if (Program.programVersion == ProgramVersion.STANDARD)
            {
                Utilities.ShowInformationMsgBox("A program STANDARD verziójában ez a funkció nem elérhető! " +
                    "Vásárolja meg a program PLUS verzióját vagy ha már előfizetett, akkor a Beállítások menüpontban " +
                    "törölje a licenszet, majd igényeljen új aktiváló kódot a regisztráció menüpontban!");
                return;
            }
        
            if (!tsmiSupplierInvoiceFromNavOnlineInvoicingSystem.Checked)
            {
                if (tableLayoutPanel.GetControlFromPosition(0, 0) != null)
                {
                    if (!RemoveUserControl())
                    {
                        return;
                    }
                    SetImportToolStripMenuItemsUnChecked();
                }

                // The menu item is not checked here; it becomes checked only when a company is
                // chosen and ShowUserControl runs.
                ShowCompanySelectionForm();
            }
            else
            {
                RemoveUserControl();
                SetImportToolStripMenuItemsUnChecked();
            }
        }

        /// <summary>
        /// The handler is attached before ShowDialog so the dialog can raise the event while it is
        /// open; the using disposes the dialog afterwards.
        /// </summary>
        private void ShowCompanySelectionForm()
        {
            using (var companySelectionForm = new CompanySelectionForm())
            {
                companySelectionForm.EnterWithSelectedCompanyEvent += 
                    EnterWithSelectedCompanyAfterCompanySelectionFormClosed;
                companySelectionForm.ShowDialog();
            }
        }

        /// <summary>
        /// A null company means nothing was chosen: no screen is shown and the menu item stays
        /// unchecked.
        /// </summary>
        private void EnterWithSelectedCompanyAfterCompanySelectionFormClosed(Company company)
        {
            if (company != null)
            {
                var supplierInvoicesProcessinUserControl = new NavOnlineInvoicingSystem.Gui.SupplierInvoicesProcessingUserControl(
                        this, tsmiSupplierInvoiceFromNavOnlineInvoicingSystem.Text, company);
                ShowUserControl(tsmiSupplierInvoiceFromNavOnlineInvoicingSystem, supplierInvoicesProcessinUserControl);
            }  
        }
        /// <summary>
        /// Runs back on the UI thread after the update check. When the user accepted the download,
        /// the UI thread exits, and FormClosing skips its question because restart is true.
        /// </summary>
        private void CheckUpdateBackgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (restart)
            {
                Application.ExitThread();
            }
        }

        /// <summary>
        /// Disposes the designer component container when disposing is true, then lets the base
        /// form release its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the menu, layout panels, labels and the update worker, applies localized
        /// resources and attaches every event handler. Row 1 of tableLayoutPanel is taken by
        /// tableLayoutPanel5, leaving cell (0,0) free for import screens.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(ConverterForm));
            this.menuStrip1 = new MenuStrip();
            this.tsmiSettings = new ToolStripMenuItem();
            this.tsmiImport = new ToolStripMenuItem();
            this.tsmiNavXmlImport = new ToolStripMenuItem();
            this.tsmiSzamlazzHuCsvImport = new ToolStripMenuItem();
            this.tsmiNavOnlineSzamlaXmlImportV1_0 = new ToolStripMenuItem();
            this.tsmiNavOnlineSzamlaXmlImportV1_1 = new ToolStripMenuItem();
            this.tsmiNavOnlineSzamlaXmlImportV2 = new ToolStripMenuItem();
            this.toolStripMenuItem1 = new ToolStripSeparator();
            this.tsmiCurrencyNavXmlImport = new ToolStripMenuItem();
            this.toolStripMenuItem2 = new ToolStripSeparator();
            this.tsmiBankImport = new ToolStripMenuItem();
            this.toolStripMenuItem3 = new ToolStripSeparator();
            this.tsmiSupplierInvoiceFromNavOnlineInvoicingSystem = new ToolStripMenuItem();
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0 = new ToolStripMenuItem();
            this.tsmiRegistration = new ToolStripMenuItem();
            this.tsmiManual = new ToolStripMenuItem();
            this.tsmiExit = new ToolStripMenuItem();
            this.tableLayoutPanel = new TableLayoutPanel();
            this.tableLayoutPanel5 = new TableLayoutPanel();
            this.flowLayoutPanel2 = new FlowLayoutPanel();
            this.llblVersion = new LinkLabel();
            this.lblRegisteredUser = new Label();
            this.checkUpdateBackgroundWorker = new BackgroundWorker();
            this.menuStrip1.SuspendLayout();
            this.tableLayoutPanel.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.ImageScalingSize = new Size(20, 20);
            this.menuStrip1.Items.AddRange(new ToolStripItem[] {
                this.tsmiSettings,
                this.tsmiImport,
                this.tsmiRegistration,
                this.tsmiManual,
                this.tsmiExit});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // tsmiSettings
            // 
            this.tsmiSettings.Name = "tsmiSettings";
            resources.ApplyResources(this.tsmiSettings, "tsmiSettings");
            this.tsmiSettings.Click += new EventHandler(this.TsmiSettings_Click);
            // 
            // tsmiImport
            // 
            this.tsmiImport.DropDownItems.AddRange(new ToolStripItem[] {
                this.tsmiNavXmlImport,
                this.tsmiSzamlazzHuCsvImport,
                this.tsmiNavOnlineSzamlaXmlImportV1_0,
                this.tsmiNavOnlineSzamlaXmlImportV1_1,
                this.tsmiNavOnlineSzamlaXmlImportV2,
                this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0,
                this.toolStripMenuItem1,
                this.tsmiCurrencyNavXmlImport,
                this.toolStripMenuItem2,
                this.tsmiBankImport,
                this.toolStripMenuItem3,
                this.tsmiSupplierInvoiceFromNavOnlineInvoicingSystem});
            this.tsmiImport.Name = "tsmiImport";
            resources.ApplyResources(this.tsmiImport, "tsmiImport");
            // 
            // tsmiNavXmlImport
            // 
            this.tsmiNavXmlImport.Name = "tsmiNavXmlImport";
            resources.ApplyResources(this.tsmiNavXmlImport, "tsmiNavXmlImport");
            this.tsmiNavXmlImport.Click += new EventHandler(this.TsmiNavXmlImport_Click);
            // 
            // tsmiSzamlazzHuCsvImport
            // 
            this.tsmiSzamlazzHuCsvImport.Name = "tsmiSzamlazzHuCsvImport";
            resources.ApplyResources(this.tsmiSzamlazzHuCsvImport, "tsmiSzamlazzHuCsvImport");
            this.tsmiSzamlazzHuCsvImport.Click += new EventHandler(this.TsmiSzamlazzHuCsvImport_Click);
            // 
            // tsmiNavOnlineSzamlaXmlImportV1_0
            // 
            this.tsmiNavOnlineSzamlaXmlImportV1_0.Name = "tsmiNavOnlineSzamlaXmlImportV1_0";
            resources.ApplyResources(this.tsmiNavOnlineSzamlaXmlImportV1_0, "tsmiNavOnlineSzamlaXmlImportV1_0");
            this.tsmiNavOnlineSzamlaXmlImportV1_0.Click += new EventHandler(this.TsmiNavOnlineSzamlaXmlImportV1_0Click);
            // 
            // tsmiNavOnlineSzamlaXmlImportV1_1
            // 
            this.tsmiNavOnlineSzamlaXmlImportV1_1.Name = "tsmiNavOnlineSzamlaXmlImportV1_1";
            resources.ApplyResources(this.tsmiNavOnlineSzamlaXmlImportV1_1, "tsmiNavOnlineSzamlaXmlImportV1_1");
            this.tsmiNavOnlineSzamlaXmlImportV1_1.Click += new EventHandler(this.TsmiNavOnlineSzamlaXmlImportV1_1Click);
            // 
            // tsmiNavOnlineSzamlaXmlImportV2
            // 
            this.tsmiNavOnlineSzamlaXmlImportV2.Name = "tsmiNavOnlineSzamlaXmlImportV2";
            resources.ApplyResources(this.tsmiNavOnlineSzamlaXmlImportV2, "tsmiNavOnlineSzamlaXmlImportV2");
            this.tsmiNavOnlineSzamlaXmlImportV2.Click += new EventHandler(this.TsmiNavOnlineSzamlaXmlImportV2_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
            // 
            // tsmiCurrencyNavXmlImport
            // 
            this.tsmiCurrencyNavXmlImport.Name = "tsmiCurrencyNavXmlImport";
            resources.ApplyResources(this.tsmiCurrencyNavXmlImport, "tsmiCurrencyNavXmlImport");
            this.tsmiCurrencyNavXmlImport.Click += new EventHandler(this.TsmiCurrencyNavXmlImport_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            // 
            // tsmiBankImport
            // 
            this.tsmiBankImport.Name = "tsmiBankImport";
            resources.ApplyResources(this.tsmiBankImport, "tsmiBankImport");
            this.tsmiBankImport.Click += new EventHandler(this.TsmiBankImport_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            // 
            // tsmiSupplierInvoiceFromNavOnlineInvoicingSystem
            // 
            this.tsmiSupplierInvoiceFromNavOnlineInvoicingSystem.Name = "tsmiSupplierInvoiceFromNavOnlineInvoicingSystem";
            resources.ApplyResources(this.tsmiSupplierInvoiceFromNavOnlineInvoicingSystem, "tsmiSupplierInvoiceFromNavOnlineInvoicingSystem");
            this.tsmiSupplierInvoiceFromNavOnlineInvoicingSystem.Click += new EventHandler(this.SupplierInvoiceFromNavOnlineInvoicingSystemToolStripMenuItem_Click);
            // 
            // tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0
            // 
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Name = "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0";
            resources.ApplyResources(this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0, "tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0");
            this.tsmiKimenoSzamlakNavOnlineSzamlaXmlFajlbol3_0.Click += new EventHandler(this.TsmiKimenoSzamlakNavOnlineXmlFajlbol3_0_Click);
            // 
            // tsmiRegistration
            // 
            this.tsmiRegistration.Name = "tsmiRegistration";
            resources.ApplyResources(this.tsmiRegistration, "tsmiRegistration");
            this.tsmiRegistration.Click += new EventHandler(this.TsmiRegistration_Click);
            // 
            // tsmiManual
            // 
            this.tsmiManual.Name = "tsmiManual";
            resources.ApplyResources(this.tsmiManual, "tsmiManual");
            this.tsmiManual.Click += new EventHandler(this.TsmiManual_Click);
            // 
            // tsmiExit
            // 
            this.tsmiExit.Name = "tsmiExit";
            resources.ApplyResources(this.tsmiExit, "tsmiExit");
            this.tsmiExit.Click += new EventHandler(this.TsmiExit_Click);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.BackgroundImage = Properties.Resources.ProgramHáttér_v02;
            resources.ApplyResources(this.tableLayoutPanel, "tableLayoutPanel");
            this.tableLayoutPanel.Controls.Add(this.tableLayoutPanel5, 0, 1);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.BackColor = SystemColors.MenuHighlight;
            resources.ApplyResources(this.tableLayoutPanel5, "tableLayoutPanel5");
            this.tableLayoutPanel5.Controls.Add(this.flowLayoutPanel2, 1, 0);
            this.tableLayoutPanel5.Controls.Add(this.lblRegisteredUser, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Controls.Add(this.llblVersion);
            resources.ApplyResources(this.flowLayoutPanel2, "flowLayoutPanel2");
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            // 
            // llblVersion
            // 
            resources.ApplyResources(this.llblVersion, "llblVersion");
            this.llblVersion.ForeColor = SystemColors.ControlText;
            this.llblVersion.Name = "llblVersion";
            this.llblVersion.TabStop = true;
            this.llblVersion.MouseClick += new MouseEventHandler(this.LlblVersion_MouseClick);
            // 
            // lblRegisteredUser
            // 
            resources.ApplyResources(this.lblRegisteredUser, "lblRegisteredUser");
            this.lblRegisteredUser.ForeColor = SystemColors.Control;
            this.lblRegisteredUser.Name = "lblRegisteredUser";
            // 
            // checkUpdateBackgroundWorker
            // 
            this.checkUpdateBackgroundWorker.DoWork += new DoWorkEventHandler(this.CheckUpdateBackgroundWorker_DoWork);
            this.checkUpdateBackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.CheckUpdateBackgroundWorker_RunWorkerCompleted);
            // 
            // ConverterForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "ConverterForm";
            this.WindowState = FormWindowState.Maximized;
            this.FormClosing += new FormClosingEventHandler(this.ConverterForm_FormClosing);
            this.Load += new EventHandler(this.ConverterForm_Load);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Logger named after this form's type, used for the load and close entries and for every
        /// caught exception.
        /// </summary>
        private static readonly
        ILog log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
