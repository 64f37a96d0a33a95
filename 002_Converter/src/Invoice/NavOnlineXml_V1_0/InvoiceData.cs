/*
 * Maps the invoice data onto classes for XmlSerializer. The root InvoiceType wraps an
 * invoiceExchange whose head carries customer and invoice data and whose summary carries
 * per-VAT-rate totals. Unlike the 3.0 classes, schema choices here are separate properties, as
 * with simpleAddress and detailedAddress, or a Specified flag, as with vatPercentage. Callers
 * therefore test for null or check the flag instead of type-testing an object.
 */
using System;
using System.Xml.Serialization;

namespace Converter.Invoice.NavOnlineXml_V1_0
{
    // NAV Online Invoice data 1.0 types (invoiceData.xsd); only the members the program uses. The 1.1 schema
    // keeps the namespace and these elements, so they read 1.1 invoices too.

    /// <summary>
    /// Type of the root element "Invoice".
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class InvoiceType
    {
        /// <summary>
        /// Null for an annulment.
        /// </summary>
        public InvoiceExchangeType invoiceExchange { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class InvoiceExchangeType
    {
        public InvoiceHeadType invoiceHead { get; set; }
        public SummaryType invoiceSummary { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class InvoiceHeadType
    {
        public CustomerInfoType customerInfo { get; set; }
        public InvoiceDataType invoiceData { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class CustomerInfoType
    {
        /// <summary>
        /// This is a class, so it is null when the customer tax number element is absent.
        /// </summary>
        public TaxNumberType customerTaxNumber { get; set; }
        public string customerName { get; set; }
        public AddressType customerAddress { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class TaxNumberType
    {
        public string taxpayerId { get; set; }
        public string vatCode { get; set; }
        public string countyCode { get; set; }
    }

    /// <summary>
    /// A choice: one of the two is set.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class AddressType
    {
        /// <summary>
        /// The element that is absent stays null, so readers pick the address form by checking each
        /// property for null.
        /// </summary>
        public SimpleAddressType simpleAddress { get; set; }
        public DetailedAddressType detailedAddress { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class SimpleAddressType
    {
        public string postalCode { get; set; }
        public string city { get; set; }
        public string additionalAddressDetail { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class DetailedAddressType
    {
        public string postalCode { get; set; }
        public string city { get; set; }
        public string streetName { get; set; }
        public string publicPlaceCategory { get; set; }
        public string number { get; set; }
        public string building { get; set; }
        public string staircase { get; set; }
        public string floor { get; set; }
        public string door { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class InvoiceDataType
    {
        public string invoiceNumber { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceIssueDate { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceDeliveryDate { get; set; }

        /// <summary>
        /// The serializer sets this to true only when the element was present; otherwise
        /// invoiceDeliveryDate stays DateTime.MinValue. The issue date and payment date have no
        /// such flag.
        /// </summary>
        [XmlIgnore]
        public bool invoiceDeliveryDateSpecified { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceAccountingDeliveryDate { get; set; }

        /// <summary>
        /// Behaves the same way for the accounting delivery date: when it is false,
        /// invoiceAccountingDeliveryDate holds DateTime.MinValue.
        /// </summary>
        [XmlIgnore]
        public bool invoiceAccountingDeliveryDateSpecified { get; set; }

        public string currencyCode { get; set; }
        /// <summary>
        /// When the element is missing, the value stays TRANSFER, the enum default.
        /// </summary>
        public PaymentMethodType paymentMethod { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime paymentDate { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public enum PaymentMethodType
    {
        TRANSFER,
        CASH,
        CARD,
        VOUCHER,
        OTHER
    }

    /// <summary>
    /// summaryNormal is null for a simplified invoice.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class SummaryType
    {
        public SummaryNormalType summaryNormal { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class SummaryNormalType
    {
        /// <summary>
        /// Each summaryByVatRate element is read directly into the array with no wrapper element;
        /// the array is null when there are none.
        /// </summary>
        [XmlElement("summaryByVatRate")]
        public SummaryByVatRateType[] summaryByVatRate { get; set; }

        public decimal invoiceNetAmount { get; set; }
        public decimal invoiceVatAmount { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class SummaryByVatRateType
    {
        public VatRateType vatRate { get; set; }
        /// <summary>
        /// Per-rate amounts; a missing element leaves the value at 0.
        /// </summary>
        public decimal vatRateNetAmount { get; set; }
        public decimal vatRateVatAmount { get; set; }
    }

    /// <summary>
    /// A choice; only the percentage is read, the other choices leave it unspecified.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/1.0/data")]
    public class VatRateType
    {
        public decimal vatPercentage { get; set; }

        /// <summary>
        /// This is true only when a vatPercentage element was read. If another choice, such as
        /// vatExemption, was present, it is ignored as unknown, the flag is false and vatPercentage
        /// is 0. A percentage of 0 is therefore only real when this flag is true.
        /// </summary>
        [XmlIgnore]
        public bool vatPercentageSpecified { get; set; }
    }
}
