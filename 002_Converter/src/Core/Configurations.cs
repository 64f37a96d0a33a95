/*
 * Holds the fixed settings shared across the program: the NAV online invoice service address and
 * resource paths, VAT rate keys, payment method names, and account and collector codes. Every
 * member is a static readonly string or string array, set once when the class is first used and
 * never changed after that.
 */
using System;
using System.Windows.Forms;

namespace Converter.Core
{
    public class Configurations
    {
        /// <summary>
        /// The NavOnlineBaseUrl app setting overrides everything. Only when that setting is missing
        /// does Program.CONNECT_NAV_ONLINE_TEST_SYSTEM choose between the test host and the
        /// production host. The value is read once, so changing the config file takes effect only
        /// after a restart.
        /// </summary>
        public static readonly string BASE_URL = System.Configuration.ConfigurationManager.AppSettings["NavOnlineBaseUrl"] ?? (Program.CONNECT_NAV_ONLINE_TEST_SYSTEM ? "https://api-test.onlineszamla.nav.gov.hu/" : "https://api.onlineszamla.nav.gov.hu/");
        /// <summary>
        /// These resource paths have no leading slash, so they append cleanly to BASE_URL, which
        /// ends in a slash.
        /// </summary>
        public static readonly string TOKEN_EXCHANGE_RESOURCE = "invoiceService/v2/tokenExchange";
        public static readonly string QUERY_INVOICE_DIGEST_RESOURCE = "invoiceService/v2/queryInvoiceDigest";
        public static readonly string QUERY_INVOICE_DATA_RESOURCE = "invoiceService/v2/queryInvoiceData";
        /// <summary>
        /// VAT keys are zero-padded to two characters ("05", "07"), except the zero rate, which is
        /// the single character "0". Any comparison must use these exact strings.
        /// </summary>
        public static readonly string PCT_27_VAT_KEY = "27";
        public static readonly string PCT_18_VAT_KEY = "18";
        public static readonly string PCT_05_VAT_KEY = "05";
        public static readonly string PCT_07_VAT_KEY = "07";
        public static readonly string PCT_12_VAT_KEY = "12";
        public static readonly string PCT_20_VAT_KEY = "20";
        public static readonly string PCT_25_VAT_KEY = "25";
        public static readonly string PCT_FA_VAT_KEY = "FA";
        public static readonly string PCT_0_VAT_KEY = "0";
        /// <summary>
        /// The strings are case- and accent-sensitive Hungarian labels, so lookups must match them
        /// character for character.
        /// </summary>
        public static readonly string[] PAYMENT_METHODS = new string[]
        {
            "inkasszó",
            "átutalás",
            "csekk",
            "készpénz",
            "utánvét",
            "hitelkártya",
            "kompenzáció",
            "egyéb",
            "bankkártya",
            "halasztott kp.",
            "PayPal",
            "SZÉP kártya",
            "utalvány",
            "Barion",
            "barter"
        };

        /// <summary>
        /// Account codes are kept as strings, not numbers, so they are written out exactly as
        /// given.
        /// </summary>
        public static readonly string DOMESTIC_SUPPLIERS_IN_HUF_GLA = "4541";
        public static readonly string DOMESTIC_SUPPLIERS_IN_FOREIGN_CURRENCY_GLA = "4543";
        public static readonly string DEDUCTIBLE_VAT_OF_DOMESTIC_SERVICES_GLA = "46611";
        public static readonly string ROUNDING_DEFFERENCE_GLA = "8699";
        public static readonly string CASH_GLA = "3811";
        /// <summary>
        /// The collector codes are plain two-digit strings used as the constants name them.
        /// </summary>
        public static readonly string VAT_COLLECTOR_66 = "66";
        public static readonly string VAT_COLLECTOR_65 = "65";
        public static readonly string VAT_COLLECTOR_64 = "64";
        public static readonly string VAT_COLLECTOR_72 = "72";
        public static readonly string VAT_COLLECTOR_73 = "73";
        public static readonly string VAT_COLLECTOR_75 = "75";
        public static readonly string VAT_COLLECTOR_29 = "29";
    }
}
