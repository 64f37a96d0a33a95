/*
 * Checks that each builder, given an AccountingSoftwareType, builds the record type of that
 * program and turns enum values and flags into the codes that program stores. UJEGYSZ uses the W
 * records for felnt, felnf and felkulb, but its own Ujegysz records for felbesz and felszall. For
 * WUJEGYKE the flags are booleans, kept apart from the string members seen through the U types.
 */
using WelmeZo;
using WelmeZo.Builders;
using Xunit;
using U = WelmeZo.Ujegyke;
using W = WelmeZo.Wujegyke;

namespace Converter.Tests.WelmeZo
{
    public class BuilderTests
    {
        [Fact]
        public void EachSoftwareTypeGetsItsRecordType()
        {
            Assert.IsType<U.Felnt>(new FelntBuilder(AccountingSoftwareType.UJEGYKE).Build());
            Assert.IsType<W.Felnt>(new FelntBuilder(AccountingSoftwareType.UJEGYSZ).Build());
            Assert.IsType<W.Felnf>(new FelnfBuilder(AccountingSoftwareType.UJEGYSZ).Build());
            Assert.IsType<W.Felkulb>(new FelkulbBuilder(AccountingSoftwareType.UJEGYSZ).Build());
            Assert.IsType<W.Felbesz>(new FelbeszBuilder(AccountingSoftwareType.WUJEGYKE).Build());
            Assert.IsType<global::WelmeZo.Ujegysz.Felbesz>(new FelbeszBuilder(AccountingSoftwareType.UJEGYSZ).Build());
            Assert.IsType<W.Felszall>(new FelszallBuilder(AccountingSoftwareType.WUJEGYKE).Build());
            Assert.IsType<global::WelmeZo.Ujegysz.Felszall>(new FelszallBuilder(AccountingSoftwareType.UJEGYSZ).Build());
        }

        [Fact]
        public void EnumsAndFlagsBecomeLetterCodes()
        {
            var felbesz = new FelbeszBuilder(AccountingSoftwareType.UJEGYSZ).WithFizmod(JfizmodValue.CREDIT_CARD)
                .WithTermszolg(TermszolgValue.SERVICE).WithMgkomp(true).WithOnrev(true).WithAfa132(true).Build();
            // CREDIT_CARD becomes "6" and SERVICE becomes "S". A true flag becomes "M" for Mgkomp
            // and "X" for Onrev and Afa132.
            Assert.Equal(("6", "S", "M", "X", "X"), (felbesz.Fizmod, felbesz.Termszolg, felbesz.Mgkomp, felbesz.Onrev, felbesz.Afa132));

            var felszall = new FelszallBuilder(AccountingSoftwareType.UJEGYKE).WithJfizmod(JfizmodValue.DEFERRED_CASH_PAYMENT)
                .WithNeme(NemeValue.WOMAN).WithEsemnap((EsemnapValue)9).WithSzvkulf(true).WithMgosterm(true).Build();
            // A value cast from 9 gives an empty Esemnap code. A true Szvkulf gives "X", but a
            // true Mgosterm gives "I".
            Assert.Equal(("H", "2", "", "X", "I"), (felszall.Jfizmod, felszall.Neme, felszall.Esemnap, felszall.Szvkulf, felszall.Mgosterm));

            var felkulb = new FelkulbBuilder(AccountingSoftwareType.UJEGYKE).WithEuhszog(EuhszogValue.K)
                .WithPurend65(Purend65Value.WARRANTY_RETENTION).WithEzbelf(EzbelfValue.B).WithPu65onell(true).Build();
            Assert.Equal(("K", "4", "B", "X"), (felkulb.Euhszog, felkulb.Purend65, felkulb.Ezbelf, felkulb.Pu65onell));

            // The same Onrev flag is "I" in FELNF but "X" in FELBESZ.
            Assert.Equal("I", new FelnfBuilder(AccountingSoftwareType.UJEGYKE).WithOnrev(true).Build().Onrev);
            Assert.Equal("T", new FelntBuilder(AccountingSoftwareType.UJEGYKE).WithTk(TkValue.T).Build().Tk);
        }

        [Fact]
        public void WujegykeFlagsAreBooleans()
        {
            var felbesz = (W.Felbesz)new FelbeszBuilder(AccountingSoftwareType.WUJEGYKE).WithHulladek(true).WithOnrev(true).Build();
            var felnf = (W.Felnf)new FelnfBuilder(AccountingSoftwareType.WUJEGYKE).WithAfa132(true).Build();
            var felkulb = (W.Felkulb)new FelkulbBuilder(AccountingSoftwareType.WUJEGYKE).WithPu65onell(true).Build();

            // Mgkomp was never set, so it stays false.
            Assert.True(felbesz.Hulladek && felbesz.Onrev && !felbesz.Mgkomp && felnf.Afa132 && felkulb.Pu65onell);
            // Read through the U type, the string Hulladek is null even though the boolean is
            // true.
            Assert.Null(((U.Felbesz)felbesz).Hulladek);
        }
    }
}
