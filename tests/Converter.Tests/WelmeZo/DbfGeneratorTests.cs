/*
 * Each test builds one record with a builder, writes it with the matching W or U DbfGenerator into
 * a fresh temp folder, and reads the single row back through the VFP OLE DB provider as typed
 * values. The cases show how texts are cut to field width, how flags are stored as character codes
 * for UJEGYKE and as logicals for WUJEGYKE, and how nulls come back as DBNull. The lists are typed
 * with the U records even for WUJEGYKE, so the W records are used as U records.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using WelmeZo;
using WelmeZo.Builders;
using Xunit;
using U = WelmeZo.Ujegyke;
using W = WelmeZo.Wujegyke;

namespace Converter.Tests.WelmeZo
{
    /// <summary>
    /// Each generator writes its table into a temp folder as ExportForm fills it, and the table is read back
    /// the way Utilities.ReadDbf reads the accounting program's tables.
    /// </summary>
    public class DbfGeneratorTests : IDisposable
    {
        /// <summary>
        /// It is longer than every text field checked, so each test sees where it is cut: 25 or 40
        /// for szoveg, 30 for felbesz's vsznev and 50 for felszall's.
        /// </summary>
        private const string LongName = "Árvíztűrő Tükörfúrógép Korlátolt Felelősségű Társaság Budapest";
        private static readonly DateTime Day = new DateTime(2024, 3, 5);
        /// <summary>
        /// "N" gives a GUID without hyphens, and each test instance gets its own folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));

        public DbfGeneratorTests()
        {
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Assert.Single fails unless exactly one row was written. The values come back in the
        /// order of the space-separated columns, typed by their field as strings, decimals, dates,
        /// logicals or DBNull.
        /// </summary>
        private object[] ReadRow(string table, string columns)
        {
            var dt = new DataTable();
            using (var conn = new OleDbConnection($@"Provider=VFPOLEDB;Data Source={folder}"))
            {
                conn.Open();
                using (var comm = new OleDbCommand("SELECT * FROM " + table, conn))
                using (var adapter = new OleDbDataAdapter(comm))
                {
                    adapter.Fill(dt);
                }
            }
            var row = Assert.Single(dt.Rows.Cast<DataRow>());
            return columns.Split(' ').Select(c => row[c]).ToArray();
        }

        private static bool Wujegyke(AccountingSoftwareType type) => type == AccountingSoftwareType.WUJEGYKE;

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, "ABCDEF")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, "ABCDEFGH")]
        public void Felnt(AccountingSoftwareType type, string gyujto)
        {
            var list = new List<U.Felnt>
            {
                new FelntBuilder(type).WithNaplo("N").WithSorszam("1234567").WithTk(TkValue.K).WithFokszam("466123456")
                    .WithOssz(-1234.56m).WithAlapafa("").WithAfagykod("")
                    .WithAfakod("27").WithGyujto("ABCDEFGHIJ").Build()
            };
            // CreateDbf returns true when the file was written.
            Assert.True(Wujegyke(type) ? new W.FelntDbfGenerator().CreateDbf(folder, list) : new U.FelntDbfGenerator().CreateDbf(folder, list));

            // Texts are cut to their widths: sorszam "1234567" to 5 characters, fokszam
            // "466123456" to 8, and gyujto "ABCDEFGHIJ" to 6 for UJEGYKE but 8 for WUJEGYKE. The
            // negative amount stays as written.
            Assert.Equal(new object[] { "N", "12345", "K", "46612345", -1234.56m, "", "27", gyujto },
                ReadRow("felnt", "NAPLO SORSZAM TK FOKSZAM OSSZ ALAPAFA AFAKOD GYUJTO"));
        }

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, 25, "")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, 40, false)]
        public void Felnf(AccountingSoftwareType type, int szovegWidth, object onrev)
        {
            var list = new List<U.Felnf>
            {
                new FelnfBuilder(type).WithNaplo("N").WithSorszam("12").WithBizev("24").WithHonap("03").WithBizdat("05")
                    .WithBizszam("SZLA/2024/001").WithSzoveg(LongName).WithTeljdat(Day).WithKszteljd(null)
                    .WithNfvsz("000042").WithAfakotd(Day).WithNfkatas(true).Build()
            };
            Assert.True(Wujegyke(type) ? new W.FelnfDbfGenerator().CreateDbf(folder, list) : new U.FelnfDbfGenerator().CreateDbf(folder, list));

            // The null kszteljd comes back as DBNull, and nfkatas true comes back as "I". onrev
            // was never set, so it is an empty character for UJEGYKE and false for WUJEGYKE.
            Assert.Equal(new object[] { "03", "SZLA/2024/001", LongName.Substring(0, szovegWidth), Day, DBNull.Value, "I", onrev },
                ReadRow("FELNF", "HONAP BIZSZAM SZOVEG TELJDAT KSZTELJD NFKATAS ONREV"));
        }

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, "F", "")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, true, false)]
        public void Felbesz(AccountingSoftwareType type, object hulladek, object mgkomp)
        {
            var list = new List<U.Felbesz>
            {
                new FelbeszBuilder(type).WithSzamla("1001").WithVsz("00042").WithVsznev(LongName).WithSzallszam("SZ-1")
                    .WithAzon("").WithFolytelj(true).WithSzteljd(Day).WithTeljdat(Day).WithKibdat(Day).WithEsedat(Day.AddDays(8))
                    .WithFizmod(JfizmodValue.CARD).WithAfakod1("27").WithAlap1(10000m).WithAfa1(2700m).WithVegossz(12700m)
                    .WithKatasszla(false).WithPfszla(false).WithHulladek(true).WithHull65("").WithKerekit(0.4m).Build()
            };
            Assert.True(Wujegyke(type) ? new W.FelbeszDbfGenerator().CreateDbf(folder, list) : new U.FelbeszDbfGenerator().CreateDbf(folder, list));

            // Folytelj true is stored as "H" and CARD as "B". Decimals such as kerekit 0.4 keep
            // their fraction, and the unset mgkomp takes the type's empty value.
            Assert.Equal(new object[] { LongName.Substring(0, 30), "H", Day.AddDays(8), "B", 10000m, 2700m, 12700m, 0.4m, hulladek, mgkomp },
                ReadRow("felbesz", "VSZNEV FOLYTELJ ESEDAT FIZMOD ALAP1 AFA1 VEGOSSZ KEREKIT HULLADEK MGKOMP"));
        }

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, "123456", "")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, "12", false)]
        public void Felszall(AccountingSoftwareType type, string ajto, object szvkulf)
        {
            var list = new List<U.Felszall>
            {
                new FelszallBuilder(type).WithVsz("00042").WithVsznev(LongName).WithIrszam("1111").WithHelyseg("Budapest")
                    .WithUtca("Fő utca 1.").WithAjto("1234567").WithAdoszam("12345678-1-42".Replace("-", "")).WithEuadosz("HU12345678")
                    .WithEsehany(8).WithEsemnap(EsemnapValue.N).WithJfizmod(JfizmodValue.TRANSFER).WithKatasceg(true)
                    .WithPzforg(false).WithFokszam("454").WithFokszam2("529").Build()
            };
            Assert.True(Wujegyke(type) ? new W.FelszallDbfGenerator().CreateDbf(folder, list) : new U.FelszallDbfGenerator().CreateDbf(folder, list));

            // Ajto "1234567" is cut to 6 characters for UJEGYKE or to 2 for WUJEGYKE. The adoszam
            // has its dashes removed, esehany 8 reads back as a decimal, TRANSFER becomes "2",
            // katasceg true becomes "I", pzforg false becomes "", and szulido, never set, comes
            // back as DBNull.
            Assert.Equal(new object[] { LongName.Substring(0, 50), "Fő utca 1.", ajto, "12345678142", 8m, "N", "2", "I", "", DBNull.Value, szvkulf },
                ReadRow("FELSZALL", "VSZNEV UTCA AJTO ADOSZAM ESEHANY ESEMNAP JFIZMOD KATASCEG PZFORG SZULIDO SZVKULF"));
        }

        [Theory]
        [InlineData(AccountingSoftwareType.UJEGYKE, "")]
        [InlineData(AccountingSoftwareType.WUJEGYKE, false)]
        public void Felkulb(AccountingSoftwareType type, object pu65onell)
        {
            var list = new List<U.Felkulb>
            {
                new FelkulbBuilder(type).WithSzamla("1002").WithVsz("00043").WithVsznev("Foreign GmbH").WithSzallszam("INV-7")
                    .WithFolytelj(false).WithSzteljd(null).WithTeljdat(Day).WithKibdat(Day).WithEsedat(Day)
                    .WithFizmod(JfizmodValue.TRANSFER).WithBankkod("MNB").WithPenznem("EUR").WithArfolyam(392.15m).WithArfegys(1)
                    .WithEzbelf(EzbelfValue.X).WithAfakod1("27").WithDevalap1(100m).WithDevafa1(27m).WithDevossz1(127m)
                    .WithFtossz1(49803.05m).WithVegoft(49803.05m).WithVegossz(127m).WithHulladek(false).WithSzafaft(10588m)
                    .WithKatasszla(false).WithPfszla(false).WithEafagyf1("").WithEafagyl1("").Build()
            };
            Assert.True(Wujegyke(type) ? new W.FelkulbDbfGenerator().CreateDbf(folder, list) : new U.FelkulbDbfGenerator().CreateDbf(folder, list));

            // Here hulladek false reads back as "" for both types and the unset noa60 reads back
            // as false, so these two do not differ by type. arfegys 1 returns as 1m, and the null
            // szteljd returns as DBNull.
            Assert.Equal(new object[] { "", DBNull.Value, "MNB", "EUR", 392.15m, 1m, "X", 127m, 49803.05m, "", false, DBNull.Value, pu65onell },
                ReadRow("felkulb", "FOLYTELJ SZTELJD BANKKOD PENZNEM ARFOLYAM ARFEGYS EZBELF DEVOSSZ1 FTOSSZ1 HULLADEK NOA60 VAMHATD PU65ONELL"));
        }

        [Fact]
        public void CreateDbf_FailsWhenTheFileExists()
        {
            var generator = new U.FelntDbfGenerator();
            // The first call writes an empty FELNT.DBF into the folder.
            generator.CreateDbf(folder, new List<U.Felnt>());

            // A second call with the file already in place throws a plain Exception with this
            // message instead of overwriting the file.
            var ex = Assert.Throws<Exception>(() => generator.CreateDbf(folder, new List<U.Felnt>()));
            Assert.Equal("Hiba lépett fel a FELNT.DBF fájl létrehozása során!", ex.Message);
        }
    }
}
