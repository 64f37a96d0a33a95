using System;
using System.ComponentModel;
using CsvHelper.Configuration.Attributes;

namespace Converter.Bank
{
    /// <summary>
    /// One line of the bank statement; the Name attributes are the statement's header names.
    /// </summary>
    public class BankTransaction
    {
        [Name("Datum"), Format("yyyy.MM.dd"), DisplayName("Dátum")]
        public DateTime Date { get; set; }

        /// <summary>
        /// Positive for money coming in, negative for money going out.
        /// </summary>
        [Name("Osszeg"), DisplayName("Összeg")]
        public decimal Amount { get; set; }

        [Name("Partner"), DisplayName("Partner")]
        public string Partner { get; set; }

        /// <summary>
        /// The partner's tax number or bank account number.
        /// </summary>
        [Name("Adoszam"), DisplayName("Adószám / számlaszám")]
        public string TaxNumber { get; set; }

        [Name("Kozlemeny"), DisplayName("Közlemény")]
        public string Narrative { get; set; }
    }
}
