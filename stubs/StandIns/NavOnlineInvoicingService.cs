// Stand-in for the NAV online invoicing service (Online Számla API 2.0): token exchange, invoice digest
// and invoice data (always gzip-compressed), answered from the InvoiceData XML files of the nav-invoices
// folder. The technical users are in its users.csv (taxpayer id;login;password;XML signing key); every
// request's login, SHA-512 password hash and SHA3-512 request signature are checked as the service does.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Org.BouncyCastle.Crypto.Digests;

namespace StandIns
{
    public static class NavOnlineInvoicingService
    {
        private static readonly XNamespace api = "http://schemas.nav.gov.hu/OSA/2.0/api";
        private static readonly XNamespace data = "http://schemas.nav.gov.hu/OSA/2.0/data";
        private static readonly string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "nav-invoices");
        // Small, so that the sample invoices span more than one page.
        private const int PAGE_SIZE = 2;

        public static void AddRoutes(Dictionary<string, Action<HttpListenerContext>> routes)
        {
            routes.Add("/invoiceService/v2/tokenExchange", context => Answer(context, (request, taxNumber) => new[]
            {
                new XElement(api + "encodedExchangeToken", Convert.ToBase64String(Guid.NewGuid().ToByteArray())),
                new XElement(api + "tokenValidityFrom", DateTime.UtcNow),
                new XElement(api + "tokenValidityTo", DateTime.UtcNow.AddMinutes(5))
            }));
            routes.Add("/invoiceService/v2/queryInvoiceDigest", context => Answer(context, QueryInvoiceDigest));
            routes.Add("/invoiceService/v2/queryInvoiceData", context => Answer(context, QueryInvoiceData));
        }

        private static XElement[] QueryInvoiceDigest(XElement request, string taxNumber)
        {
            var dates = request.Descendants(api + "invoiceIssueDate").Single();
            var dateFrom = DateTime.Parse(Value(dates, "dateFrom"));
            var dateTo = DateTime.Parse(Value(dates, "dateTo"));
            var invoices = (from invoice in Invoices(Value(request, "invoiceDirection"), taxNumber)
                            let issueDate = DateTime.Parse(invoice.Element(data + "invoiceIssueDate").Value)
                            where dateFrom <= issueDate && issueDate <= dateTo
                            orderby issueDate
                            select invoice).ToList();
            var page = int.Parse(Value(request, "page"));
            return new[]
            {
                new XElement(api + "invoiceDigestResult",
                    new XElement(api + "currentPage", page),
                    new XElement(api + "availablePage", (invoices.Count + PAGE_SIZE - 1) / PAGE_SIZE),
                    invoices.Skip((page - 1) * PAGE_SIZE).Take(PAGE_SIZE).Select(i => new XElement(api + "invoiceDigest",
                        new XElement(api + "invoiceNumber", i.Element(data + "invoiceNumber").Value),
                        new XElement(api + "invoiceOperation", "CREATE"),
                        new XElement(api + "invoiceCategory", i.Descendants(data + "invoiceCategory").First().Value),
                        new XElement(api + "invoiceIssueDate", i.Element(data + "invoiceIssueDate").Value),
                        new XElement(api + "supplierTaxNumber", TaxpayerId(i, "supplierTaxNumber")),
                        new XElement(api + "supplierName", i.Descendants(data + "supplierName").First().Value),
                        new XElement(api + "insDate", File.GetLastWriteTimeUtc(i.Annotation<string>())))))
            };
        }

        private static XElement[] QueryInvoiceData(XElement request, string taxNumber)
        {
            var query = request.Element(api + "invoiceNumberQuery");
            var invoice = Invoices(Value(query, "invoiceDirection"), taxNumber).FirstOrDefault(i =>
                i.Element(data + "invoiceNumber").Value == Value(query, "invoiceNumber") && TaxpayerId(i, "supplierTaxNumber") == Value(query, "supplierTaxNumber"));
            if (invoice == null)
            {
                return new XElement[0];
            }
            using (var compressed = new MemoryStream())
            {
                using (var gzip = new GZipStream(compressed, CompressionMode.Compress))
                {
                    var bytes = File.ReadAllBytes(invoice.Annotation<string>());
                    gzip.Write(bytes, 0, bytes.Length);
                }
                return new[]
                {
                    new XElement(api + "invoiceDataResult",
                        new XElement(api + "invoiceData", Convert.ToBase64String(compressed.ToArray())),
                        new XElement(api + "compressedContentIndicator", true))
                };
            }
        }

