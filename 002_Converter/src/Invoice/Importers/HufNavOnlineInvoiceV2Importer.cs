/*
 * Reads an XML invoice export into the NavOnlineInvoices structure through XmlSerializer and turns
 * the HUF invoices issued in the date range into rows of a HUF import table. ReadImportFile must
 * run first because it is the only place that sets invoiceData. Import filters the records and
 * CreateInvoice maps each one to an Invoice whose totals and per-rate VAT rows are rounded to
 * whole units. The inherited FillInvoiceDataTable writes each row, and the table is sorted by
 * invoice number at the end.
 */
using Converter.Common;
using Converter.Core.Schemes;
using Converter.Invoice.NavOnlineXml_V2_0;
using log4net;
using System;
using System.Data;
using System.IO;
using System.Linq;

namespace Converter.Invoice.Importers
{
    public class HufNavOnlineInvoiceV2Importer : InvoiceImporter
    {
        private static readonly ILog log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);
        /// <summary>
        /// Holds the deserialized file; it stays null until ReadImportFile succeeds, and Import
        /// dereferences it without a check.
        /// </summary>
        private NavOnlineInvoices invoiceData;

        public HufNavOnlineInvoiceV2Importer(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode) : base(fileName, startDate, endDate, isFreeMode)
        {
            importDataTable = new HufInvoiceImportDataTable();
        }

