/*
 * Fills a Felkulb record through chained With calls and returns it from Build. The record covers
 * payment, bank, currency, per-slot foreign and forint amounts, and several coded flags. The
 * constructor creates the Ujegyke class only for UJEGYKE and the Wujegyke class for every other
 * software type, holding it behind the Ujegyke base type. All setters write into that single
 * object: bool flags become marker letters or empty strings, and enums become single-character
 * codes through switches with no default branch. WithPu65onell is the only setter that reads the
 * stored software type, because the Wujegyke variant keeps that flag as a bool.
 */
using WelmeZo.Ujegyke;
using System;

namespace WelmeZo.Builders
{
    public class FelkulbBuilder
    {
        /// <summary>
        /// Read only by WithPu65onell, which must write the flag in the form that matches the class
        /// chosen in the constructor.
        /// </summary>
        private readonly AccountingSoftwareType softwareType;

        public FelkulbBuilder(AccountingSoftwareType softwareType)
        {
            this.softwareType = softwareType;
            // A two-way split: unlike FelbeszBuilder, this sends both UJEGYSZ and WUJEGYKE to the
            // Wujegyke class.
            if(softwareType == AccountingSoftwareType.UJEGYKE)
            {
                this.Felkulb = new WelmeZo.Ujegyke.Felkulb();
            }
            else
            {
                this.Felkulb = new WelmeZo.Wujegyke.Felkulb();
            }
        }

        /// <summary>
        /// A single instance for the builder's whole life; every With method writes into it.
        /// </summary>
        private WelmeZo.Ujegyke.Felkulb Felkulb { get; }

        /// <summary>
        /// Hands back the live instance rather than a copy, so later With calls still change it.
        /// </summary>
        public  WelmeZo.Ujegyke.Felkulb Build()
        {
            return Felkulb;
        }

        public FelkulbBuilder WithSzamla(string value)
        {
            this.Felkulb.Szamla = value;
            return this;
        }

        public FelkulbBuilder WithVsz(string value)
        {
            this.Felkulb.Vsz = value;
            return this;
        }

        public FelkulbBuilder WithAdoszam(string value)
        {
            this.Felkulb.Adoszam = value;
            return this;
        }

        public FelkulbBuilder WithVsznev(string value)
        {
            this.Felkulb.Vsznev = value;
            return this;
        }

        public FelkulbBuilder WithSzallszam(string value)
        {
            this.Felkulb.Szallszam = value;
            return this;
        }

        public FelkulbBuilder WithAzon(string value)
        {
            this.Felkulb.Azon = value;
            return this;
        }

        public FelkulbBuilder WithFolytelj(bool value)
        {
            // true writes "H" and false writes an empty string.
            this.Felkulb.Folytelj = value ? "H" : string.Empty;
            return this;
        }

        public FelkulbBuilder WithSzteljd(DateTime? value)
        {
            // These four dates accept null and store it as is. Vamhatd and Afakotds further down
            // take a non-nullable DateTime.
            this.Felkulb.Szteljd = value;
            return this;
        }

        public FelkulbBuilder WithTeljdat(DateTime? value)
        {
            this.Felkulb.Teljdat = value;
            return this;
        }

        public FelkulbBuilder WithKibdat(DateTime? value)
        {
            this.Felkulb.Kibdat = value;
            return this;
        }

        public FelkulbBuilder WithEsedat(DateTime? value)
        {
            this.Felkulb.Esedat = value;
            return this;
        }

