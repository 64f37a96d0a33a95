/*
 * Builds the request objects sent to the online invoicing API: token exchange, an invoice digest
 * query by date range, and an invoice data query by number. Both queries ask for inbound invoices.
 * Each request gets a fresh basic header, and the user header is signed with that same header's
 * request id and timestamp. The header must therefore be created first and passed along, not
 * regenerated. Credentials come either from a Company or from the four strings given directly.
 */
using Converter.Core.Models;
using Converter.Core.Schemes;
using Org.BouncyCastle.Crypto.Digests;
using System;
using System.Text;
using System.Security.Cryptography;

namespace Converter.NavOnlineInvoicingSystem
{
    public class NavOnlineInvoicingSystemRequestFactory
    {
        private readonly string taxpayerId;
        private readonly string loginName;
        private readonly string password;
        private readonly string xmlSignatureKey;
        /// <summary>
        /// Static, so every factory instance draws request-id suffixes from the same generator.
        /// </summary>
        private static readonly Random rnd = new Random();

        public NavOnlineInvoicingSystemRequestFactory(Company company)
        {
            taxpayerId = company.TaxpayerId;
            loginName = company.LoginNameOnlineInvoice;
            password = company.PasswordOnlineInvoice;
            xmlSignatureKey = company.XmlSignatureKeyOnlineInvoice;
        }

        public NavOnlineInvoicingSystemRequestFactory(string taxpayerId, string loginName, string password, string xmlSignatureKey)
        {
            this.taxpayerId = taxpayerId;
            this.loginName = loginName;
            this.password = password;
            this.xmlSignatureKey = xmlSignatureKey;
        }

        public TokenExchangeRequest GetTokenExchangeRequest()
        {
            BasicHeaderType header = GetBasicHeaderType();
            return new TokenExchangeRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType()
            };
        }

        /// <summary>
        /// page selects one page of the digest result; the date interval goes in as the mandatory
        /// query parameter.
        /// </summary>
        public QueryInvoiceDigestRequest GetQueryInvoiceDigestRequest(DateTime from, DateTime to, int page)
        {
            BasicHeaderType header = GetBasicHeaderType();
            return new QueryInvoiceDigestRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType(),
                page = page,
                invoiceDirection = InvoiceDirectionType.INBOUND,
                invoiceQueryParams = new InvoiceQueryParamsType
                {
                    mandatoryQueryParams = new MandatoryQueryParamsType
                    {
                        Item = new DateIntervalParamType
                        {
                            dateFrom = from,
                            dateTo = to
                        }
                    }
                }
            };
        }

        /// <summary>
        /// The invoice is identified by its number together with the supplier's tax number, as an
        /// inbound invoice.
        /// </summary>
        public QueryInvoiceDataRequest GetQueryInvoiceDataRequest(String invoiceNumber, String taxNumber)
        {
            BasicHeaderType header = GetBasicHeaderType();
            return new QueryInvoiceDataRequest
            {
                header = header,
                user = GetUserHeaderType(header),
                software = GetSoftwareType(),
                invoiceNumberQuery = new InvoiceNumberQueryType
                {
                    invoiceNumber = invoiceNumber,
                    invoiceDirection = InvoiceDirectionType.INBOUND,
                    supplierTaxNumber = taxNumber
                }
            };
        }

        private BasicHeaderType GetBasicHeaderType()
        {
            DateTime now = DateTime.UtcNow;
            // Formatting and parsing back truncates the time to whole milliseconds. Parsing the
            // "Z" string yields local time, which ToUniversalTime turns back into UTC.
            now = DateTime.Parse(now.ToString("yyyy-MM-ddTHH:mm:ss.fffZ"));
            return new BasicHeaderType
            {
                requestId = GenerateRequestId(),
                timestamp = now.ToUniversalTime(),
                requestVersion = RequestVersionType.Item20,
                headerVersionSpecified = true,
                headerVersion = HeaderVersionType.Item10
            };
        }

        private UserHeaderType GetUserHeaderType(BasicHeaderType basicHeaderType)
        {
            // The signature input is the request id, then the header timestamp to the second in
            // yyyyMMddHHmmss form, then the signature key. Changing any of these after signing
            // would make the signature invalid.
            var signatureText =
                basicHeaderType.requestId +
                basicHeaderType.timestamp.ToString("yyyyMMddHHmmss") +
                xmlSignatureKey;

            return new UserHeaderType
            {
                login = loginName,
                passwordHash = GeneratePasswordHash(password),
                taxNumber = taxpayerId,
                requestSignature = GenerateRequestSignature(signatureText)
            };
        }

        private SoftwareType GetSoftwareType()
        {
            // Fixed software identity values sent with every request; only the main version comes
            // from Program.versionNumber.
            return new SoftwareType
            {
                softwareId = "KONVERTER2020XXXXX",
                softwareName = "Konverter 2020",
                softwareOperation = SoftwareOperationType.LOCAL_SOFTWARE,
                softwareMainVersion = Program.versionNumber, 
                softwareDevName = "Example Software Kft.",
                softwareDevContact = "info@devcompany.example"
            };
        }

        /// <summary>
        /// "FS", then a 17-digit local timestamp down to milliseconds, then a 7-digit random
        /// number, which gives 26 characters in total.
        /// </summary>
        private String GenerateRequestId()
        {
            // A requestId mezőt az adószámmal együtt 30 napon keresztül minden beküldés esetén ellenőrizni kell, hogy egyedi-e. Ha nem egyedi, akkor duplikált beküldésként számoljuk.
            return "FS" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + rnd.Next(1000000, 9999999);
        }

        /// <summary>
        /// SHA-512 of the UTF-8 password, written as 128 uppercase hex characters with the dashes
        /// removed.
        /// </summary>
        private String GeneratePasswordHash(String password)
        {
            return BitConverter.ToString(new SHA512Managed().ComputeHash(Encoding.UTF8.GetBytes(password))).Replace("-", "");
        }

        /// <summary>
        /// SHA3-512 from BouncyCastle, fed the UTF-8 text in one block, and returned as 128
        /// uppercase hex characters.
        /// </summary>
        private String GenerateRequestSignature(String text)
        {
            KeccakDigest digest = new Sha3Digest(512);
            var inputBytes = Encoding.UTF8.GetBytes(text);
            digest.BlockUpdate(inputBytes, 0, inputBytes.Length);
            var hashText = new byte[digest.GetDigestSize()];
            digest.DoFinal(hashText, 0);

            return BitConverter.ToString(hashText).Replace("-", "").ToUpper();
        }
    }
}
