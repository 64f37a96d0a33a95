using System;
using System.Xml.Serialization;

namespace Converter.Core.Schemes
{
    // NAV Online Invoice API 2.0 request types (invoiceApi.xsd); only the members the program uses.

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class BasicRequestType
    {
        public BasicHeaderType header { get; set; }

        public UserHeaderType user { get; set; }

        public SoftwareType software { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class UserHeaderType
    {
        public string login { get; set; }

        public string passwordHash { get; set; }

        public string taxNumber { get; set; }

        public string requestSignature { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class TokenExchangeRequest : BasicRequestType
    {
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class QueryInvoiceDigestRequest : BasicRequestType
    {
        public int page { get; set; }

        public InvoiceDirectionType invoiceDirection { get; set; }

        public InvoiceQueryParamsType invoiceQueryParams { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class QueryInvoiceDataRequest : BasicRequestType
    {
        public InvoiceNumberQueryType invoiceNumberQuery { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public enum InvoiceDirectionType
    {
        INBOUND,
        OUTBOUND
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class InvoiceQueryParamsType
    {
        public MandatoryQueryParamsType mandatoryQueryParams { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class MandatoryQueryParamsType
    {
        [XmlElement("invoiceIssueDate", typeof(DateIntervalParamType))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class DateIntervalParamType
    {
        [XmlElement(DataType = "date")]
        public DateTime dateFrom { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime dateTo { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class InvoiceNumberQueryType
    {
        public string invoiceNumber { get; set; }

        public InvoiceDirectionType invoiceDirection { get; set; }

        public string supplierTaxNumber { get; set; }
    }
}
