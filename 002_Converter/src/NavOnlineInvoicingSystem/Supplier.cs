/*
 * Flattens the supplier data of one invoice into strings. It produces a shortened name, a postal
 * code, city and address line from either the simple or the detailed address form, the tax
 * identifiers with nulls turned into empty strings, and the formatted tax numbers built by the two
 * static helpers.
 */
using Converter.Core.Schemes;
using System;
using Converter.Core;

namespace Converter.NavOnlineInvoicingSystem
{
	public class Supplier
	{
		public Supplier(SupplierInfoType supplierInfo)
		{
			Name = Utilities.ShortenCompanyName(supplierInfo.supplierName);
			
			// The address is either the simple or the detailed form. When it is neither, all three
			// address fields become empty strings.
			SimpleAddressType simpleAddress = supplierInfo.supplierAddress.Item as SimpleAddressType;

			if (simpleAddress != null)
			{
				PostalCode = simpleAddress.postalCode;
				City = simpleAddress.city;
				// The simple form's detail text is copied as it is, so it may be null, unlike the
				// detailed branch.
				AdditionalAddressDetail = simpleAddress.additionalAddressDetail;
			}
			else
			{
				DetailedAddressType detailedAddress = supplierInfo.supplierAddress.Item as DetailedAddressType;

				if (detailedAddress != null)
				{
					PostalCode = detailedAddress.postalCode;
					City = detailedAddress.city;
					AdditionalAddressDetail = CreateAdditionalAddressDetail(detailedAddress);
				}
				else
				{
					PostalCode = string.Empty;
					City = string.Empty;
					AdditionalAddressDetail = string.Empty;
				}
			}

			// Null identifiers become empty strings so callers can concatenate or compare them
			// without null checks.
			TaxpayerId = supplierInfo.supplierTaxNumber.taxpayerId ?? string.Empty;
			CommunityVatNumber = supplierInfo.communityVatNumber ?? string.Empty;
			BankAccountNumber = supplierInfo.supplierBankAccountNumber ?? string.Empty;

			FormattedTaxNumber = CreateFormattedTaxNumber(supplierInfo.supplierTaxNumber);

			// A group member tax number is optional; without one the formatted value is an empty
			// string rather than null.
			if (supplierInfo.groupMemberTaxNumber != null)
				FormattedGroupMemberTaxNumber = CreateFormattedTaxNumber(supplierInfo.groupMemberTaxNumber);
			else
				FormattedGroupMemberTaxNumber = string.Empty;
		}

		/// <summary>
		/// With this constructor the two get-only formatted tax numbers stay null.
		/// </summary>
		public Supplier()
		{
			
		}

		public String Id { get; set; }

		public String Name { get; set; }

		public String PostalCode { get; set; }

		public String City { get; set; }

		public String AdditionalAddressDetail { get; set; }

		public String TaxpayerId { get; set; }

		public String CommunityVatNumber { get; set; }

		public String BankAccountNumber { get; set; }

		public String FormattedTaxNumber { get; }

		public String FormattedGroupMemberTaxNumber { get; }

		// ----------------------------

		public string SuppliersGLA { get; set; }

		public string CostGLA { get; set; }

		// ----------------------------

		internal static string CreateAdditionalAddressDetail(DetailedAddressType address)
		{
			// Joins the non-blank parts with single spaces in a fixed order from street to lot
			// number. For example, street "Main", category "street" and number "12" give "Main
			// street 12". A blank street name with a present category leaves a leading space.
			return (string.IsNullOrWhiteSpace(address.streetName) ? string.Empty : address.streetName) +
				   (string.IsNullOrWhiteSpace(address.publicPlaceCategory) ? string.Empty : " " + address.publicPlaceCategory) +
				   (string.IsNullOrWhiteSpace(address.number) ? string.Empty : " " + address.number) +
				   (string.IsNullOrWhiteSpace(address.building) ? string.Empty : " " + address.building) +
				   (string.IsNullOrWhiteSpace(address.staircase) ? string.Empty : " " + address.staircase) +
				   (string.IsNullOrWhiteSpace(address.floor) ? string.Empty : " " + address.floor) +
				   (string.IsNullOrWhiteSpace(address.door) ? string.Empty : " " + address.door) +
				   (string.IsNullOrWhiteSpace(address.lotNumber) ? string.Empty : " " + address.lotNumber);
		}

		internal static string CreateFormattedTaxNumber(TaxNumberType taxNumber)
		{
			// Joins the non-blank parts with dashes. For example, taxpayer id "12345678", VAT code
			// "2" and county code "42" give "12345678-2-42", and with only the id the result is
			// "12345678".
			return (string.IsNullOrWhiteSpace(taxNumber.taxpayerId) ? string.Empty : taxNumber.taxpayerId) +
				   (string.IsNullOrWhiteSpace(taxNumber.vatCode) ? string.Empty : "-" + taxNumber.vatCode) +
				   (string.IsNullOrWhiteSpace(taxNumber.countyCode) ? string.Empty : "-" + taxNumber.countyCode);
		}
	}
}
