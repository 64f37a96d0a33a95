using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using CsvHelper;
using CsvHelper.Configuration;

namespace Converter.Bank
{
    public static class BankStatement
    {
        /// <summary>
        /// Reads a ';'-separated statement with the header Datum;Osszeg;Partner;Adoszam;Kozlemeny and
        /// amounts written with a decimal comma. A missing column or an unreadable date or amount
        /// throws.
        /// </summary>
        public static List<BankTransaction> Read(string path)
        {
            var configuration = new CsvConfiguration(CultureInfo.GetCultureInfo("hu-HU")) { Delimiter = ";" };
            using (var reader = new StreamReader(path))
            using (var csv = new CsvReader(reader, configuration))
            {
                return csv.GetRecords<BankTransaction>().ToList();
            }
        }
    }
}
