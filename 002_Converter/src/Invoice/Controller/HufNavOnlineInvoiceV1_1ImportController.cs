using Converter.Invoice.View;

namespace Converter.Invoice.Controller
{
    /// <summary>
    /// Controller for the 1.1 online invoice XML. 1.1 kept the namespace and every element the
    /// import reads, so the 1.0 import reads it.
    /// </summary>
    public class HufNavOnlineInvoiceV1_1ImportController : HufNavOnlineInvoiceV1_0ImportController
    {
        public HufNavOnlineInvoiceV1_1ImportController(InvoiceImportUserControl userControl, string fileFilter) : base(userControl, fileFilter)
        {
        }
    }
}
