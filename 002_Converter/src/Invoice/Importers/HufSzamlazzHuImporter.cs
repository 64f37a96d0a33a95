using Converter.Common;
using CsvHelper;
using CsvHelper.Configuration;
using CsvHelper.Configuration.Attributes;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;

namespace Converter.Invoice.Importers
{
    /// <summary>
    /// Reads the számlázz.hu invoice export: a semicolon separated CSV file with Hungarian numbers
    /// and dates, one line per invoice and VAT rate. Only forint invoices issued inside the date
    /// range become rows, ordered as the online invoice importers order them.
    /// </summary>
    public class HufSzamlazzHuImporter : InvoiceImporter
    {
        private static readonly CultureInfo hungarian = CultureInfo.GetCultureInfo("hu-HU");
        private List<CsvLine> lines;

        /// <summary>
        /// A line of the file; the columns are read by their header names.
        /// </summary>
        public class CsvLine
        {
            [Name("Számlaszám")]
            public string InvoiceNumber { get; set; }

            [Name("Kelt")]
            public DateTime IssueDate { get; set; }

            [Name("Teljesítés")]
            public DateTime DeliveryDate { get; set; }

            [Name("Fizetési határidő")]
            public DateTime ExpiryDate { get; set; }

            [Name("Fizetési mód")]
            public string MethodOfPayment { get; set; }

            [Name("Pénznem")]
            public string Currency { get; set; }

            [Name("Vevő neve")]
            public string CustomerName { get; set; }

            [Name("Vevő irányítószáma")]
            public string ZipCode { get; set; }

            [Name("Vevő települése")]
            public string City { get; set; }

            [Name("Vevő címe")]
            public string Address { get; set; }

            [Name("Vevő adószáma")]
            public string TaxNumber { get; set; }

            /// <summary>
            /// A percentage such as "27%", or a text such as "AAM" for the rows without VAT.
            /// </summary>
            [Name("ÁFA kulcs")]
            public string VatRate { get; set; }

            [Name("Nettó")]
            public decimal NetPrice { get; set; }

            [Name("ÁFA")]
            public decimal VatValue { get; set; }

            [Name("Bruttó")]
            public decimal GrossPrice { get; set; }
        }

        public HufSzamlazzHuImporter(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode) : base(fileName, startDate, endDate, isFreeMode)
        {
            importDataTable = new HufInvoiceImportDataTable();
        }

        public override void ReadImportFile()
        {
            CsvConfiguration configuration = new CsvConfiguration(hungarian) { Delimiter = ";" };
            using (StreamReader reader = new StreamReader(fileName))
            using (CsvReader csv = new CsvReader(reader, configuration))
            {
                lines = csv.GetRecords<CsvLine>().ToList();
            }
        }

        /// <summary>
        /// The lines of one invoice number make one invoice.
        /// </summary>
        public override DataTable Import()
        {
            var invoices = lines.Where(line => line.IssueDate >= startDate && line.IssueDate <= endDate
                    && (line.Currency == GlobalStrings.HUF_CURRENCY || line.Currency == "Ft"))
                .GroupBy(line => line.InvoiceNumber);

            foreach (var invoiceLines in invoices.Take(MaxInvoiceCount))
            {
                FillInvoiceDataTable(CreateInvoice(invoiceLines.ToList()));
            }

            return SortByInvoiceNumber();
        }

        private static Invoice CreateInvoice(List<CsvLine> invoiceLines)
        {
            CsvLine first = invoiceLines[0];
            Invoice invoice = new Invoice
            {
                InvoiceNumber = first.InvoiceNumber,
                IssueDate = first.IssueDate,
                DeliveryDate = first.DeliveryDate,
                ExpiryDate = first.ExpiryDate,
                MethodOfPayment = first.MethodOfPayment,
                Currency = "Ft",
                Customer = new Customer
                {
                    Name = first.CustomerName,
                    ZipCode = first.ZipCode,
                    City = first.City,
                    StreetName = first.Address,
                    TaxNumber = first.TaxNumber,
                    OtherId = string.Empty
                }
            };

            foreach (CsvLine line in invoiceLines)
            {
                // Rates that are not a percentage go to the 0% row.
                bool isPercentage = decimal.TryParse(line.VatRate.TrimEnd('%', ' '), NumberStyles.Number, hungarian, out decimal vatRate);
                AddToVatRow(invoice, isPercentage ? GetVatRate(vatRate / 100) : GlobalStrings.PCT_0_VAT_RATE, line.NetPrice, line.VatValue, line.GrossPrice);
            }

            invoice.NetTotal = invoice.VatRows.Values.Sum(vatRow => vatRow.NetPrice);
            invoice.VatTotal = invoice.VatRows.Values.Sum(vatRow => vatRow.VatValue);
            invoice.GrossTotal = invoice.NetTotal + invoice.VatTotal;
            return invoice;
        }
    }
}
