using System.Net;
using System.Reflection;
using System.Windows.Forms;
using Converter.Core.Gui;

namespace Converter.Common.View
{
    /// <summary>
    /// Registers the program with the user's data and activation code at the licence server.
    /// </summary>
    public class RegistrationForm : Form
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        private readonly ConverterForm mainForm;
        private readonly TableLayoutPanel tableLayoutPanel = new TableLayoutPanel { ColumnCount = 2, Dock = DockStyle.Fill, Padding = new Padding(10) };
        private readonly TextBox tbxName;
        private readonly TextBox tbxTaxNumber;
        private readonly TextBox tbxEmail;
        private readonly TextBox tbxActivationCode;

        public RegistrationForm(ConverterForm mainForm)
        {
            this.mainForm = mainForm;
            Text = "Regisztráció";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(420, 190);
            tbxName = AddTextBox("Név:");
            tbxTaxNumber = AddTextBox("Adószám:");
            tbxEmail = AddTextBox("E-mail cím:");
            tbxActivationCode = AddTextBox("Aktiváló kód:");
            var btnRegistration = new Button { Text = "Regisztráció", AutoSize = true, Anchor = AnchorStyles.Right };
            btnRegistration.Click += BtnRegistration_Click;
            tableLayoutPanel.Controls.Add(btnRegistration, 1, 4);
            Controls.Add(tableLayoutPanel);
            AcceptButton = btnRegistration;
        }

        private TextBox AddTextBox(string label)
        {
            var row = tableLayoutPanel.Controls.Count / 2;
            var textBox = new TextBox { Width = 280 };
            tableLayoutPanel.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            tableLayoutPanel.Controls.Add(textBox, 1, row);
            return textBox;
        }

        private void BtnRegistration_Click(object sender, System.EventArgs e)
        {
            var licence = new Licence
            {
                Name = tbxName.Text,
                TaxNumber = tbxTaxNumber.Text,
                Email = tbxEmail.Text,
                ActivationCode = tbxActivationCode.Text
            };
            try
            {
                Cursor = Cursors.WaitCursor;
                licence.Activate();
            }
            catch (WebException exception)
            {
                log.Error(exception);
                Util.ShowErrorMsgBox("A regisztráció sikertelen! " + Licence.GetErrorText(exception), "Hiba!");
                return;
            }
            finally
            {
                Cursor = Cursors.Default;
            }
            licence.Save();
            mainForm.LblRegisteredUser.Text = "Regisztrált felhasználó: " + Program.programOwner.Name;
            mainForm.TsmiRegistration.Visible = false;
            mainForm.Text = mainForm.Text.Replace("FREE", Program.programVersion.ToString());
            Util.ShowInformationMsgBox("Sikeres regisztráció! A program " + Program.programVersion + " verziója használható.", "Regisztráció");
            Close();
        }
    }
}
