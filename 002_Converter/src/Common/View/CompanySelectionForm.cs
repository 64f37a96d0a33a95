using System;
using System.Reflection;
using System.Windows.Forms;
using Converter.Core.Models;

namespace Converter.Common.View
{
    public class CompanySelectionForm : Form
    {
        public delegate void EnterWithSelectedCompanyEventHandler(Company company);

        public event EnterWithSelectedCompanyEventHandler EnterWithSelectedCompanyEvent;

        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly DataGridView dgvCompanies = new DataGridView();

        public CompanySelectionForm()
        {
            Text = "Cégválasztás";
            Size = new System.Drawing.Size(760, 420);
            StartPosition = FormStartPosition.CenterParent;

            dgvCompanies.Dock = DockStyle.Fill;
            dgvCompanies.ReadOnly = true;
            dgvCompanies.AllowUserToAddRows = false;
            dgvCompanies.AllowUserToDeleteRows = false;
            dgvCompanies.MultiSelect = false;
            dgvCompanies.RowHeadersVisible = false;
            dgvCompanies.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgvCompanies.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvCompanies.AutoGenerateColumns = false;
            AddColumn(nameof(Company.Id), "Azonosító");
            AddColumn(nameof(Company.Name), "Név").FillWeight = 300;
            AddColumn(nameof(Company.TaxNumber), "Adószám");
            AddColumn(nameof(Company.AccountingSoftware), "Könyvelő program");
            AddColumn(nameof(Company.IdInAccountingSoftware), "Cégkód");
            dgvCompanies.CellDoubleClick += (sender, e) => { if (e.RowIndex >= 0) EnterWithSelectedCompany(); };

            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true, FlowDirection = FlowDirection.RightToLeft };
            buttons.Controls.Add(CreateButton("Mégse", (sender, e) => Close()));
            buttons.Controls.Add(CreateButton("Belépés", (sender, e) => EnterWithSelectedCompany()));
            buttons.Controls.Add(CreateButton("Törlés", (sender, e) => DeleteSelectedCompany()));
            buttons.Controls.Add(CreateButton("Módosítás", (sender, e) => EditSelectedCompany()));
            buttons.Controls.Add(CreateButton("Új cég", (sender, e) => ShowCompanyForm(null)));

            Controls.Add(dgvCompanies);
            Controls.Add(buttons);
            Load += (sender, e) => LoadCompanies();
        }

        /// <summary>
        /// Warns and gives null when no row is selected.
        /// </summary>
        private Company GetSelectedCompany()
        {
            if (dgvCompanies.CurrentRow?.DataBoundItem is Company company)
            {
                return company;
            }
            Util.ShowWarningMsgBox("Válasszon ki egy céget!", "Figyelem!");
            return null;
        }

        private DataGridViewColumn AddColumn(string property, string header)
        {
            var column = new DataGridViewTextBoxColumn { DataPropertyName = property, HeaderText = header };
            dgvCompanies.Columns.Add(column);
            return column;
        }

        private static Button CreateButton(string text, EventHandler click)
        {
            var button = new Button { Text = text, AutoSize = true };
            button.Click += click;
            return button;
        }

        private void LoadCompanies()
        {
            try
            {
                dgvCompanies.DataSource = Core.Models.Database.GetCompanies();
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Util.ShowErrorMsgBox("A cégek betöltése sikertelen! Hiba további részletei: " + exception.Message, "Hiba!");
            }
        }

        /// <summary>
        /// Hands the selected company to the subscriber, then closes the dialog.
        /// </summary>
        private void EnterWithSelectedCompany()
        {
            var company = GetSelectedCompany();
            if (company == null)
            {
                return;
            }
            log.Info("Belépés a(z) " + company.Id + " azonosítójú céggel");
            EnterWithSelectedCompanyEvent?.Invoke(company);
            Close();
        }

        private void EditSelectedCompany()
        {
            var company = GetSelectedCompany();
            if (company != null)
            {
                ShowCompanyForm(company);
            }
        }

        /// <summary>
        /// A null company opens the dialog for a new one.
        /// </summary>
        private void ShowCompanyForm(Company company)
        {
            using (var companyForm = new CompanyForm(company))
            {
                if (companyForm.ShowDialog(this) == DialogResult.OK)
                {
                    LoadCompanies();
                }
            }
        }

        private void DeleteSelectedCompany()
        {
            var company = GetSelectedCompany();
            if (company == null || Util.ShowQuestionMsgBox($"Biztosan törli a(z) {company.Id} - {company.Name} céget?", "Törlés?") != DialogResult.Yes)
            {
                return;
            }
            try
            {
                Core.Models.Database.DeleteCompany(company.Id);
                log.Info("A(z) " + company.Id + " azonosítójú cég törölve");
                LoadCompanies();
            }
            catch (Exception exception)
            {
                log.Error(exception);
                Util.ShowErrorMsgBox("A cég törlése sikertelen! Hiba további részletei: " + exception.Message, "Hiba!");
            }
        }
    }
}
