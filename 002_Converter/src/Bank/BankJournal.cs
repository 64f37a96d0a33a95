/*
 * Turns bank transactions into bookkeeping rows held in two public lists, then writes those lists
 * as DBF tables. Add can be called more than once. Numbering continues from firstNumber by
 * counting the items already in FelnfList, and each transaction adds one item and exactly two
 * lines that share its number. CreateDbfFiles writes whatever the lists hold when it is called,
 * choosing the Ujegyke or Wujegyke generators by software type.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using WelmeZo;
using WelmeZo.Builders;
using WelmeZo.Ujegyke;

namespace Converter.Bank
{
    /// <summary>
    /// The bank journal's bookkeeping items: one FELNF item with a debit and a credit FELNT line per
    /// statement line, numbered on from the first number.
    /// </summary>
    public class BankJournal
    {
        /// <summary>
        /// Matches exactly 11 digits after dashes are removed; for example "12345678-1-12" becomes
        /// "12345678112" and passes.
        /// </summary>
        private static readonly Regex taxNumberRegex = new Regex(@"^[0-9]{11}$");
        private readonly AccountingSoftwareType softwareType;
        private readonly string journal;
        private readonly int firstNumber;
        private readonly string bankAccount;
        private readonly string incomingContraAccount;
        private readonly string outgoingContraAccount;

        public BankJournal(AccountingSoftwareType softwareType, string journal, int firstNumber, string bankAccount,
            string incomingContraAccount, string outgoingContraAccount)
        {
            this.softwareType = softwareType;
            this.journal = journal;
            this.firstNumber = firstNumber;
            this.bankAccount = bankAccount;
            this.incomingContraAccount = incomingContraAccount;
            this.outgoingContraAccount = outgoingContraAccount;
        }

        public List<Felnf> FelnfList { get; } = new List<Felnf>();
        public List<Felnt> FelntList { get; } = new List<Felnt>();

        public void Add(IEnumerable<BankTransaction> transactions)
        {
            foreach (var transaction in transactions)
            {
                // Example: firstNumber 100 with 3 items already in FelnfList gives "103", and both
                // lines added below reuse it.
                var number = string.Format("{0}", firstNumber + FelnfList.Count);
                // Only an 11-digit tax number goes to ADOSZAM; a bank account number is left out.
                var taxNumber = transaction.TaxNumber?.Replace("-", "");
                // The statement date is split into two-digit year, month and day texts. A null
                // TaxNumber leaves an empty match target and gives a null ADOSZAM.
                FelnfList.Add(new FelnfBuilder(softwareType)
                    .WithNaplo(journal)
                    .WithSorszam(number)
                    .WithBizev(transaction.Date.ToString("yy"))
                    .WithHonap(transaction.Date.ToString("MM"))
                    .WithBizdat(transaction.Date.ToString("dd"))
                    .WithBizszam(transaction.Narrative)
                    .WithSzoveg(transaction.Partner)
                    .WithTeljdat(transaction.Date)
                    .WithAdoszam(taxNumberRegex.IsMatch(taxNumber ?? "") ? taxNumber : null)
                    .Build());

                // Money in: bank debit, contra-in credit. Money out: contra-out debit, bank credit.
                var incoming = transaction.Amount > 0;
                // An Amount of exactly 0 counts as outgoing. BuildLine takes the absolute value,
                // so -5000 gives two lines of 5000: a debit on the outgoing contra account and a
                // credit on the bank account.
                FelntList.Add(BuildLine(number, TkValue.T, incoming ? bankAccount : outgoingContraAccount, transaction.Amount));
                FelntList.Add(BuildLine(number, TkValue.K, incoming ? incomingContraAccount : bankAccount, transaction.Amount));
            }
        }

        public void CreateDbfFiles(string directoryPath)
        {
            // Any software type other than UJEGYKE uses the Wujegyke generators. The FELNT file is
            // written only after the FELNF call returns.
            if (softwareType == AccountingSoftwareType.UJEGYKE)
            {
                new FelnfDbfGenerator().CreateDbf(directoryPath, FelnfList);
                new FelntDbfGenerator().CreateDbf(directoryPath, FelntList);
            }
            else
            {
                new WelmeZo.Wujegyke.FelnfDbfGenerator().CreateDbf(directoryPath, FelnfList);
                new WelmeZo.Wujegyke.FelntDbfGenerator().CreateDbf(directoryPath, FelntList);
            }
        }

        private Felnt BuildLine(string number, TkValue tk, string account, decimal amount)
        {
            // The four text fields after WithOssz are set to empty strings rather than left null.
            return new FelntBuilder(softwareType)
                .WithNaplo(journal)
                .WithSorszam(number)
                .WithTk(tk)
                .WithFokszam(account)
                .WithOssz(Math.Abs(amount))
                .WithAlapafa(string.Empty)
                .WithAfagykod(string.Empty)
                .WithAfakod(string.Empty)
                .WithGyujto(string.Empty)
                .Build();
        }
    }
}
