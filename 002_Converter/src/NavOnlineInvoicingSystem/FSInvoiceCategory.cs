/*
 * Names three invoice categories: normal, simplified and aggregate.
 */
namespace Converter.NavOnlineInvoicingSystem
{
    public enum FSInvoiceCategory
    {
        NORMAL,
        SIMPLIFIED,
        AGGREGATE
    }
}
