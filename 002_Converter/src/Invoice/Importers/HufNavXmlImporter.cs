/*
 * Deserializes the whole NAV XML export into invoiceData in ReadImportFile, which has to run
 * before Import because Import reads that field. Import keeps the invoices issued inside the
 * inclusive date range whose currency is blank or forint. It stops after MaxInvoiceCount of them
 * and turns each one into an Invoice, which FillInvoiceDataTable copies into the forint import
 * table. The VAT rows come from the summary's rate elements through ModifyOrAddVatRow, which a
 * subclass can override.
 */
using Converter.Common;
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Xml.Serialization;

namespace Converter.Invoice.Importers
{
    /// <summary>
    /// Reads the NAV XML invoice export; the forint invoices issued in the period become rows, in
    /// the file's order.
    /// </summary>
    public class HufNavXmlImporter : InvoiceImporter
    {
        /// <summary>
        /// Null until ReadImportFile runs; it holds every invoice of the file, including those
        /// outside the period.
        /// </summary>
        protected szamlak invoiceData;

        public HufNavXmlImporter(string fileName, DateTime startDate, DateTime endDate, bool isFreeMode) : base(fileName, startDate, endDate, isFreeMode)
        {
            importDataTable = new HufInvoiceImportDataTable();
        }

        public override void ReadImportFile()
        {
            using (FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                invoiceData = (szamlak)new XmlSerializer(typeof(szamlak)).Deserialize(fileStream);
            }
        }

        /// <summary>
        /// An invoice without a currency is a forint one.
        /// </summary>
        public override DataTable Import()
        {
            // Both date bounds are inclusive, and the null-conditional lets an invoice without the
            // optional block pass the currency test.
            var invoices = invoiceData.szamla.Where(item => item.fejlec.szladatum >= startDate && item.fejlec.szladatum <= endDate
                && (string.IsNullOrWhiteSpace(item.nem_kotelezo?.penznem) || item.nem_kotelezo.penznem == GlobalStrings.HUF_CURRENCY));

            // The filter is lazy, so Take stops reading once enough invoices match; in free mode
            // that is the first 50 matching ones.
            foreach (szamla_tipus item in invoices.Take(MaxInvoiceCount))
            {
                FillInvoiceDataTable(CreateInvoice(item));
            }

            return importDataTable;
        }

        private Invoice CreateInvoice(szamla_tipus item)
        {
            // Without the optional block, the due date falls back to the issue date and the
            // payment method is empty; with the block but a blank method, the method becomes
            // "átutalás".
            Invoice invoice = new Invoice
            {
                InvoiceNumber = item.fejlec.szlasorszam,
                IssueDate = item.fejlec.szladatum,
                DeliveryDate = item.fejlec.teljdatum,
                ExpiryDate = item.nem_kotelezo?.fiz_hatarido ?? item.fejlec.szladatum,
                MethodOfPayment = item.nem_kotelezo == null ? string.Empty : string.IsNullOrWhiteSpace(item.nem_kotelezo.fiz_mod) ? "átutalás" : item.nem_kotelezo.fiz_mod,
                Currency = "Ft",
                NetTotal = item.osszesites.vegosszeg.nettoarossz,
                GrossTotal = item.osszesites.vegosszeg.bruttoarossz,
                Customer = new Customer
                {
                    Id = item.vevo.vevokod,
                    Name = item.vevo.nev,
                    ZipCode = item.vevo.cim.iranyitoszam,
                    City = item.vevo.cim.telepules,
                    StreetName = item.vevo.cim.kozterulet_neve,
                    StreetType = item.vevo.cim.kozterulet_jellege,
                    StreetNumber = item.vevo.cim.hazszam,
                    Building = item.vevo.cim.epulet,
                    StairCase = item.vevo.cim.lepcsohaz,
                    Floor = item.vevo.cim.szint,
                    Door = item.vevo.cim.ajto,
                    TaxNumber = item.vevo.adoszam,
                    OtherId = string.Empty
                }
            };
            // The VAT total comes from the grand totals, not from the rate rows: 12700 gross and
            // 10000 net give 2700.
            invoice.VatTotal = invoice.GrossTotal - invoice.NetTotal;

            if (item.osszesites.afarovat != null)
            {
                foreach (afarovat_tipus vatItem in item.osszesites.afarovat)
                {
                    // adokulcs is divided by 100 to give the fraction GetVatRate expects: 27 gives
                    // 0.27 and the 27% key, while 10 gives 0.10, lands on the 0% row and adds to
                    // what is already there.
                    ModifyOrAddVatRow(GetVatRate(vatItem.adokulcs / 100), vatItem, invoice);
                }
            }
            else if (invoice.VatTotal == decimal.Zero)
            {
                // Without rate elements, a zero VAT total becomes one 0% row carrying the whole
                // net and gross.
                AddToVatRow(invoice, GlobalStrings.PCT_0_VAT_RATE, invoice.NetTotal, decimal.Zero, invoice.GrossTotal);
            }
            else
            {
                // Otherwise the invoice keeps no VAT rows and is marked as not a VAT record.
                invoice.IsNotVatRecord = true;
            }

            return invoice;
        }

        protected virtual void ModifyOrAddVatRow(string vatRate, afarovat_tipus item, Invoice invoice)
        {
            AddToVatRow(invoice, vatRate, item.nettoar, item.adoertek, item.bruttoar);
        }
    }
}