        /// <summary>
        /// The invoices where the taxpayer is the customer (INBOUND) or the supplier (OUTBOUND); each
        /// carries its file name as annotation.
        /// </summary>
        private static IEnumerable<XElement> Invoices(string direction, string taxNumber)
        {
            return Directory.GetFiles(folder, "*.xml").Select(file =>
            {
                var invoice = XElement.Load(file);
                invoice.AddAnnotation(file);
                return invoice;
            }).Where(i => TaxpayerId(i, direction == "INBOUND" ? "customerTaxNumber" : "supplierTaxNumber") == taxNumber);
        }

        private static string TaxpayerId(XElement invoice, string taxNumberElement)
        {
            return invoice.Descendants(data + taxNumberElement).FirstOrDefault()?.Element(data + "taxpayerId").Value;
        }

        private static string Value(XElement element, string name) => element.Element(api + name)?.Value;

        /// <summary>
        /// Checks the user, then answers with the operation's elements after the header, result and
        /// software, or with a GeneralErrorResponse.
        /// </summary>
        private static void Answer(HttpListenerContext context, Func<XElement, string, XElement[]> operation)
        {
            var request = XElement.Load(context.Request.InputStream);
            var header = request.Element(api + "header");
            var user = request.Element(api + "user");
            var technicalUser = File.ReadAllLines(Path.Combine(folder, "users.csv")).Select(l => l.Split(';'))
                .FirstOrDefault(u => u[0] == Value(user, "taxNumber") && u[1] == Value(user, "login"));
            var timestamp = XmlConvert.ToDateTime(Value(header, "timestamp"), XmlDateTimeSerializationMode.Utc);

            string errorCode = null, message = null;
            if (technicalUser == null || Hex(SHA512.Create().ComputeHash(Encoding.UTF8.GetBytes(technicalUser[2]))) != Value(user, "passwordHash"))
            {
                errorCode = "INVALID_SECURITY_USER";
                message = "Helytelen authentikációs adatok";
            }
            else if (Sha3(Value(header, "requestId") + timestamp.ToString("yyyyMMddHHmmss") + technicalUser[3]) != Value(user, "requestSignature"))
            {
                errorCode = "INVALID_REQUEST_SIGNATURE";
                message = "Helytelen kérés aláírás";
            }

            var response = new XElement(api + (errorCode == null ? request.Name.LocalName.Replace("Request", "Response") : "GeneralErrorResponse"),
                new XElement(api + "header",
                    header.Element(api + "requestId"),
                    new XElement(api + "timestamp", DateTime.UtcNow),
                    header.Element(api + "requestVersion"),
                    header.Element(api + "headerVersion")),
                new XElement(api + "result",
                    new XElement(api + "funcCode", errorCode == null ? "OK" : "ERROR"),
                    errorCode == null ? null : new XElement(api + "errorCode", errorCode),
                    errorCode == null ? null : new XElement(api + "message", message)),
                request.Element(api + "software"),
                errorCode == null ? operation(request, technicalUser[0]) : null);

            var body = Encoding.UTF8.GetBytes(response.ToString());
            context.Response.StatusCode = errorCode == null ? 200 : 400;
            context.Response.ContentType = "application/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        private static string Sha3(string text)
        {
            var digest = new Sha3Digest(512);
            var bytes = Encoding.UTF8.GetBytes(text);
            digest.BlockUpdate(bytes, 0, bytes.Length);
            var hash = new byte[digest.GetDigestSize()];
            digest.DoFinal(hash, 0);
            return Hex(hash);
        }

        private static string Hex(byte[] bytes) => BitConverter.ToString(bytes).Replace("-", "");
    }
}
