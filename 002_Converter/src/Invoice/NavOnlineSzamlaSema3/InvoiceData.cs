/*
 * Maps an invoice-data document onto classes that XmlSerializer fills. The root InvoiceData holds
 * the invoice number and issue date, plus an invoiceMain whose Items hold either a batch or a
 * single invoice. A single invoice splits into a head, with customer and detail data, and a
 * summary, which is either normal, with per-VAT-rate HUF amounts, or simplified. Schema choices
 * appear as object-typed Item or Items members, where the element name picks the CLR type. Where
 * two choices share a CLR type, a companion enum named by XmlChoiceIdentifier records which
 * element was read, so readers must type-test or check that enum.
 */
using System;
using System.Xml.Serialization;

namespace Converter.Invoice.NavOnlineSzamlaSema3
{
    // NAV Online Invoice data 3.0 types (invoiceData.xsd, invoiceBase.xsd); only the members the program uses.

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data", IsNullable = false)]
    public class InvoiceData
    {
        public string invoiceNumber { get; set; }

        /// <summary>
        /// DataType "date" makes the serializer read an xs:date value such as 2-digit-month text
        /// without a time part, so the DateTime always has a midnight time of day.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime invoiceIssueDate { get; set; }

        public InvoiceMainType invoiceMain { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class InvoiceMainType
    {
        /// <summary>
        /// The element name decides the entry type: a batchInvoice element yields a
        /// BatchInvoiceType and an invoice element yields an InvoiceType. Callers must type-test
        /// each entry; Items is null when neither element is present.
        /// </summary>
        [XmlElement("batchInvoice", typeof(BatchInvoiceType))]
        [XmlElement("invoice", typeof(InvoiceType))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// BatchInvoiceType has no members, so the content of a batch is skipped and the entry only
    /// shows that a batch was present.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class BatchInvoiceType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class InvoiceType
    {
        public InvoiceHeadType invoiceHead { get; set; }

        public SummaryType invoiceSummary { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class InvoiceHeadType
    {
        public CustomerInfoType customerInfo { get; set; }

        public InvoiceDetailType invoiceDetail { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class CustomerInfoType
    {
        /// <summary>
        /// The element text must equal one of the enum member names exactly, for example
        /// PRIVATE_PERSON; any other text makes deserialization throw InvalidOperationException.
        /// </summary>
        public CustomerVatStatusType customerVatStatus { get; set; }

        public CustomerVatDataType customerVatData { get; set; }

        public string customerName { get; set; }

        public AddressType customerAddress { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public enum CustomerVatStatusType
    {
        DOMESTIC,
        OTHER,
        PRIVATE_PERSON
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class CustomerVatDataType
    {
        /// <summary>
        /// Two of the three choices map to string, so Item's type alone cannot tell a community VAT
        /// number from a third-state tax id. ItemElementName records which element was read. For
        /// example, a communityVatNumber element gives a string Item and
        /// ItemElementName.communityVatNumber.
        /// </summary>
        [XmlElement("communityVatNumber", typeof(string))]
        [XmlElement("customerTaxNumber", typeof(CustomerTaxNumberType))]
        [XmlElement("thirdStateTaxId", typeof(string))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        /// <summary>
        /// XmlIgnore keeps this field from being read as an element of its own; the serializer sets
        /// it through the XmlChoiceIdentifier link on Item.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType ItemElementName { get; set; }
    }

    /// <summary>
    /// The member names must match the choice element names exactly, because the serializer pairs
    /// them by name.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data", IncludeInSchema = false)]
    public enum ItemChoiceType
    {
        communityVatNumber,
        customerTaxNumber,
        thirdStateTaxId
    }

    /// <summary>
    /// Adds no members; a customerTaxNumber choice therefore arrives as this type, carrying the
    /// inherited taxpayerId, vatCode and countyCode.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class CustomerTaxNumberType : TaxNumberType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
    public class TaxNumberType
    {
        public string taxpayerId { get; set; }

        public string vatCode { get; set; }

        public string countyCode { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
    public class AddressType
    {
        /// <summary>
        /// The two elements have distinct types, so no choice identifier is needed: callers
        /// type-test Item to tell a simple from a detailed address. Item is null when neither
        /// element is present.
        /// </summary>
        [XmlElement("detailedAddress", typeof(DetailedAddressType))]
        [XmlElement("simpleAddress", typeof(SimpleAddressType))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
    public class SimpleAddressType
    {
        public string postalCode { get; set; }

        public string city { get; set; }

        public string additionalAddressDetail { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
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

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class InvoiceDetailType
    {
        [XmlElement(DataType = "date")]
        public DateTime invoiceDeliveryDate { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceAccountingDeliveryDate { get; set; }

        /// <summary>
        /// The serializer sets this to true only when the element was present; when it is false,
        /// invoiceAccountingDeliveryDate holds DateTime.MinValue. invoiceDeliveryDate and
        /// paymentDate have no such flag, so a missing element leaves them at DateTime.MinValue
        /// with nothing to mark it.
        /// </summary>
        [XmlIgnore]
        public bool invoiceAccountingDeliveryDateSpecified { get; set; }

        public string currencyCode { get; set; }

        /// <summary>
        /// Without a Specified flag, a missing element leaves the value at TRANSFER, the enum's
        /// first member and default.
        /// </summary>
        public PaymentMethodType paymentMethod { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime paymentDate { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/base")]
    public enum PaymentMethodType
    {
        TRANSFER,
        CASH,
        CARD,
        VOUCHER,
        OTHER
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class SummaryType
    {
        /// <summary>
        /// The choice lies between summaryNormal and summarySimplified. SummarySimplifiedType has
        /// no members, so only a SummaryNormalType entry carries amounts.
        /// </summary>
        [XmlElement("summaryNormal", typeof(SummaryNormalType))]
        [XmlElement("summarySimplified", typeof(SummarySimplifiedType))]
        public object[] Items { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class SummarySimplifiedType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class SummaryNormalType
    {
        /// <summary>
        /// XmlElement on an array reads each repeated summaryByVatRate element directly, with no
        /// wrapper element; the array is null when none appear.
        /// </summary>
        [XmlElement("summaryByVatRate")]
        public SummaryByVatRateType[] summaryByVatRate { get; set; }

        public decimal invoiceNetAmount { get; set; }

        public decimal invoiceVatAmount { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class SummaryByVatRateType
    {
        public VatRateType vatRate { get; set; }

        public VatRateNetDataType vatRateNetData { get; set; }

        public VatRateVatDataType vatRateVatData { get; set; }

        public VatRateGrossDataType vatRateGrossData { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class VatRateType
    {
        /// <summary>
        /// The eight choices share CLR types: two are bool, two decimal and two DetailedReasonType.
        /// ItemElementName is therefore needed to tell, for example, vatPercentage from vatContent.
        /// A vatPercentage element with value 0.27 gives a decimal Item of 0.27 and
        /// ItemElementName.vatPercentage.
        /// </summary>
        [XmlElement("marginSchemeIndicator", typeof(string))]
        [XmlElement("noVatCharge", typeof(bool))]
        [XmlElement("vatAmountMismatch", typeof(VatAmountMismatchType))]
        [XmlElement("vatContent", typeof(decimal))]
        [XmlElement("vatDomesticReverseCharge", typeof(bool))]
        [XmlElement("vatExemption", typeof(DetailedReasonType))]
        [XmlElement("vatOutOfScope", typeof(DetailedReasonType))]
        [XmlElement("vatPercentage", typeof(decimal))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        [XmlIgnore]
        public ItemChoiceType2 ItemElementName { get; set; }
    }

    /// <summary>
    /// The member names mirror the XmlElement names on VatRateType.Item one to one and must stay
    /// identical to them.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data", IncludeInSchema = false)]
    public enum ItemChoiceType2
    {
        marginSchemeIndicator,
        noVatCharge,
        vatAmountMismatch,
        vatContent,
        vatDomesticReverseCharge,
        vatExemption,
        vatOutOfScope,
        vatPercentage
    }

    /// <summary>
    /// No members are mapped, so an exemption or out-of-scope reason is recognised only by
    /// ItemElementName and its text is not read.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class DetailedReasonType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class VatAmountMismatchType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class VatRateNetDataType
    {
        /// <summary>
        /// Only the HUF value of each rate's net, VAT and gross data is read; a missing element
        /// leaves it at 0.
        /// </summary>
        public decimal vatRateNetAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class VatRateVatDataType
    {
        public decimal vatRateVatAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/3.0/data")]
    public class VatRateGrossDataType
    {
        public decimal vatRateGrossAmountHUF { get; set; }
    }
}
