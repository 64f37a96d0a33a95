/*
 * Wraps one source invoice line as a read-only view. Each property reads the wrapped line on
 * demand and replaces missing optional values with a fixed fallback: "-", zero, an empty string or
 * null.
 */
using System;
using Converter.Core.Schemes;

namespace Converter.NavOnlineInvoicingSystem
{
    public class InvoiceLine
    {
        private readonly LineType lineType;

        public InvoiceLine(LineType lineType)
        {
            this.lineType = lineType;
        }

		public String Number
		{
			get
			{
				return lineType.lineNumber;
			}
		}

									
		public Boolean IsAdvance
		{
			get
			{
				return lineType.advanceIndicator;
			}
		}

									
		public String Description
		{
			get
			{
				return lineType.lineDescription ?? string.Empty;
			}
		}

									
		public decimal Quantity
		{
			get
			{
				// An unspecified quantity reads as zero, so it cannot be told apart from an
				// explicit zero.
				if (lineType.quantitySpecified)
					return lineType.quantity;
				return decimal.Zero;
			}
		}

									
		public String UnitOfMeasure
		{
			get
			{
				// Known units map to fixed Hungarian display names. OWN uses the line's own
				// free-text unit, and anything unrecognised or missing gives "-".
				if (!lineType.unitOfMeasureSpecified)
					return "-";

				switch (lineType.unitOfMeasure)
				{
					case UnitOfMeasureType.PIECE:
						return "darab";

					case UnitOfMeasureType.KILOGRAM:
						return "kilogramm";

					case UnitOfMeasureType.TON:
						return "tonna";

					case UnitOfMeasureType.KWH:
						return "kilowatt óra";

					case UnitOfMeasureType.DAY:
						return "nap";

					case UnitOfMeasureType.HOUR:
						return "óra";

					case UnitOfMeasureType.MINUTE:
						return "perc";

					case UnitOfMeasureType.MONTH:
						return "hónap";

					case UnitOfMeasureType.LITER:
						return "liter";

					case UnitOfMeasureType.KILOMETER:
						return "kilométer";

					case UnitOfMeasureType.CUBIC_METER:
						return "köbméter";

					case UnitOfMeasureType.METER:
						return "méter";

					case UnitOfMeasureType.LINEAR_METER:
						return "folyóméter";

					case UnitOfMeasureType.CARTON:
						return "karton";

					case UnitOfMeasureType.PACK:
						return "csomag";

					case UnitOfMeasureType.OWN:
						return lineType.unitOfMeasureOwn ?? "-";

					default:
						return "-";
				}
			}
		}

									
		public decimal LineVatRate
		{
			get
			{
                // Returns a percentage only when the line carries normal amounts with a percentage
                // rate, for example 0.27 gives 27. Exempt, reverse-charge and other rate kinds
                // give zero.
                if (lineType.Item != null)
                {
                    LineAmountsNormalType lineAmountNormalType = lineType.Item as LineAmountsNormalType;

                    if (lineAmountNormalType != null && 
                        lineAmountNormalType.lineVatRate.ItemElementName == ItemChoiceType1.vatPercentage)
                        return decimal.Parse(lineAmountNormalType.lineVatRate.Item.ToString()) * 100;
                }
                return decimal.Zero;
			}
		}

									
		public decimal? UnitPrice
		{
			get
			{
			    return lineType.unitPriceSpecified ? lineType.unitPrice : (decimal?) null;
			}
		}

									
		public decimal? NetAmount
		{
			get
			{
                LineAmountsNormalType lineAmountNormalType = lineType.Item as LineAmountsNormalType;
                // Null when the line's amounts are not the normal amounts type, for example on a
                // simplified invoice line.
                return lineAmountNormalType?.lineNetAmountData.lineNetAmount;
			}
		}
	}
}
