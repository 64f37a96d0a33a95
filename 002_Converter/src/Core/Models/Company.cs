/*
 * Holds one company's settings as they are loaded from and saved to the Companies table, and
 * derives from them the folders holding its accounting data. AccountingSoftware drives the three
 * Use flags, which pick both the program folder under Drive and how the company folder inside it
 * is named. The two method enums are likewise exposed as yes/no flags, so callers test a flag
 * instead of comparing enum values.
 */
using Converter.Core.Gui;
using System.IO;
using WelmeZo;

namespace Converter.Core.Models
{
    public class Company
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string TaxNumber { get; set; }
        /// <summary>
        /// Takes the first eight characters of TaxNumber, e.g. "12345678901" gives "12345678";
        /// Substring throws if TaxNumber is null or shorter than eight characters.
        /// </summary>
        public string TaxpayerId { get => TaxNumber.Substring(0, 8); }
        public AccountingSoftwareType AccountingSoftware { get; set; }
        public string Drive { get; set; }
        public string IdInAccountingSoftware { get; set; }
        public string TechnicalCustomerId { get; set; }
        public bool ConnectionWithNavOnline { get; set; }
        public string LoginNameOnlineInvoice { get; set; }
        public string PasswordOnlineInvoice { get; set; }
        public string XmlSignatureKeyOnlineInvoice { get; set; }
        public string ReplacementKeyOnlineInvoice { get; set; }

        /// <summary>
        /// Joins Drive with the folder name of the selected program; any AccountingSoftware value
        /// other than the two checked first falls through to the UJEGYSZ folder.
        /// </summary>
        public string AccountingSoftwarePath
        {
            get
            {
                if (UseUjegyke)
                {
                    return Path.Combine(Drive, GlobalString.UJEGYKE_DIRECTORY_NAME);
                }
                else if (UseWujegyke)
                {
                    return Path.Combine(Drive, GlobalString.WUJEGYKE_DIRECTORY_NAME);
                }
                else
                {
                    return Path.Combine(Drive, GlobalString.UJEGYSZ_DIRECTORY_NAME);
                }
            }
        }
        /// <summary>
        /// Adds the company folder under AccountingSoftwarePath. The WUJEGYKE layout appends all of
        /// Program.YEAR straight after IdInAccountingSoftware. The other layouts put a dot and the
        /// third and fourth characters of Program.YEAR after the id, so id "001" with a
        /// four-character year ending in "25" gives "001.25". Like AccountingSoftwarePath, any
        /// unmatched enum value takes the last branch.
        /// </summary>
        public string CompanyDirectoryPath
        {
            get
            {
                if (UseUjegyke)
                {
                    return Path.Combine(AccountingSoftwarePath, IdInAccountingSoftware + "." + Program.YEAR.Substring(2, 2));
                }
                else if (UseWujegyke)
                {
                    return Path.Combine(AccountingSoftwarePath, IdInAccountingSoftware + Program.YEAR);
                }
                else
                {
                    return Path.Combine(AccountingSoftwarePath, IdInAccountingSoftware + "." + Program.YEAR.Substring(2, 2));
                }
            }
        }

        public bool UseUjegyke
        {
            get { return (AccountingSoftware == AccountingSoftwareType.UJEGYKE); }
        }

        public bool UseWujegyke
        {
            get { return (AccountingSoftware == AccountingSoftwareType.WUJEGYKE); }
        }

        public bool UseUjegysz
        {
            get { return (AccountingSoftware == AccountingSoftwareType.UJEGYSZ); }
        }

        public string DomesticSuppliersInHufGLA { get; set; }
        public string DomesticSuppliersInForeignCurrencyGLA { get; set; }
        public string DeductibleVatOfDomesticServicesGLA { get; set; }
        public string RoundingDefferenceGLA { get; set; }
        public string CashGLA { get; set; }

        public VatAccountingMethod VatAccountingMethod { get; set; }
        public bool IsVatExemption { get => this.VatAccountingMethod == VatAccountingMethod.VAT_EXEMPTION; }
        public bool IsCashAccounting { get => this.VatAccountingMethod == VatAccountingMethod.CASH_ACCOUNTING; }

        public CashInvoiceAccountingMethod CashInvoiceAccountingMethod { get; set; }
        public bool IsCashInvoiceAddToOnlySupplierJournalAccounting { get => this.CashInvoiceAccountingMethod == CashInvoiceAccountingMethod.ONLY_SUPPLIER_JOURNAL_ACCOUNTING; }
        public bool IsCashInvoiceAddToOnlyToCashJournalAccounting { get => this.CashInvoiceAccountingMethod == CashInvoiceAccountingMethod.ONLY_CASH_JOURNAL_ACCOUNTING; }
        public bool IsCashInvoiceAddToAnalyticsAndAccounting { get => this.CashInvoiceAccountingMethod == CashInvoiceAccountingMethod.ANALYTICS_AND_ACCOUNTING; }
    }
}
