/*
 * Deserializes a 1.0 or 1.1 online invoice export into NavOnlineInvoices and turns the matching
 * invoices into table rows. ReadImportFile must run first, because Import reads the invoiceData
 * field it fills. Import takes each entry's exchange, filters by issue date and currency, limits
 * the count, and builds an Invoice per exchange with CreateInvoice. That copies dates, payment
 * method, rounded totals, customer data and per-rate amounts before FillInvoiceDataTable adds the
 * row to the HufInvoiceImportDataTable created in the constructor.
 */
using Converter.Common;
using Converter.Invoice.NavOnlineXml_V1_0;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Converter.Invoice.Importers
{
    /// <summary>
    /// Reads the version 1.0 and 1.1 online-invoice export. Only forint invoices issued inside the
    /// date range become rows, one per invoice, ordered as the 2.0 importer orders them.
    /// </summary>
    public class HufNavOnlineInvoiceV1_0Importer : InvoiceImporter
    {
        /// <summary>
        /// Filled by ReadImportFile; Import throws NullReferenceException if called before it.
        /// </summary>
        private NavOnlineInvoices invoiceData;

        /// <summary>
        /// The root is an Invoices element in the dto namespace, with the invoice elements repeated
        /// directly under it and no wrapper.
        /// </summary>
        [XmlRoot("Invoices", Namespace = "http://schemas.nav.gov.hu/dto/invoices", IsNullable = false)]
        public class NavOnlineInvoices
        {
            [XmlElement("invoice")]
            public InvoiceType[] NavOnlineInvoice { get; set; }
        }

        public HufNavOnlineInvoiceV1_0Importer(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode) : base(fileName, startDate, endDate, isFreeMode)
        {
            // Rows added later get this table's column layout and defaults.
            importDataTable = new HufInvoiceImportDataTable();
        }

        public override void ReadImportFile()
        {
            // FileMode.Open throws if the file does not exist; the exception reaches
            // LoadImportFile, which shows the invalid-file message.
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // Malformed XML or a different root element makes Deserialize throw
                // InvalidOperationException.
                invoiceData = (NavOnlineInvoices)new XmlSerializer(typeof(NavOnlineInvoices)).Deserialize(fileStream);
            }
        }

        /// <summary>
        /// Annulments are skipped.
        /// </summary>
        public override DataTable Import()
        {
            // Both ends of the range are inclusive, so an invoice issued on the last day is kept;
            // the currency test is an exact, case-sensitive match, so EUR or huf is dropped.
            var invoices = invoiceData.NavOnlineInvoice.Select(item => item.invoiceExchange)
                .Where(exchange => exchange != null
                    && exchange.invoiceHead.invoiceData.invoiceIssueDate >= startDate
                    && exchange.invoiceHead.invoiceData.invoiceIssueDate <= endDate
                    && exchange.invoiceHead.invoiceData.currencyCode == "HUF");

            // The limit applies after filtering and in file order, before sorting; for example,
            // with a limit of 10 and 15 matches, the first 10 in the file become rows, then get
            // sorted.
            foreach (InvoiceExchangeType exchange in invoices.Take(MaxInvoiceCount))
            {
                FillInvoiceDataTable(CreateInvoice(exchange));
            }

            return SortByInvoiceNumber();
        }

        private Invoice CreateInvoice(InvoiceExchangeType exchange)
        {
            InvoiceDataType data = exchange.invoiceHead.invoiceData;
            SummaryNormalType summary = exchange.invoiceSummary.summaryNormal;
            Invoice invoice = new Invoice
            {
                InvoiceNumber = data.invoiceNumber,
                IssueDate = data.invoiceIssueDate,
                // Without a delivery date the invoice's date is the delivery date.
                DeliveryDate = data.invoiceDeliveryDateSpecified ? data.invoiceDeliveryDate : data.invoiceIssueDate,
                ExpiryDate = data.paymentDate,
                Currency = "Ft",
                MethodOfPayment = ToMethodOfPayment(data.paymentMethod),
                // Rounded to whole forints; gross is net plus VAT, as in the 2.0 importer.
                NetTotal = Math.Round(summary.invoiceNetAmount, MidpointRounding.AwayFromZero),
                VatTotal = Math.Round(summary.invoiceVatAmount, MidpointRounding.AwayFromZero)
            };
            // Gross is built from the rounded parts: a net of 1000.4 gives 1000 and a VAT of 270.5
            // gives 271, so gross is 1271, whatever gross the file states.
            invoice.GrossTotal = invoice.NetTotal + invoice.VatTotal;

            // Without the flag, InvoiceAccountingDeliveryDate keeps whatever the new Invoice
            // holds.
            if (data.invoiceAccountingDeliveryDateSpecified)
                invoice.InvoiceAccountingDeliveryDate = data.invoiceAccountingDeliveryDate;

            CustomerInfoType customer = exchange.invoiceHead.customerInfo;
            // Without customer data, no customer field is set here.
            if (customer != null)
            {
                invoice.Customer.Name = customer.customerName;
                SimpleAddressType simpleAddress = customer.customerAddress.simpleAddress;
                DetailedAddressType detailedAddress = customer.customerAddress.detailedAddress;
                // A simple address has only a detail line, which goes into StreetName; street
                // type, number, building, staircase, floor and door are left untouched.
                if (simpleAddress != null)
                {
                    invoice.Customer.ZipCode = simpleAddress.postalCode;
                    invoice.Customer.City = simpleAddress.city;
                    invoice.Customer.StreetName = simpleAddress.additionalAddressDetail;
                }
                else
                {
                    invoice.Customer.ZipCode = detailedAddress.postalCode;
                    invoice.Customer.City = detailedAddress.city;
                    invoice.Customer.StreetName = detailedAddress.streetName;
                    invoice.Customer.StreetType = detailedAddress.publicPlaceCategory;
                    // The optional parts become empty strings when absent, while the postal code,
                    // city, street name and street type are copied as they are.
                    invoice.Customer.StreetNumber = detailedAddress.number ?? string.Empty;
                    invoice.Customer.Building = detailedAddress.building ?? string.Empty;
                    invoice.Customer.StairCase = detailedAddress.staircase ?? string.Empty;
                    invoice.Customer.Floor = detailedAddress.floor ?? string.Empty;
                    invoice.Customer.Door = detailedAddress.door ?? string.Empty;
                }

                // OtherId is always empty for these files when a customer is present.
                invoice.Customer.OtherId = string.Empty;
                TaxNumberType taxNumber = customer.customerTaxNumber;
                if (taxNumber != null)
                    invoice.Customer.TaxNumber = taxNumber.taxpayerId + taxNumber.vatCode + taxNumber.countyCode;
            }

            // Rows without a percentage (exemption, out of scope and the like) go to the 0% row.
            foreach (SummaryByVatRateType item in summary.summaryByVatRate ?? new SummaryByVatRateType[0])
            {
                // Each rate is rounded on its own, half away from zero, so the rate rows can add
                // up to a forint or so more or less than the rounded totals.
                decimal netPrice = Math.Round(item.vatRateNetAmount, MidpointRounding.AwayFromZero);
                decimal vatValue = Math.Round(item.vatRateVatAmount, MidpointRounding.AwayFromZero);
                // The row's gross is its rounded net plus its rounded VAT.
                AddToVatRow(invoice, item.vatRate.vatPercentageSpecified ? GetVatRate(item.vatRate.vatPercentage) : GlobalStrings.PCT_0_VAT_RATE,
                    netPrice, vatValue, netPrice + vatValue);
            }

            return invoice;
        }

        /// <summary>
        /// Maps the schema's payment method to the Hungarian label stored in the table; any value
        /// not listed becomes Egyéb.
        /// </summary>
        private static string ToMethodOfPayment(PaymentMethodType paymentMethod)
        {
            switch (paymentMethod)
            {
                case PaymentMethodType.TRANSFER: return "Átutalás";
                case PaymentMethodType.CASH: return "Készpénz";
                case PaymentMethodType.CARD: return "Bankkártya";
                case PaymentMethodType.VOUCHER: return "Utalvány";
                default: return "Egyéb";
            }
        }
    }
}
