using Converter.Core;
using System.Linq;

namespace Converter.Invoice.View
{
    /// <summary>
    /// Ledger accounts of the revenue broken down by payment method: one per payment method of the
    /// accounting program, and the account of the advances.
    /// </summary>
    public class RevenueBrokenDownByMethodOfPaymentsForm : LedgerAccountsForm
    {
        // In the order of Configurations.PAYMENT_METHODS.
        private static readonly string[] revenueAccounts =
        {
            nameof(AccountingConstants.BillsForCollectionRevenueLA), nameof(AccountingConstants.TransferRevenueLA), nameof(AccountingConstants.ChequeRevenueLA),
            nameof(AccountingConstants.CashRevenueLA), nameof(AccountingConstants.CashOfDeliverRevenueLA), nameof(AccountingConstants.CreditCardRevenueLA),
            nameof(AccountingConstants.CompensationRevenueLA), nameof(AccountingConstants.OtherRevenueLA), nameof(AccountingConstants.BankCardRevenueLA),
            nameof(AccountingConstants.DeferredCashPaymentRevenueLA), nameof(AccountingConstants.PayPalRevenueLA), nameof(AccountingConstants.SzepCardRevenueLA),
            nameof(AccountingConstants.VoucherRevenueLA), nameof(AccountingConstants.BarionRevenueLA), nameof(AccountingConstants.BarterReveneuLA)
        };

        public RevenueBrokenDownByMethodOfPaymentsForm(AccountingConstants accountingConstants) : base("Árbevétel fizetési mód szerint bontva - főkönyvi számok",
            accountingConstants, Configurations.PAYMENT_METHODS.Zip(revenueAccounts, (method, account) => (method + ":", account))
                .Append(("Kapott előleg:", nameof(AccountingConstants.AdvanceLA))))
        {
        }
    }
}
