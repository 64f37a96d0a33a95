/*
 * Maps the NAV online invoice data 2.0 XML onto classes that XmlSerializer fills. InvoiceData is
 * the root, and its invoiceMain leads through the invoice head, lines and summary down to
 * addresses, tax numbers and VAT amounts. Every type carries the same data namespace, because
 * elements in any other namespace are not matched and leave their members at default values.
 * Schema choices appear as object members with one XmlElement per alternative, so readers test the
 * runtime type before casting. Optional value-type elements are paired with XmlIgnore'd Specified
 * flags, which the serializer sets when the element is present and checks before writing it.
 */
using System;
using System.Xml.Serialization;

namespace Converter.Core.Schemes
{
    // NAV Online Invoice data 2.0 types (invoiceData.xsd); only the members the program uses.

    [XmlType(AnonymousType = true, Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    [XmlRoot(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data", IsNullable = false)]
    public class InvoiceData
    {
        public string invoiceNumber { get; set; }

        /// <summary>
        /// DataType date reads and writes the day only, as yyyy-MM-dd, so the value read has a
        /// midnight time part.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime invoiceIssueDate { get; set; }

        /// <summary>
        /// Null when the invoiceMain element is absent; nothing here checks for that.
        /// </summary>
        public InvoiceMainType invoiceMain { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class InvoiceMainType
    {
        /// <summary>
        /// Each child is deserialized by its element name: batchInvoice becomes a BatchInvoiceType
        /// and invoice becomes an InvoiceType, kept in document order, so a reader tests each
        /// item's type before casting it.
        /// </summary>
        [XmlElement("batchInvoice", typeof(BatchInvoiceType))]
        [XmlElement("invoice", typeof(InvoiceType))]
        public object[] Items { get; set; }
    }

    /// <summary>
    /// Declares no members, so the contents of a batch are not read, but the element still yields
    /// an instance that shows the file holds a batch invoice.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class BatchInvoiceType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class InvoiceType
    {
        public InvoiceHeadType invoiceHead { get; set; }

        /// <summary>
        /// The lines sit inside an invoiceLines wrapper element, each one as a line element, and
        /// are kept in document order; IsNullable false means no nil entries are written.
        /// </summary>
        [XmlArrayItem("line", IsNullable = false)]
        public LineType[] invoiceLines { get; set; }

        public SummaryType invoiceSummary { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class InvoiceHeadType
    {
        public SupplierInfoType supplierInfo { get; set; }

        public CustomerInfoType customerInfo { get; set; }

        public InvoiceDetailType invoiceDetail { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SupplierInfoType
    {
        public TaxNumberType supplierTaxNumber { get; set; }

        public TaxNumberType groupMemberTaxNumber { get; set; }

        public string communityVatNumber { get; set; }

        public string supplierName { get; set; }

        public AddressType supplierAddress { get; set; }

        public string supplierBankAccountNumber { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class CustomerInfoType
    {
        public TaxNumberType customerTaxNumber { get; set; }

        public TaxNumberType groupMemberTaxNumber { get; set; }

        public string communityVatNumber { get; set; }

        public string customerName { get; set; }

        public AddressType customerAddress { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class TaxNumberType
    {
        /// <summary>
        /// The three tax number parts are kept separately, exactly as read; nothing here joins or
        /// checks them.
        /// </summary>
        public string taxpayerId { get; set; }

        public string vatCode { get; set; }

        public string countyCode { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class AddressType
    {
        /// <summary>
        /// Holds a DetailedAddressType or a SimpleAddressType, depending on which element the file
        /// has, and is null if it has neither.
        /// </summary>
        [XmlElement("detailedAddress", typeof(DetailedAddressType))]
        [XmlElement("simpleAddress", typeof(SimpleAddressType))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SimpleAddressType
    {
        public string postalCode { get; set; }

        public string city { get; set; }

        public string additionalAddressDetail { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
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

        public string lotNumber { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class InvoiceDetailType
    {
        public InvoiceCategoryType invoiceCategory { get; set; }

        /// <summary>
        /// This date has no Specified flag, so an absent element leaves DateTime.MinValue rather
        /// than a marker.
        /// </summary>
        [XmlElement(DataType = "date")]
        public DateTime invoiceDeliveryDate { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime invoiceAccountingDeliveryDate { get; set; }

        /// <summary>
        /// The serializer sets this when invoiceAccountingDeliveryDate is read and checks it before
        /// writing; while it is false, the date above holds no data from the file.
        /// </summary>
        [XmlIgnore]
        public bool invoiceAccountingDeliveryDateSpecified { get; set; }

        /// <summary>
        /// A bool without a Specified flag, so an absent element reads as false, the same as an
        /// explicit false; cashAccountingIndicator below behaves the same way.
        /// </summary>
        public bool smallBusinessIndicator { get; set; }

        public string currencyCode { get; set; }

        /// <summary>
        /// Parsed with XML number rules, which use the invariant culture, so 385.27 is read with a
        /// dot; an absent element leaves 0.
        /// </summary>
        public decimal exchangeRate { get; set; }

        public PaymentMethodType paymentMethod { get; set; }

        /// <summary>
        /// An absent paymentMethod leaves the enum's first value, TRANSFER, so only this flag tells
        /// a real transfer apart from a missing method.
        /// </summary>
        [XmlIgnore]
        public bool paymentMethodSpecified { get; set; }

        [XmlElement(DataType = "date")]
        public DateTime paymentDate { get; set; }

        [XmlIgnore]
        public bool paymentDateSpecified { get; set; }

        public bool cashAccountingIndicator { get; set; }
    }

    /// <summary>
    /// Member names must equal the XML text exactly; a value that is not listed makes Deserialize
    /// throw InvalidOperationException.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public enum InvoiceCategoryType
    {
        NORMAL,
        SIMPLIFIED,
        AGGREGATE
    }

    /// <summary>
    /// TRANSFER is value 0, so it is what paymentMethod holds whenever paymentMethodSpecified is
    /// false.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public enum PaymentMethodType
    {
        TRANSFER,
        CASH,
        CARD,
        VOUCHER,
        OTHER
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class LineType
    {
        /// <summary>
        /// XmlSerializer accepts the nonNegativeInteger DataType only on a string member, so the
        /// number is kept as its text.
        /// </summary>
        [XmlElement(DataType = "nonNegativeInteger")]
        public string lineNumber { get; set; }

        public bool advanceIndicator { get; set; }

        public string lineDescription { get; set; }

        public decimal quantity { get; set; }

        /// <summary>
        /// quantity, unitOfMeasure and unitPrice each have such a flag; when a flag is false, its
        /// member holds 0 or PIECE and did not come from the file.
        /// </summary>
        [XmlIgnore]
        public bool quantitySpecified { get; set; }

        public UnitOfMeasureType unitOfMeasure { get; set; }

        [XmlIgnore]
        public bool unitOfMeasureSpecified { get; set; }

        public string unitOfMeasureOwn { get; set; }

        public decimal unitPrice { get; set; }

        [XmlIgnore]
        public bool unitPriceSpecified { get; set; }

        /// <summary>
        /// Only lineAmountsNormal is mapped here, so a line that carries another amounts element
        /// leaves Item null.
        /// </summary>
        [XmlElement("lineAmountsNormal", typeof(LineAmountsNormalType))]
        public object Item { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public enum UnitOfMeasureType
    {
        PIECE,
        KILOGRAM,
        TON,
        KWH,
        DAY,
        HOUR,
        MINUTE,
        MONTH,
        LITER,
        KILOMETER,
        CUBIC_METER,
        METER,
        LINEAR_METER,
        CARTON,
        PACK,
        OWN
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class LineAmountsNormalType
    {
        public LineNetAmountDataType lineNetAmountData { get; set; }

        public VatRateType lineVatRate { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class LineNetAmountDataType
    {
        public decimal lineNetAmount { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class VatRateType
    {
        /// <summary>
        /// Several choices share the bool type, so XmlChoiceIdentifier makes ItemElementName record
        /// which element filled Item. For example, a vatPercentage element with text 0.27 gives
        /// Item 0.27m and ItemElementName vatPercentage, and a vatOutOfScope element with text true
        /// gives Item true and ItemElementName vatOutOfScope.
        /// </summary>
        [XmlElement("marginSchemeNoVat", typeof(bool))]
        [XmlElement("marginSchemeVat", typeof(bool))]
        [XmlElement("vatDomesticReverseCharge", typeof(bool))]
        [XmlElement("vatExemption", typeof(string))]
        [XmlElement("vatOutOfScope", typeof(bool))]
        [XmlElement("vatPercentage", typeof(decimal))]
        [XmlChoiceIdentifier("ItemElementName")]
        public object Item { get; set; }

        /// <summary>
        /// Must be set together with Item before serializing, because the writer takes the element
        /// name from it; a value that does not fit Item's type makes serialization throw.
        /// </summary>
        [XmlIgnore]
        public ItemChoiceType1 ItemElementName { get; set; }
    }

    /// <summary>
    /// The names must match the element names declared on VatRateType one for one; IncludeInSchema
    /// false keeps this helper enum out of generated schemas.
    /// </summary>
    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data", IncludeInSchema = false)]
    public enum ItemChoiceType1
    {
        marginSchemeNoVat,
        marginSchemeVat,
        vatDomesticReverseCharge,
        vatExemption,
        vatOutOfScope,
        vatPercentage
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SummaryType
    {
        /// <summary>
        /// Holds the summaryNormal and summarySimplified elements in document order, each as its
        /// own type, so readers pick the one they need by testing its type.
        /// </summary>
        [XmlElement("summaryNormal", typeof(SummaryNormalType))]
        [XmlElement("summarySimplified", typeof(SummarySimplifiedType))]
        public object[] Items { get; set; }

        public SummaryGrossDataType summaryGrossData { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SummarySimplifiedType
    {
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SummaryGrossDataType
    {
        public decimal invoiceGrossAmount { get; set; }

        public decimal invoiceGrossAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SummaryNormalType
    {
        /// <summary>
        /// There is no wrapper element: each summaryByVatRate element is a direct child, and the
        /// array stays null when none is present, so readers must allow for null.
        /// </summary>
        [XmlElement("summaryByVatRate")]
        public SummaryByVatRateType[] summaryByVatRate { get; set; }

        /// <summary>
        /// Net and VAT totals in the invoice currency, each paired with its forint counterpart.
        /// </summary>
        public decimal invoiceNetAmount { get; set; }

        public decimal invoiceNetAmountHUF { get; set; }

        public decimal invoiceVatAmount { get; set; }

        public decimal invoiceVatAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class SummaryByVatRateType
    {
        /// <summary>
        /// One entry per VAT rate: the rate choice plus the net, VAT and gross amounts, each given
        /// in the invoice currency and in forints.
        /// </summary>
        public VatRateType vatRate { get; set; }

        public VatRateNetDataType vatRateNetData { get; set; }

        public VatRateVatDataType vatRateVatData { get; set; }

        public VatRateGrossDataType vatRateGrossData { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class VatRateNetDataType
    {
        public decimal vatRateNetAmount { get; set; }

        public decimal vatRateNetAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class VatRateVatDataType
    {
        public decimal vatRateVatAmount { get; set; }

        public decimal vatRateVatAmountHUF { get; set; }
    }

    [XmlType(Namespace = "http://schemas.nav.gov.hu/OSA/2.0/data")]
    public class VatRateGrossDataType
    {
        public decimal vatRateGrossAmount { get; set; }

        public decimal vatRateGrossAmountHUF { get; set; }
    }
}
