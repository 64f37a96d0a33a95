using System;
using System.Xml.Serialization;

namespace Converter.Core.Schemes
{
    // NAV Online Invoice API 2.0 response types (invoiceApi.xsd); only the members the program uses.

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class BasicResultType
    {
        public string errorCode { get; set; }

        public string message { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public enum RequestVersionType
    {
        [XmlEnum("2.0")]
        Item20
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public enum HeaderVersionType
    {
        [XmlEnum("1.0")]
        Item10
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public enum SoftwareOperationType
    {
        LOCAL_SOFTWARE,
        ONLINE_SERVICE
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public enum OriginalRequestVersionType
    {
        [XmlEnum("1.0")]
        Item10,
        [XmlEnum("1.1")]
        Item11,
        [XmlEnum("2.0")]
        Item20
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class ProcessingResultType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class AnnulmentDataType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class TransactionResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryTransactionStatusResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryTransactionListResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryTaxpayerResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryInvoiceCheckResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryInvoiceChainDigestResponseType : BasicResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class GeneralErrorResponseType : BasicResponseType
    {
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class GeneralErrorResponse : GeneralErrorResponseType
    {
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class TokenExchangeResponse : TokenExchangeResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryInvoiceDigestResponseType : BasicResponseType
    {
        public InvoiceDigestResultType invoiceDigestResult { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class QueryInvoiceDigestResponse : QueryInvoiceDigestResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class InvoiceDigestResultType
    {
        public int availablePage { get; set; }

        [XmlElement("invoiceDigest")]
        public InvoiceDigestType[] invoiceDigest { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class InvoiceDigestType
    {
        public string invoiceNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceIssueDate { get; set; }

        public string supplierTaxNumber { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class QueryInvoiceDataResponseType : BasicResponseType
    {
        public InvoiceDataResultType invoiceDataResult { get; set; }
    }

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api", IsNullable = false)]
    public class QueryInvoiceDataResponse : QueryInvoiceDataResponseType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/api")]
    public class InvoiceDataResultType
    {
        [XmlElement(DataType = "base64Binary")]
        public byte[] invoiceData { get; set; }

        public bool compressedContentIndicator { get; set; }
    }
}
