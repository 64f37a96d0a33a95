using Converter.Core.Schemes;
using System.Xml.Serialization;

namespace Converter.Invoice.NavOnlineXml_V2_0
{
    /// <summary>
    /// Root of the version 2.0 online-invoice export: "invoice" elements holding NAV data 2.0 invoice data.
    /// </summary>
    [XmlRoot("Invoices", Namespace = "http://schemas.nav.gov.hu/dto/invoices", IsNullable = false)]
    public class NavOnlineInvoices
    {
        [XmlElement("invoice")]
        public InvoiceData[] NavOnlineInvoice { get; set; }
    }
}
