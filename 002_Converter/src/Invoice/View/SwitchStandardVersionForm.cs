/*
 * A fixed-size dialog with a message label and two buttons. Close ends it with OK, and
 * Registration opens RegistrationForm modally over it, returning here when that form closes.
 */
using Converter.Common.View;
using Converter.Core.Gui;
using System;
using System.Windows.Forms;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Shown to FREE users after a successful import: what the free edition leaves out, and the way
    /// to the registration.
    /// </summary>
    public class SwitchStandardVersionForm : Form
    {
        /// <summary>
        /// Kept only to pass on to RegistrationForm.
        /// </summary>
        private readonly ConverterForm mainForm;

        public SwitchStandardVersionForm(ConverterForm mainForm)
        {
            this.mainForm = mainForm;
            Text = "FREE verzió";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new System.Drawing.Size(440, 140);

            Button btnRegistration = new Button { Text = "Regisztráció", AutoSize = true };
            btnRegistration.Click += BtnRegistration_Click;
            Button btnClose = new Button { Text = "Bezárás", AutoSize = true, DialogResult = DialogResult.OK };
            AcceptButton = btnClose;
            // Right-to-left flow puts the first button added, Close, at the right edge.
            FlowLayoutPanel buttons = new FlowLayoutPanel { AutoSize = true, Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(btnClose);
            buttons.Controls.Add(btnRegistration);

            // Added before the button row. Docking places the later-added bottom row first, so the
            // filled label gets only the space above it.
            Controls.Add(new Label
            {
                Dock = DockStyle.Fill,
                Padding = new Padding(10),
                Text = "A program FREE verziója legfeljebb 50 számlát olvas be a fájlból, és csak a vevőket és a kimenő számlákat adja fel, " +
                    "könyvelési tételeket nem.\n\nVásárolja meg a program STANDARD vagy PLUS verzióját, vagy ha már előfizetett, akkor regisztrálja programját!"
            });
            Controls.Add(buttons);
        }

        private void BtnRegistration_Click(object sender, EventArgs e)
        {
            // The using disposes the registration form after its modal run; this dialog stays open
            // whatever that form returns.
            using (RegistrationForm registrationForm = new RegistrationForm(mainForm))
            {
                registrationForm.ShowDialog();
            }
        }
    }
}
