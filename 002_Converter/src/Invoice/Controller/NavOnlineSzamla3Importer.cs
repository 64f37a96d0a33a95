/*
 * Turns an XML export of NAV online invoices (schema version 3) into a HUF invoice data table.
 * ReadImportFile deserializes the whole file into the invoiceData field, and Import must run after
 * it, because Import walks that field and would throw on null. Import keeps only invoice-type
 * entries issued inside the date range in HUF, and in free mode stops after 50 of them.
 * CreateInvoice maps each kept entry to an Invoice, with SetPaymentMethod and ModifyOrAddVatRow
 * filling in payment and per-rate VAT data. The results are then handed to FillInvoiceDataTable,
 * and the rows are sorted by invoice number.
 */
using Converter.Common;
using Converter.Invoice.Importers;
using System;
using System.Data;
using System.Linq;
using System.IO;
using System.Xml.Serialization;

namespace Converter.Invoice.Controller
{
    public class NavOnlineSzamla3Importer : InvoiceImporter
    {
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        public NavOnlineSzamla3Importer(string fajlNev, DateTime kezdoDatum, DateTime vegDatum, bool freeVerzio)
        : base(fajlNev, kezdoDatum, vegDatum, freeVerzio)
        {
            // Replaces the inherited import table with a HUF-specific one before any rows are
            // added.
            importDataTable = new HufInvoiceImportDataTable();
        }

        /// <summary>
        /// Null until ReadImportFile succeeds, then holds every entry in the file; Import only
        /// reads it.
        /// </summary>
        NavOnlineInvoices invoiceData;

        /// <summary>
        /// The root element name and namespace must match the file exactly, or Deserialize throws
        /// an InvalidOperationException.
        /// </summary>
        [System.Xml.Serialization.XmlRootAttribute("Invoices", Namespace = "http://schemas.nav.gov.hu/dto/invoices", IsNullable = false)]
        public class NavOnlineInvoices
        {
            /// <summary>
            /// Each repeated "invoice" child element under the root becomes one entry of this
            /// array.
            /// </summary>
            [System.Xml.Serialization.XmlElementAttribute("invoice")]
            public NavOnlineSzamlaSema3.InvoiceData[] NavOnlineInvoice { get; set; }
        }

