/*
 * Serves as the base for export dialogs. Each Validating handler sets a message in the shared
 * errorProvider when a text box's text fails its regex, and clears it when the text matches.
 * ValidateTextBoxes raises validation on the enabled children, then reads those messages back for
 * the boxes in textBoxList. A box is therefore checked only if it is both listed there and wired
 * to a handler. The static DeleteExportFiles and CreateBackup each ask the user first and return
 * false when the export should stop.
 */
using Converter.Common;
using Converter.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Base of the export forms: checking of the entered journals, ledger accounts and numbers, and
    /// the steps before writing into the company folder.
    /// </summary>
    public class ExportForm : Form
    {
        /// <summary>
        /// Called in a static initializer, GetCurrentMethod returns ExportForm's type initializer,
        /// so derived forms also log under ExportForm.
        /// </summary>
        protected static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Accepts a positive integer with no leading zero: "12" passes, while "0" and "012" fail.
        /// </summary>
        private static readonly Regex analyticsNumberRegex = new Regex("^[1-9][0-9]*$");
        /// <summary>
        /// Accepts exactly one uppercase letter or digit: "a", "AB" and empty text fail.
        /// </summary>
        private static readonly Regex journalRegex = new Regex("^[A-Z0-9]$");
        /// <summary>
        /// Accepts one or more digits; empty text fails.
        /// </summary>
        private static readonly Regex ledgerAccountRegex = new Regex("^[0-9]+$");
        /// <summary>
        /// Accepts empty text or exactly two digits: "5" fails, while "" and "05" pass.
        /// </summary>
        private static readonly Regex vatCollectorRegex = new Regex("^([0-9]{2})?$");

        /// <summary>
        /// The boxes ValidateTextBoxes checks.
        /// </summary>
        protected List<TextBox> textBoxList = new List<TextBox>();
        protected ErrorProvider errorProvider = new ErrorProvider();

        protected virtual void SetControlsEvents()
        {
        }

        protected void BtnCancel_Click(object sender, EventArgs e)
        {
            CloseForm();
        }

        protected void ExportForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            log.Info(GetType().Name + " bezárása");
        }

        /// <summary>
        /// Lets only digits (and editing keys) into the box.
        /// </summary>
        protected void TextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting Handled to true discards the key. Control characters such as Backspace still
            // pass, but pasted text skips this check, so the Validating regex checks still apply.
            e.Handled = !char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar);
        }

        protected void TbxAnalyticsNumber_Validating(object sender, CancelEventArgs e)
        {
            SetError(sender, analyticsNumberRegex, "Hibás kezdő számla sorszám! Pozitív egész számot adjon meg!");
        }

        protected void TbxJournal_Validating(object sender, CancelEventArgs e)
        {
            SetError(sender, journalRegex, "Hibás napló! Csak szám vagy az ABC nagy betűi adhatók meg!");
        }

        protected void TbxLedgerAccount_Validating(object sender, CancelEventArgs e)
        {
            SetError(sender, ledgerAccountRegex, "Adjon meg egy főkönyvi számot!");
        }

        /// <summary>
        /// A VAT collector is two digits, or empty when not used.
        /// </summary>
        protected void TbxVatCollector_Validating(object sender, CancelEventArgs e)
        {
            SetError(sender, vatCollectorRegex, "Az áfa gyűjtő két számjegyből áll!");
        }

        private void SetError(object sender, Regex regex, string message)
        {
            TextBox textBox = (TextBox)sender;
            // An empty string clears the error; ValidateTextBoxes treats any non-empty error as a
            // failure.
            errorProvider.SetError(textBox, regex.IsMatch(textBox.Text) ? string.Empty : message);
        }

        /// <summary>
        /// Checks every enabled box; true when any of them is wrong.
        /// </summary>
        protected bool ValidateTextBoxes()
        {
            // The bool result is ignored because failures are read from errorProvider. A disabled
            // box may keep an old error, which is why the Enabled filter follows.
            ValidateChildren(ValidationConstraints.Enabled);
            if (textBoxList.Any(textBox => textBox.Enabled && !string.IsNullOrEmpty(errorProvider.GetError(textBox))))
            {
                Util.ShowErrorMsgBox("Javítsa a hibásan kitöltött mezőket! A hiba oka a mező melletti jelre mutatva látható.", "Hiba!");
                return true;
            }
            return false;
        }

        /// <summary>
        /// Export files left in the folder are deleted if the user agrees; false when they stay.
        /// </summary>
        internal static bool DeleteExportFiles(string companyFolder)
        {
            // The question is asked only when export files exist, and any answer other than Yes
            // returns false. With no files present, the code goes straight on to the delete call.
            if (Utilities.ContainsDirectoryExportFiles(companyFolder) && Util.ShowQuestionMsgBox("A cég könytára (" + companyFolder
                    + ") tartalmaz egy vagy több feladási fájlt! Törli a feladási fájlokat?", "Figyelem!") != DialogResult.Yes)
            {
                return false;
            }

            // A delete that fails also returns false, after an error message.
            if (!Utilities.DeleteExportFiles(companyFolder))
            {
                Util.ShowErrorMsgBox("Nem sikerült minden korábban létrehozott feladási fájlt törölni a cég (" + companyFolder + ") könyvtárából!", "Hiba!");
                return false;
            }
            return true;
        }

        /// <summary>
        /// If the user asks for it, zips the company folder into a folder the user picks; false when
        /// the backup failed.
        /// </summary>
        internal static bool CreateBackup(string companyNumber, string companyFolder)
        {
            // Declining the backup still returns true, so the export goes on; only an exception
            // makes this method return false.
            if (Util.ShowQuestionMsgBox("Készítsen mentést a program a könyvelési állományról?\nMentés előtt lépjen ki mindenki a könyvelő programban a cégből!", "Figyelem!") != DialogResult.Yes)
            {
                return true;
            }

            try
            {
                using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
                {
                    // Cancelling the folder dialog makes no backup, yet the method still returns
                    // true.
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        // The name follows the pattern companyNumber_yyyyMMdd_HHmmss.zip, so runs
                        // made at different seconds never overwrite each other.
                        string backupFileName = Path.Combine(folderBrowserDialog.SelectedPath, companyNumber + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + ".zip");
                        Utilities.Backup(companyFolder, backupFileName);
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Any exception, from either the dialog or the zip, is logged and its message
                // shown to the user.
                log.Error(ex);
                Util.ShowErrorMsgBox("Hiba a mentési folyamat alatt! A mentés sikertelen! Kérjük ellenőrizze, hogy mindenki kilépett-e a cégből a könyvelő programban, " +
                    "illetve, hogy van-e elegendő szabad hely és rendelkezik-e írási jogosultsággal a cél meghajtón!\nA hiba további részletei: " + ex.Message, "Hiba!");
                return false;
            }
        }

        protected void CloseForm()
        {
            Close();
        }
    }
}
