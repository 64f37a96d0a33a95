using System.Xml.Serialization;

namespace Converter.Core.Schemes
{
    // NAV Online Invoice annulment 2.0 (invoiceAnnulment.xsd).
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/annul")]
    public enum AnnulmentCodeType
    {
        ERRATIC_DATA,
        ERRATIC_INVOICE_NUMBER,
        ERRATIC_INVOICE_ISSUE_DATE
    }
}
