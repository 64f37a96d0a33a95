/*
 * Only fills LedgerAccountsForm with a fixed list of label and property-name pairs. The base form
 * builds one row per pair in this order and writes the edited accounts back.
 */
namespace Converter.Invoice.View
{
    /// <summary>
    /// Ledger accounts of the revenue broken down by VAT rate: the forint invoices' revenue, VAT and
    /// advance accounts per rate, and the revenue accounts of the currency invoice types.
    /// </summary>
    public class RevenueBrokenDownByVATKeyForm : LedgerAccountsForm
    {
        /// <summary>
        /// Nineteen accounts: four revenue accounts, three payable VAT accounts with no 0% line,
        /// four advance accounts, four domestic currency revenue accounts and four EU and export
        /// revenue accounts. The nameof operands tie each row to its property at compile time,
        /// since the base form finds the property again by reflection from the name string. The
        /// labels are only display text.
        /// </summary>
        public RevenueBrokenDownByVATKeyForm(AccountingConstants accountingConstants) : base("Árbevétel áfa kulcs szerint bontva - főkönyvi számok", accountingConstants, new[]
        {
            ("Árbevétel 27%:", nameof(AccountingConstants.Pct27RevenueLA)),
            ("Árbevétel 18%:", nameof(AccountingConstants.Pct18RevenueLA)),
            ("Árbevétel 5%:", nameof(AccountingConstants.Pct5RevenueLA)),
            ("Árbevétel 0%:", nameof(AccountingConstants.Pct0RevenueLA)),
            ("Fizetendő áfa 27%:", nameof(AccountingConstants.Pct27VatLA)),
            ("Fizetendő áfa 18%:", nameof(AccountingConstants.Pct18VatLA)),
            ("Fizetendő áfa 5%:", nameof(AccountingConstants.Pct5VatLA)),
            ("Kapott előleg 27%:", nameof(AccountingConstants.Pct27AdvanceLA)),
            ("Kapott előleg 18%:", nameof(AccountingConstants.Pct18AdvanceLA)),
            ("Kapott előleg 5%:", nameof(AccountingConstants.Pct5AdvanceLA)),
            ("Kapott előleg 0%:", nameof(AccountingConstants.Pct0AdvanceLA)),
            ("Devizás belföldi árbevétel 27%:", nameof(AccountingConstants.NetRevenueFromDomesticSales27PctLA)),
            ("Devizás belföldi árbevétel 18%:", nameof(AccountingConstants.NetRevenueFromDomesticSales18PctLA)),
            ("Devizás belföldi árbevétel 5%:", nameof(AccountingConstants.NetRevenueFromDomesticSales5PctLA)),
            ("Devizás belföldi árbevétel 0%:", nameof(AccountingConstants.NetRevenueFromDomesticSales0PctLA)),
            ("Közösségi termékértékesítés árbevétele:", nameof(AccountingConstants.NetRevenueFromEUSalesLA)),
            ("Közösségi szolgáltatásnyújtás árbevétele:", nameof(AccountingConstants.NetRevenueFromEUServiceDeliveryLA)),
            ("Export termékértékesítés árbevétele:", nameof(AccountingConstants.NetRevenueFromExportSalesLA)),
            ("Export szolgáltatásnyújtás árbevétele:", nameof(AccountingConstants.NetRevenueFromExportServiceDeliveryLA))
        })
        {
        }
    }
}