        public FelkulbBuilder WithFizmod(JfizmodValue value)
        {
            // Uses the same code table as FelbeszBuilder.WithFizmod, e.g. CASH writes "4" and
            // SZEP_CARD writes "S". With no default branch, an unlisted value leaves Fizmod
            // unchanged.
            switch (value)
            {
                case JfizmodValue.COLLECTION:
                    this.Felkulb.Fizmod = "1";
                    break;
                case JfizmodValue.TRANSFER:
                    this.Felkulb.Fizmod = "2";
                    break;
                case JfizmodValue.CHEQUE:
                    this.Felkulb.Fizmod = "3";
                    break;
                case JfizmodValue.CASH:
                    this.Felkulb.Fizmod = "4";
                    break;
                case JfizmodValue.CASH_ON_DELIVERY:
                    this.Felkulb.Fizmod = "5";
                    break;
                case JfizmodValue.CREDIT_CARD:
                    this.Felkulb.Fizmod = "6";
                    break;
                case JfizmodValue.COMPENSATION:
                    this.Felkulb.Fizmod = "7";
                    break;
                case JfizmodValue.OTHER:
                    this.Felkulb.Fizmod = "8";
                    break;
                case JfizmodValue.CARD:
                    this.Felkulb.Fizmod = "B";
                    break;
                case JfizmodValue.DEFERRED_CASH_PAYMENT:
                    this.Felkulb.Fizmod = "H";
                    break;
                case JfizmodValue.PAYPAL:
                    this.Felkulb.Fizmod = "P";
                    break;
                case JfizmodValue.BARION:
                    this.Felkulb.Fizmod = "R";
                    break;
                case JfizmodValue.SZEP_CARD:
                    this.Felkulb.Fizmod = "S";
                    break;
                case JfizmodValue.VOUCHER:
                    this.Felkulb.Fizmod = "U";
                    break;
                case JfizmodValue.BARTEL:
                    this.Felkulb.Fizmod = "T";
                    break;
            }

            return this;
        }

        public FelkulbBuilder WithBankkod(string value)
        {
            this.Felkulb.Bankkod = value;
            return this;
        }

        public FelkulbBuilder WithBankkod2(string value)
        {
            this.Felkulb.Bankkod2 = value;
            return this;
        }

        public FelkulbBuilder WithPenznem(string value)
        {
            this.Felkulb.Penznem = value;
            return this;
        }

        /// <summary>
        /// Stored as given. None of the setters here derive other amounts from the rate or from
        /// Arfegys.
        /// </summary>
        public FelkulbBuilder WithArfolyam(decimal value)
        {
            this.Felkulb.Arfolyam = value;
            return this;
        }

        public FelkulbBuilder WithArfegys(decimal value)
        {
            this.Felkulb.Arfegys = value;
            return this;
        }

        public FelkulbBuilder WithEzbelf(EzbelfValue value)
        {
            // Only B and X are handled, each written as the same letter. Any other EzbelfValue
            // leaves the field untouched, so this method has no way to clear it back to empty.
            switch (value)
            {
                case EzbelfValue.B:
                    this.Felkulb.Ezbelf = "B";
                    break;
                case EzbelfValue.X:
                    this.Felkulb.Ezbelf = "X";
                    break;
            }

            return this;
        }

        /// <summary>
        /// Slots 1 to 4 form parallel groups: Afakod, Devalap, Devafa, Devossz, Ftossz, Eafagyf and
        /// Eafagyl each have one setter per slot. Nothing here checks that a slot is filled
        /// consistently across the groups.
        /// </summary>
        public FelkulbBuilder WithAfakod1(string value)
        {
            this.Felkulb.Afakod1 = value;
            return this;
        }

        public FelkulbBuilder WithAfakod2(string value)
        {
            this.Felkulb.Afakod2 = value;
            return this;
        }

        public FelkulbBuilder WithAfakod3(string value)
        {
            this.Felkulb.Afakod3 = value;
            return this;
        }

        public FelkulbBuilder WithAfakod4(string value)
        {
            this.Felkulb.Afakod4 = value;
            return this;
        }

        public FelkulbBuilder WithDevalap1(decimal value)
        {
            this.Felkulb.Devalap1 = value;
            return this;
        }