        override public void ReadImportFile()
        {
            try
            {
                // FileMode.Open throws if the file does not exist, and the using block closes the
                // stream even when deserialization fails.
                using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                {
                    XmlSerializer serializer = new XmlSerializer(typeof(NavOnlineInvoices));
                    invoiceData = (NavOnlineInvoices)serializer.Deserialize(fileStream);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and then rethrown, so the caller still sees the import fail.
                log.Error(ex);
                throw ex;
            }
        }

        override public DataTable Import()
        {
            int invoiceCount = 0;

            // The loop variable shadows the field of the same name, so the field has to be reached
            // through this.
            foreach (NavOnlineSzamlaSema3.InvoiceData invoiceData in this.invoiceData.NavOnlineInvoice)
            {
                //Not supported mode, workaround with "as" isn't logical because of more at Xsd.cs, so use this.
                if (invoiceData.invoiceMain.Items[0] is NavOnlineSzamlaSema3.InvoiceType)
                {
                    //Cast again for more precise tipes.
                    NavOnlineSzamlaSema3.InvoiceType invoiceType = invoiceData.invoiceMain.Items[0] as NavOnlineSzamlaSema3.InvoiceType;

                    string currencyCode = invoiceType.invoiceHead.invoiceDetail.currencyCode;

                    // Both date bounds are inclusive and compare full DateTime values, including
                    // any time part.
                    if (invoiceData.invoiceIssueDate >= startDate &&
                        invoiceData.invoiceIssueDate <= endDate &&
                        currencyCode == "HUF"
                        )
                    {
                        // Only invoices that passed the filters are counted, and break ends the
                        // whole loop, so free mode yields at most 50 invoices.
                        if (isFreeMode && invoiceCount == 50)
                        {
                            break;
                        }

                        // Number and issue date come from the outer wrapper, while all other data
                        // comes from the inner invoice type.
                        Invoice invoice = CreateInvoice(invoiceType, invoiceData.invoiceNumber, invoiceData.invoiceIssueDate);
                        FillInvoiceDataTable(invoice);

                        invoiceCount++;
                    }
                }
            }

            // Sorts by the numeric part after the last hyphen, so "ABC-2024-10" comes after
            // "ABC-2024-9". Every kept invoice number must end in an integer after its last
            // hyphen, otherwise int.Parse throws and the whole import fails.
            // The sorted rows are copied into a new table, so the field now points to a new
            // table.
            return SortByInvoiceNumber();
        }

        private Invoice CreateInvoice(NavOnlineSzamlaSema3.InvoiceType invoiceType, string invoiceNumber, DateTime issueDate)
        {
            Invoice invoice = new Invoice();

            invoice.InvoiceNumber = invoiceNumber;
            // Every invoice from this source is marked as not an advance invoice.
            invoice.IsAdvance = false;

            invoice.IssueDate = issueDate;
            invoice.DeliveryDate = invoiceType.invoiceHead.invoiceDetail.invoiceDeliveryDate;
            invoice.ExpiryDate = invoiceType.invoiceHead.invoiceDetail.paymentDate;

            // Every kept invoice is in HUF, so the currency label is fixed.
            invoice.Currency = "Ft";

            //Calculating Total Amounts from invoice summary
            NavOnlineSzamlaSema3.SummaryNormalType summary = (NavOnlineSzamlaSema3.SummaryNormalType)invoiceType.invoiceSummary.Items[0];
            invoice.NetTotal = Math.Round(summary.invoiceNetAmount, MidpointRounding.AwayFromZero);
            invoice.VatTotal = Math.Round(summary.invoiceVatAmount, MidpointRounding.AwayFromZero);
            // Gross is the sum of the rounded net and VAT, not the file's own gross figure: net
            // 1000.4 rounds to 1000 and VAT 270.5 rounds away from zero to 271, giving 1271.
            invoice.GrossTotal = invoice.NetTotal + invoice.VatTotal;

            // The date is copied only when its Specified flag is set; otherwise it keeps its
            // default.
            if (invoiceType.invoiceHead.invoiceDetail.invoiceAccountingDeliveryDateSpecified)
            {
                invoice.InvoiceAccountingDeliveryDate = invoiceType.invoiceHead.invoiceDetail.invoiceAccountingDeliveryDate;
            }

            NavOnlineSzamlaSema3.CustomerInfoType customer = invoiceType.invoiceHead.customerInfo;

            if (customer != null)
            {
                // For private persons no customer data is copied, so the customer fields keep
                // whatever the Invoice already holds.
                if (customer.customerVatStatus != NavOnlineSzamlaSema3.CustomerVatStatusType.PRIVATE_PERSON)
                {
                    invoice.Customer.Name = customer.customerName;

                    // Any address that is not a simple address is cast to the detailed type below.
                    if (customer.customerAddress.Item is NavOnlineSzamlaSema3.SimpleAddressType)
                    {
                        NavOnlineSzamlaSema3.SimpleAddressType simpleAddress = customer.customerAddress.Item as NavOnlineSzamlaSema3.SimpleAddressType;

                        invoice.Customer.ZipCode = simpleAddress.postalCode;
                        invoice.Customer.City = simpleAddress.city;
                        invoice.Customer.StreetName = simpleAddress.additionalAddressDetail;
                    }
                    else
                    {
                        NavOnlineSzamlaSema3.DetailedAddressType detailedAddress = (NavOnlineSzamlaSema3.DetailedAddressType)customer.customerAddress.Item;

                        invoice.Customer.ZipCode = detailedAddress.postalCode;
                        invoice.Customer.City = detailedAddress.city;
                        invoice.Customer.StreetName = detailedAddress.streetName;
                        invoice.Customer.StreetType = detailedAddress.publicPlaceCategory;

                        // Missing optional address parts become empty strings instead of null.
                        invoice.Customer.StreetNumber = detailedAddress.number ?? string.Empty;
                        invoice.Customer.Building = detailedAddress.building ?? string.Empty;
                        invoice.Customer.StairCase = detailedAddress.staircase ?? string.Empty;
                        invoice.Customer.Floor = detailedAddress.floor ?? string.Empty;
                        invoice.Customer.Door = detailedAddress.door ?? string.Empty;
                    }

                    invoice.Customer.OtherId = string.Empty;

                    // A tax number is built only for domestic customers whose VAT data holds a tax
                    // number choice; all others get an empty string.
                    if (customer.customerVatStatus == NavOnlineSzamlaSema3.CustomerVatStatusType.DOMESTIC
                        && customer.customerVatData != null
                        && customer.customerVatData.ItemElementName == NavOnlineSzamlaSema3.ItemChoiceType.customerTaxNumber
                        )
                    {
                        NavOnlineSzamlaSema3.CustomerTaxNumberType taxNumber = (NavOnlineSzamlaSema3.CustomerTaxNumberType)customer.customerVatData.Item;
                        // The parts are joined with no separators, so "12345678", "2" and "41"
                        // give "12345678241".
                        invoice.Customer.TaxNumber = taxNumber.taxpayerId + taxNumber.vatCode + taxNumber.countyCode;
                    }
                    else
                    {
                        invoice.Customer.TaxNumber = "";
                    }
                }
                else
                {
                    //Can be empty for reciept.
                }
            }

            SetPaymentMethod(invoiceType, invoice);

            // Several summary entries can map to the same key, for example two unlisted rates that
            // both land on the 0% row, so ModifyOrAddVatRow adds them up.
            foreach (var item in summary.summaryByVatRate)
            {
                if (item.vatRate.ItemElementName == NavOnlineSzamlaSema3.ItemChoiceType2.vatPercentage)
                {
                    // The rate is stored as a fraction, so 0.27 selects the 27% row; a percentage
                    // not listed, such as 0.1, falls into the 0% row.
                    switch (double.Parse(item.vatRate.Item.ToString()))
                    {
                        case 0.27:
                            ModifyOrAddVatRow(GlobalStrings.PCT_27_VAT_RATE, item, invoice);
                            break;

                        case 0.18:
                            ModifyOrAddVatRow(GlobalStrings.PCT_18_VAT_RATE, item, invoice);
                            break;

                        case 0.05:
                            ModifyOrAddVatRow(GlobalStrings.PCT_5_VAT_RATE, item, invoice);
                            break;

                        default:
                            ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
                            break;
                    }
                }
                else
                {
                    // Rates given in any form other than a percentage are all booked on the 0%
                    // row.
                    ModifyOrAddVatRow(GlobalStrings.PCT_0_VAT_RATE, item, invoice);
                }
            }

            return invoice;
        }

        /// <summary>
        /// Merges one summary entry into the invoice's VAT rows, keyed by rate label: it adds to an
        /// existing row or creates a new one.
        /// </summary>
        private void ModifyOrAddVatRow(string vatRate, NavOnlineSzamlaSema3.SummaryByVatRateType item, Invoice invoice)
        {
            if (invoice.VatRows.ContainsKey(vatRate))
            {
                // Each amount is rounded separately before it is added, so a row's total is a sum
                // of rounded values.
                invoice.VatRows[vatRate].NetPrice += Math.Round(item.vatRateNetData.vatRateNetAmountHUF, MidpointRounding.AwayFromZero);
                invoice.VatRows[vatRate].VatValue += Math.Round(item.vatRateVatData.vatRateVatAmountHUF, MidpointRounding.AwayFromZero);
                invoice.VatRows[vatRate].GrossPrice += Math.Round(item.vatRateGrossData.vatRateGrossAmountHUF, MidpointRounding.AwayFromZero);
            }
            else
            {
                VatRow newVatRow = new VatRow
                {
                    VatRate = vatRate,
                    NetPrice = Math.Round(item.vatRateNetData.vatRateNetAmountHUF, MidpointRounding.AwayFromZero),
                    VatValue = Math.Round(item.vatRateVatData.vatRateVatAmountHUF, MidpointRounding.AwayFromZero),
                    GrossPrice = Math.Round(item.vatRateGrossData.vatRateGrossAmountHUF, MidpointRounding.AwayFromZero)
                };

                invoice.VatRows.Add(vatRate, newVatRow);
            }
        }

        private void SetPaymentMethod(NavOnlineSzamlaSema3.InvoiceType invoiceType, Invoice invoice)
        {
            // Maps the four known payment methods to fixed labels; a missing or any other method
            // gets the default label.
            switch (invoiceType.invoiceHead.invoiceDetail.paymentMethod)
            {
                case NavOnlineSzamlaSema3.PaymentMethodType.TRANSFER:
                    invoice.MethodOfPayment = "Átutalás";
                    break;

                case NavOnlineSzamlaSema3.PaymentMethodType.CASH:
                    invoice.MethodOfPayment = "Készpénz";
                    break;

                case NavOnlineSzamlaSema3.PaymentMethodType.CARD:
                    invoice.MethodOfPayment = "Bankkártya";
                    break;

                case NavOnlineSzamlaSema3.PaymentMethodType.VOUCHER:
                    invoice.MethodOfPayment = "Utalvány";
                    break;

                default:
                    invoice.MethodOfPayment = "Egyéb";
                    break;
            }
        }
    }
}
