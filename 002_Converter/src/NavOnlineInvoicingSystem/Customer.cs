/*
 * Turns the service's customer block into display strings for the invoice image. The name is
 * shortened, postal code, city and address detail come from whichever address form the data
 * carries, and the tax numbers are formatted with Supplier's helpers. The constructor sets every
 * value once and the properties only expose them.
 */
using Converter.Core;
using Converter.Core.Schemes;

namespace Converter.NavOnlineInvoicingSystem
{
    /// <summary>
    /// Customer data from the service, shown on the invoice image; like Supplier, with empty
    /// strings in place of missing optional data.
    /// </summary>
    public class Customer
    {
        public Customer(CustomerInfoType customerInfo)
        {
            Name = Utilities.ShortenCompanyName(customerInfo.customerName);

            // The address item is one of two schema types. A detailed address has its detail line
            // assembled by Supplier's helper, while a simple one carries it ready-made. An item of
            // any other type, or no item, leaves all three fields empty.
            switch (customerInfo.customerAddress.Item)
            {
                case SimpleAddressType simpleAddress:
                    PostalCode = simpleAddress.postalCode;
                    City = simpleAddress.city;
                    AdditionalAddressDetail = simpleAddress.additionalAddressDetail;
                    break;

                case DetailedAddressType detailedAddress:
                    PostalCode = detailedAddress.postalCode;
                    City = detailedAddress.city;
                    AdditionalAddressDetail = Supplier.CreateAdditionalAddressDetail(detailedAddress);
                    break;

                default:
                    PostalCode = string.Empty;
                    City = string.Empty;
                    AdditionalAddressDetail = string.Empty;
                    break;
            }

            // Unlike the supplier's, the customer's tax number is optional.
            FormattedTaxNumber = customerInfo.customerTaxNumber != null ? Supplier.CreateFormattedTaxNumber(customerInfo.customerTaxNumber) : string.Empty;
            FormattedGroupMemberTaxNumber = customerInfo.groupMemberTaxNumber != null ? Supplier.CreateFormattedTaxNumber(customerInfo.groupMemberTaxNumber) : string.Empty;
            // The community VAT number is kept exactly as given, with no formatting.
            CommunityVatNumber = customerInfo.communityVatNumber ?? string.Empty;
        }

        public string Name { get; }

        public string PostalCode { get; }

        public string City { get; }

        public string AdditionalAddressDetail { get; }

        public string FormattedTaxNumber { get; }

        public string FormattedGroupMemberTaxNumber { get; }

        public string CommunityVatNumber { get; }
    }
}