        public FelkulbBuilder WithDevalap2(decimal value)
        {
            this.Felkulb.Devalap2 = value;
            return this;
        }

        public FelkulbBuilder WithDevalap3(decimal value)
        {
            this.Felkulb.Devalap3 = value;
            return this;
        }

        public FelkulbBuilder WithDevalap4(decimal value)
        {
            this.Felkulb.Devalap4 = value;
            return this;
        }

        public FelkulbBuilder WithDevafa1(decimal value)
        {
            this.Felkulb.Devafa1 = value;
            return this;
        }

        public FelkulbBuilder WithDevafa2(decimal value)
        {
            this.Felkulb.Devafa2 = value;
            return this;
        }

        public FelkulbBuilder WithDevafa3(decimal value)
        {
            this.Felkulb.Devafa3 = value;
            return this;
        }

        public FelkulbBuilder WithDevafa4(decimal value)
        {
            this.Felkulb.Devafa4 = value;
            return this;
        }

        public FelkulbBuilder WithDevossz1(decimal value)
        {
            this.Felkulb.Devossz1 = value;
            return this;
        }

        public FelkulbBuilder WithDevossz2(decimal value)
        {
            this.Felkulb.Devossz2 = value;
            return this;
        }

        public FelkulbBuilder WithDevossz3(decimal value)
        {
            this.Felkulb.Devossz3 = value;
            return this;
        }

        public FelkulbBuilder WithDevossz4(decimal value)
        {
            this.Felkulb.Devossz4 = value;
            return this;
        }

        public FelkulbBuilder WithFtossz1(decimal value)
        {
            this.Felkulb.Ftossz1 = value;
            return this;
        }

        public FelkulbBuilder WithFtossz2(decimal value)
        {
            this.Felkulb.Ftossz2 = value;
            return this;
        }

        public FelkulbBuilder WithFtossz3(decimal value)
        {
            this.Felkulb.Ftossz3 = value;
            return this;
        }

        public FelkulbBuilder WithFtossz4(decimal value)
        {
            this.Felkulb.Ftossz4 = value;
            return this;
        }

        /// <summary>
        /// Vegoft and Vegossz are two separate totals, each stored as given. Neither is summed from
        /// the slot amounts.
        /// </summary>
        public FelkulbBuilder WithVegoft(decimal value)
        {
            this.Felkulb.Vegoft = value;
            return this;
        }

        public FelkulbBuilder WithVegossz(decimal value)
        {
            this.Felkulb.Vegossz = value;
            return this;
        }

        public FelkulbBuilder WithAtertek(decimal value)
        {
            this.Felkulb.Atertek = value;
            return this;
        }

        public FelkulbBuilder WithEuhszog(EuhszogValue value)
        {
            // B, K and R each write their own letter, and NOT_DEFINED clears the field to an empty
            // string. Any other value leaves the field unchanged.
            switch (value)
            {
                case EuhszogValue.B:
                    this.Felkulb.Euhszog = "B";
                    break;
                case EuhszogValue.K:
                    this.Felkulb.Euhszog = "K";
                    break;
                case EuhszogValue.R:
                    this.Felkulb.Euhszog = "R";
                    break;
                case EuhszogValue.NOT_DEFINED:
                    this.Felkulb.Euhszog = string.Empty;
                    break;
            }

            return this;
        }

        public FelkulbBuilder WithNoa60(bool value)
        {
            // Stored as a bool directly on the base record for every software type, with no marker
            // letter.
            this.Felkulb.Noa60 = value;
            return this;
        }

        public FelkulbBuilder WithHulladek(bool value)
        {
            // Unlike FelbeszBuilder.WithHulladek, this writes the text form "F" or an empty string
            // for every software type, with no variant branch.
            this.Felkulb.Hulladek = value ? "F" : string.Empty;
            return this;
        }

        public FelkulbBuilder WithSzafaft(decimal value)
        {
            this.Felkulb.Szafaft = value;
            return this;
        }

