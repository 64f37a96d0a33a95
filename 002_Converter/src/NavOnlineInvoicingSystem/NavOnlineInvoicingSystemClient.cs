/*
 * Turns each request object the factory builds into XML, posts it to the service address joined
 * with a resource path, and reads the XML answer back into a response type. The shared Post step
 * handles transport and errors for all three public calls, and the class keeps only the factory.
 * Digests are listed first, page by page. Each invoice's full data can then be asked for by the
 * invoice number and supplier tax number in its digest.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using Converter.Core;
using Converter.Core.Schemes;

namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// Sends the factory's requests to the NAV online invoicing service (API 2.0). An error answer of
    /// the service is thrown as a WebException carrying the service's message.
    /// </summary>
    public class NavOnlineInvoicingSystemClient
    {
        private readonly NavOnlineInvoicingSystemRequestFactory requestFactory;

        public NavOnlineInvoicingSystemClient(NavOnlineInvoicingSystemRequestFactory requestFactory)
        {
            this.requestFactory = requestFactory;
        }

        /// <summary>
        /// Succeeds only when the service accepts the technical user's data.
        /// </summary>
        public void TokenExchange()
        {
            // The response is read but dropped, so success means only that Post did not throw.
            Post<TokenExchangeRequest, TokenExchangeResponse>(Configurations.TOKEN_EXCHANGE_RESOURCE, requestFactory.GetTokenExchangeRequest());
        }

        /// <summary>
        /// The incoming invoices issued in the period, read page by page.
        /// </summary>
        public List<InvoiceDigestType> QueryInvoiceDigests(DateTime from, DateTime to)
        {
            var digests = new List<InvoiceDigestType>();
            var page = 1;
            InvoiceDigestResultType result;
            // The loop compares before it increments: with availablePage 3, pages 1, 2 and 3 are
            // fetched and 3 < 3 ends it. An availablePage of 0 or 1 still makes exactly one
            // request.
            do
            {
                result = Post<QueryInvoiceDigestRequest, QueryInvoiceDigestResponse>(Configurations.QUERY_INVOICE_DIGEST_RESOURCE,
                    requestFactory.GetQueryInvoiceDigestRequest(from, to, page)).invoiceDigestResult;
                // A page without digests may carry a null array, which AddRange would reject.
                digests.AddRange(result.invoiceDigest ?? new InvoiceDigestType[0]);
            }
            while (page++ < result.availablePage);
            return digests;
        }

        /// <summary>
        /// Null when the service holds no data for the invoice.
        /// </summary>
        public InvoiceData QueryInvoiceData(InvoiceDigestType digest)
        {
            var result = Post<QueryInvoiceDataRequest, QueryInvoiceDataResponse>(Configurations.QUERY_INVOICE_DATA_RESOURCE,
                requestFactory.GetQueryInvoiceDataRequest(digest.invoiceNumber, digest.supplierTaxNumber)).invoiceDataResult;
            if (result == null)
            {
                return null;
            }
            // The invoice arrives as bytes: zipped when the indicator says so, otherwise the XML
            // as UTF-8 text.
            return Utilities.Deserialize<InvoiceData>(result.compressedContentIndicator
                ? Utilities.Unzip(result.invoiceData)
                : Encoding.UTF8.GetString(result.invoiceData));
        }

        private static TResponse Post<TRequest, TResponse>(string resource, TRequest request)
        {
            // Each call makes and disposes its own client, so no client outlives one request.
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/xml";
                try
                {
                    return Utilities.Deserialize<TResponse>(client.UploadString(Configurations.BASE_URL + resource, Utilities.Serialize(request)));
                }
                catch (WebException exception) when (exception.Response != null)
                {
                    // Only HTTP errors that came with a response reach this point. The service's
                    // error body is read so its message and code can be shown, and the first
                    // exception is kept as the inner one.
                    using (var reader = new StreamReader(exception.Response.GetResponseStream()))
                    {
                        var result = Utilities.Deserialize<GeneralErrorResponse>(reader.ReadToEnd()).result;
                        throw new WebException($"A NAV Online Számla rendszer hibát jelzett: {result.message} ({result.errorCode})",
                            exception, WebExceptionStatus.ProtocolError, exception.Response);
                    }
                }
            }
        }
    }
}
