/*
 * Payment options that FelszallBuilder.WithJfizmod maps to one-character codes, digits first, then
 * letters.
 */
namespace WelmeZo;

public enum JfizmodValue
{
    COLLECTION,
    TRANSFER,
    CHEQUE,
    CASH,
    CASH_ON_DELIVERY,
    CREDIT_CARD,
    COMPENSATION,
    OTHER,
    CARD,
    DEFERRED_CASH_PAYMENT,
    PAYPAL,
    BARION,
    SZEP_CARD,
    VOUCHER,
    BARTEL,
}