        /// <summary>
        /// The argument is non-nullable, so calling this always writes a date.
        /// </summary>
        public FelkulbBuilder WithVamhatd(DateTime value)
        {
            this.Felkulb.Vamhatd = value;
            return this;
        }

        public FelkulbBuilder WithEafagyf1(string value)
        {
            this.Felkulb.Eafagyf1 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyf2(string value)
        {
            this.Felkulb.Eafagyf2 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyf3(string value)
        {
            this.Felkulb.Eafagyf3 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyf4(string value)
        {
            this.Felkulb.Eafagyf4 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyl1(string value)
        {
            this.Felkulb.Eafagyl1 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyl2(string value)
        {
            this.Felkulb.Eafagyl2 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyl3(string value)
        {
            this.Felkulb.Eafagyl3 = value;
            return this;
        }

        public FelkulbBuilder WithEafagyl4(string value)
        {
            this.Felkulb.Eafagyl4 = value;
            return this;
        }

        public FelkulbBuilder WithKatasszla(bool value)
        {
            // true writes "K" and false writes an empty string.
            this.Felkulb.Katasszla = value ? "K" : string.Empty;
            return this;
        }

        public FelkulbBuilder WithTermszolg(TermszolgValue value)
        {
            // NOT_DEFINED gives an empty string, PRODUCT gives "T" and SERVICE gives "S".
            switch (value)
            {
                case TermszolgValue.NOT_DEFINED:
                    this.Felkulb.Termszolg = string.Empty;
                    break;
                case TermszolgValue.PRODUCT:
                    this.Felkulb.Termszolg = "T";
                    break;
                case TermszolgValue.SERVICE:
                    this.Felkulb.Termszolg = "S";
                    break;
            }

            return this;
        }

        public FelkulbBuilder WithTeszor(string value)
        {
            this.Felkulb.Teszor = value;
            return this;
        }

        public FelkulbBuilder WithPfszla(bool value)
        {
            // true writes "P" and false writes an empty string.
            this.Felkulb.Pfszla = value ? "P" : string.Empty;
            return this;
        }

        public FelkulbBuilder WithAfakotds(DateTime value)
        {
            this.Felkulb.Afakotds = value;
            return this;
        }

        public FelkulbBuilder WithPurend65(Purend65Value value)
        {
            // The codes do not follow enum order. LEASING through WARRANTY_RETENTION write "1" to
            // "4", OTHER_REASON writes "0", and NOT_DEFINED clears the field to an empty string.
            switch (value)
            {
                case Purend65Value.NOT_DEFINED:
                    this.Felkulb.Purend65 = string.Empty;
                    break;
                case Purend65Value.LEASING:
                    this.Felkulb.Purend65 = "1";
                    break;
                case Purend65Value.IMPORT:
                    this.Felkulb.Purend65 = "2";
                    break;
                case Purend65Value.ORDERING_SERVICE_ON_ITS_OWN_BEHALF:
                    this.Felkulb.Purend65 = "3";
                    break;
                case Purend65Value.WARRANTY_RETENTION:
                    this.Felkulb.Purend65 = "4";
                    break;
                case Purend65Value.OTHER_REASON:
                    this.Felkulb.Purend65 = "0";
                    break;
            }

            return this;
        }

        public FelkulbBuilder WithPu65onell(bool value)
        {
            // Matches the constructor's split exactly. A UJEGYKE record takes the text form, "X"
            // or empty. Every other type was created as Wujegyke.Felkulb, whose bool Pu65onell is
            // reached through the cast.
            if(softwareType == AccountingSoftwareType.UJEGYKE)
            {
                this.Felkulb.Pu65onell = value ? "X" : string.Empty;
            } else
            {
                ((WelmeZo.Wujegyke.Felkulb) this.Felkulb).Pu65onell = value;
            }

            return this;
        }
    }
}