        public override void ReadImportFile()
        {
            try
            {
                // The file is opened read-only and closed once deserialization ends; any failure
                // while opening or deserializing is logged and rethrown to the caller.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(NavOnlineInvoices));
                    invoiceData = (NavOnlineInvoices)serializer.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {
                log.Error(ex);
                throw ex;
            }
        }

        public override DataTable Import()
        {
            int invoiceCounter = 0;

            foreach (InvoiceData item in invoiceData.NavOnlineInvoice)
            {
                // Only entries whose first invoiceMain item is an InvoiceType are considered;
                // entries of other types are skipped without a log entry.
                if (item.invoiceMain.Items[0] is InvoiceType)
                {
                    InvoiceType it = item.invoiceMain.Items[0] as InvoiceType;
                    string currency = it.invoiceHead.invoiceDetail.currencyCode;
                    // The currency code must equal "HUF" exactly, case included; invoices in other
                    // currencies are left out, not converted.
                    if (item.invoiceIssueDate >= startDate && item.invoiceIssueDate <= endDate && currency == "HUF")
                    {
                        // The counter grows by one per added invoice, so equality stops the loop
                        // after exactly 50 rows in free mode.
                        if (isFreeMode && invoiceCounter == 50)
                            break;

                        Invoice invoice = CreateInvoice(it, item.invoiceNumber, item.invoiceIssueDate);
                        FillInvoiceDataTable(invoice);
                        invoiceCounter++;
                    }
                }
            }

            // Rows are ordered by the number after the last '-' in the invoice number, e.g.
            // "ABC-2020-0012" sorts as 12. A number with no '-' is parsed whole, and a non-numeric
            // tail makes int.Parse throw.
            // The sorted copy replaces importDataTable, so a caller holding the previous table
            // reference does not see the order.
            return SortByInvoiceNumber();
        }

        private Invoice CreateInvoice(InvoiceType invoiceType, string invoiceNumber, DateTime issueDate)
        {
            // Import passes only HUF invoices here, and the currency is written as the fixed label
            // "Ft".
            Invoice invoice = new Invoice
            {
                InvoiceNumber = invoiceNumber,
                IsAdvance = false,
                IssueDate = issueDate,
                DeliveryDate = invoiceType.invoiceHead.invoiceDetail.invoiceDeliveryDate,
                ExpiryDate = invoiceType.invoiceHead.invoiceDetail.paymentDate,
                Currency = "Ft"
            };

            // The first summary item is cast to the normal summary type; any other summary type
            // throws InvalidCastException and aborts the import.
            SummaryNormalType sn = (SummaryNormalType)invoiceType.invoiceSummary.Items[0];
            // Totals are rounded to whole units with halves away from zero, and gross is rebuilt
            // from the rounded parts, not read: net 100.4 and VAT 27.5 give 100 and 28, so gross
            // is 128.
            invoice.NetTotal = Math.Round(sn.invoiceNetAmount, MidpointRounding.AwayFromZero);

            invoice.VatTotal = Math.Round(sn.invoiceVatAmount, MidpointRounding.AwayFromZero);
            invoice.GrossTotal = invoice.NetTotal + invoice.VatTotal;

            // XmlSerializer marks an absent optional date through the Specified flag; when that
            // flag is false the accounting delivery date is not assigned.
            if (invoiceType.invoiceHead.invoiceDetail.invoiceAccountingDeliveryDateSpecified)
                invoice.InvoiceAccountingDeliveryDate = invoiceType.invoiceHead.invoiceDetail.invoiceAccountingDeliveryDate;

            CustomerInfoType c = invoiceType.invoiceHead.customerInfo;
            // With no customer block the customer fields stay as the new Invoice holds them.
            if (c != null)
            {
                invoice.Customer.Name = c.customerName;
                // A simple address fills only zip code, city and street name, the last from the
                // free-text detail. Any address that is not simple is cast to DetailedAddressType,
                // which throws for a third type.
                SimpleAddressType simpleAddress = c.customerAddress.Item as SimpleAddressType;
                if (simpleAddress != null)
                {
                    invoice.Customer.ZipCode = simpleAddress.postalCode;
                    invoice.Customer.City = simpleAddress.city;
                    invoice.Customer.StreetName = simpleAddress.additionalAddressDetail;
                }
                else
                {
                    DetailedAddressType detailedAddress = ((DetailedAddressType)c.customerAddress.Item);
                    invoice.Customer.ZipCode = detailedAddress.postalCode;
                    invoice.Customer.City = detailedAddress.city;
                    invoice.Customer.StreetName = detailedAddress.streetName;
                    invoice.Customer.StreetType = detailedAddress.publicPlaceCategory;
                    invoice.Customer.StreetNumber = detailedAddress.number ?? string.Empty;
                    invoice.Customer.Building = detailedAddress.building ?? string.Empty;
                    invoice.Customer.StairCase = detailedAddress.staircase ?? string.Empty;
                    invoice.Customer.Floor = detailedAddress.floor ?? string.Empty;
                    invoice.Customer.Door = detailedAddress.door ?? string.Empty;
                }

                invoice.Customer.OtherId = string.Empty;
                if (c.customerTaxNumber != null)
                {
                    TaxNumberType tn = c.customerTaxNumber;
                    // The parts are joined without separators, so "12345678", "2" and "41" give
                    // "12345678241"; a null part adds nothing.
                    invoice.Customer.TaxNumber = tn.taxpayerId + tn.vatCode + tn.countyCode;
                }
            }

            SetPaymentMethod(invoiceType, invoice);

            foreach (SummaryByVatRateType item in sn.summaryByVatRate)
            {
                    // Only a percentage rate is parsed; every other kind of rate entry lands in
                    // the 0% bucket.
                    if (item.vatRate.ItemElementName == ItemChoiceType1.vatPercentage)
                    {
                        // The percentage is compared exactly as a fraction, 0.27 for 27%, and any
                        // value other than 0.05, 0.18 or 0.27 also goes to the 0% bucket.
                        double vatRate = double.Parse(item.vatRate.Item.ToString());
                        if (vatRate == 0.05)
                        {
                            ModifyOrAddVatRow(GlobalStrings.PCT_5_VAT_RATE, item, invoice);
                        }
                        else if (vatRate == 0.18)
                        {
                            ModifyOrAddVatRow(GlobalStrings.PCT_18_VAT_RATE, item, invoice);
                        }
                        else if (vatRate == 0.27)
                        {
                            ModifyOrAddVatRow(GlobalStrings.PCT_27_VAT_RATE, item, invoice);
                        }
                        else
                        {
                            ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
                        }
                    }
                    else
                    {
                        ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
                    }
            }

            return invoice;
        }

        /// <summary>
        /// Amounts are taken in HUF and each is rounded before it is added, so a bucket sums
        /// rounded values: two items of 10.5 net give 11 + 11 = 22, not 21.
        /// </summary>
        private void ModifyOrAddVatRow(string vatRate, SummaryByVatRateType item, Invoice invoice)
        {
            if (invoice.VatRows.ContainsKey(vatRate))
            {
                invoice.VatRows[vatRate].NetPrice += Math.Round(item.vatRateNetData.vatRateNetAmountHUF, MidpointRounding.AwayFromZero);
                invoice.VatRows[vatRate].VatValue += Math.Round(item.vatRateVatData.vatRateVatAmountHUF, MidpointRounding.AwayFromZero);
                invoice.VatRows[vatRate].GrossPrice += Math.Round(item.vatRateGrossData.vatRateGrossAmountHUF, MidpointRounding.AwayFromZero);
            }
            else
            {
                VatRow row = new VatRow
                {
                    VatRate = vatRate,
                    NetPrice = Math.Round(item.vatRateNetData.vatRateNetAmountHUF, MidpointRounding.AwayFromZero),
                    VatValue = Math.Round(item.vatRateVatData.vatRateVatAmountHUF, MidpointRounding.AwayFromZero),
                    GrossPrice = Math.Round(item.vatRateGrossData.vatRateGrossAmountHUF, MidpointRounding.AwayFromZero)
                };
                invoice.VatRows.Add(vatRate, row);
            }
        }

        private void SetPaymentMethod(InvoiceType invoiceType, Invoice invoice)
        {
            // Maps the payment method enum to a fixed display label; any value not listed here
            // gets the fallback label.
            switch (invoiceType.invoiceHead.invoiceDetail.paymentMethod)
            {
                case PaymentMethodType.TRANSFER: invoice.MethodOfPayment = "Átutalás"; break;
                case PaymentMethodType.CASH: invoice.MethodOfPayment = "Készpénz"; break;
                case PaymentMethodType.CARD: invoice.MethodOfPayment = "Bankkártya"; break;
                case PaymentMethodType.VOUCHER: invoice.MethodOfPayment = "Utalvány"; break;
                default: invoice.MethodOfPayment = "Egyéb"; break;
            }
        }
    }
}
