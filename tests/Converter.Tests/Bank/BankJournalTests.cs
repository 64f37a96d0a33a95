/*
 * Tests BankJournal against small semicolon-separated bank statements, written to a fresh
 * temporary folder for each test and read with BankStatement.Read. The helper builds the journal
 * with journal code B, first item number 7 and three ledger accounts. The assertions trace how
 * each statement line becomes a numbered header item (FelnfList) and its debit and credit lines
 * (FelntList). For WUJEGYKE they also check the DBF tables, read back through OleDb.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using System.IO;
using System.Linq;
using Converter.Bank;
using WelmeZo;
using Xunit;

namespace Converter.Tests.Bank
{
    public class BankJournalTests : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

        public void Dispose() => Directory.Delete(folder, true);

        private BankJournal ReadStatement(AccountingSoftwareType softwareType, params string[] lines)
        {
            // The header names five columns, and each test line gives them in that order, with a
            // dotted date and a comma as decimal separator.
            var path = Path.Combine(folder, "kivonat.csv");
            File.WriteAllLines(path, new[] { "Datum;Osszeg;Partner;Adoszam;Kozlemeny" }.Concat(lines));
            var journal = new BankJournal(softwareType, "B", 7, "384", "311", "454");
            journal.Add(BankStatement.Read(path));
            return journal;
        }

        [Fact]
        public void StatementLinesBecomeNumberedItems()
        {
            var journal = ReadStatement(AccountingSoftwareType.UJEGYKE,
                "2026.03.05;125000,50;Vevő Kft.;12345678-2-41;SZLA-2026/12",
                "2026.03.09;-8000;Posta Zrt.;11773016-00000000;csekk");

            var first = journal.FelnfList[0];
            // Items are numbered on from the 7 given to the constructor; the date splits into
            // two-digit year, month and day, and the tax number loses its dashes.
            Assert.Equal(new[] { "7", "8" }, journal.FelnfList.Select(f => f.Sorszam));
            Assert.Equal(("B", "26", "03", "05"), (first.Naplo, first.Bizev, first.Honap, first.Bizdat));
            Assert.Equal(("Vevő Kft.", "SZLA-2026/12", "12345678241"), (first.Szoveg, first.Bizszam, first.Adoszam));
            Assert.Equal(new DateTime(2026, 3, 5), first.Teljdat);
            // The second line's tax field, 11773016-00000000, yields no tax number.
            Assert.Null(journal.FelnfList[1].Adoszam);
        }

        [Fact]
        public void IncomingDebitsBankOutgoingCreditsBank()
        {
            var journal = ReadStatement(AccountingSoftwareType.UJEGYKE, "2026.03.05;1000,5;A;;", "2026.03.06;-200;B;;");

            // A positive amount debits 384 against 311; a negative one debits 454 against 384 with
            // the sign dropped, so -200 posts 200 on both sides.
            Assert.Equal(new[] { "7T384:1000.5", "7K311:1000.5", "8T454:200", "8K384:200" },
                journal.FelntList.Select(t => t.Sorszam + t.Tk + t.Fokszam + ":" + t.Ossz.ToString(CultureInfo.InvariantCulture)));
        }

        [Fact]
        public void UnreadableStatementThrows()
        {
            var path = Path.Combine(folder, "rossz.csv");
            // "sok" is not a number, so reading must fail.
            File.WriteAllText(path, "Datum;Osszeg\n2026.03.05;sok\n");

            Assert.ThrowsAny<Exception>(() => BankStatement.Read(path));
        }

        [Fact]
        public void WujegykeFilesHoldTheItems()
        {
            ReadStatement(AccountingSoftwareType.WUJEGYKE, "2026.03.05;-99;Szolgáltató;;díj").CreateDbfFiles(folder);

            var felnt = Select("felnt");
            Assert.Equal(1, Select("felnf").Rows.Count);
            Assert.Equal(new[] { "T454", "K384" }, felnt.AsEnumerable().Select(r => r.Field<string>("TK") + r.Field<string>("FOKSZAM")));
            Assert.All(felnt.AsEnumerable(), r => Assert.Equal(99m, r.Field<decimal>("OSSZ")));
        }

        private DataTable Select(string table)
        {
            var dataTable = new DataTable();
            // Reads back, by file name, a DBF table that CreateDbfFiles wrote into the test
            // folder.
            new OleDbDataAdapter(new OleDbCommand("SELECT * FROM " + table, new OleDbConnection("Data Source=" + folder))).Fill(dataTable);
            return dataTable;
        }
    }
}
