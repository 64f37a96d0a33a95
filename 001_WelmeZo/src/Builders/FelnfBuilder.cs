/*
 * Builds a Felnf record through chained With calls and returns the same object from Build. The
 * constructor picks the Ujegyke class for UJEGYKE and the Wujegyke class for any other software
 * type. The Onrev and Afa132 setters branch on that same check, so they write either the text form
 * or the Wujegyke bool form to match the record.
 */
using WelmeZo.Ujegyke;
using System;

namespace WelmeZo.Builders
{
    public class FelnfBuilder
    {
        /// <summary>
        /// Read only by WithOnrev and WithAfa132.
        /// </summary>
        private readonly AccountingSoftwareType softwareType;

        public FelnfBuilder(AccountingSoftwareType softwareType)
        {
            this.softwareType = softwareType;
            if (softwareType == AccountingSoftwareType.UJEGYKE)
            {
                this.Felnf = new WelmeZo.Ujegyke.Felnf();
            }
            else
            {
                this.Felnf = new WelmeZo.Wujegyke.Felnf();
            }
        }

        private WelmeZo.Ujegyke.Felnf Felnf { get; }

        /// <summary>
        /// Returns the live instance, so With calls made afterwards still modify it.
        /// </summary>
        public WelmeZo.Ujegyke.Felnf Build()
        {
            return Felnf;
        }

        public FelnfBuilder WithNaplo(string value)
        {
            this.Felnf.Naplo = value;
            return this;
        }

        public FelnfBuilder WithSorszam(string value)
        {
            this.Felnf.Sorszam = value;
            return this;
        }

        public FelnfBuilder WithBizev(string value)
        {
            this.Felnf.Bizev = value;
            return this;
        }

        public FelnfBuilder WithHonap(string value)
        {
            this.Felnf.Honap = value;
            return this;
        }

        /// <summary>
        /// Bizdat is taken as a string, unlike Teljdat below, so no date parsing or formatting
        /// happens here.
        /// </summary>
        public FelnfBuilder WithBizdat(string value)
        {
            this.Felnf.Bizdat = value;
            return this;
        }

        public FelnfBuilder WithBizszam(string value)
        {
            this.Felnf.Bizszam = value;
            return this;
        }

        public FelnfBuilder WithSzoveg(string value)
        {
            this.Felnf.Szoveg = value;
            return this;
        }

        public FelnfBuilder WithTeljdat(DateTime value)
        {
            this.Felnf.Teljdat = value;
            return this;
        }

        /// <summary>
        /// Afakotd and Kszteljd accept null, while Teljdat requires a value.
        /// </summary>
        public FelnfBuilder WithAfakotd(DateTime? value)
        {
            this.Felnf.Afakotd = value;
            return this;
        }

        public FelnfBuilder WithKszteljd(DateTime? value)
        {
            this.Felnf.Kszteljd = value;
            return this;
        }

        public FelnfBuilder WithNfvsz(string value)
        {
            this.Felnf.Nfvsz = value;
            return this;
        }

        public FelnfBuilder WithOnrev(bool value)
        {
            if(softwareType == AccountingSoftwareType.UJEGYKE)
            {
                // The text marker here is "I", not the "X" that FelbeszBuilder writes for its
                // Onrev.
                this.Felnf.Onrev = value ? "I" : string.Empty;
            }
            else
            {
                ((WelmeZo.Wujegyke.Felnf) this.Felnf).Onrev = value;
            }
            return this;
        }

        public FelnfBuilder WithAfa132(bool value)
        {
            if (softwareType == AccountingSoftwareType.UJEGYKE)
            {
                // The UJEGYKE record takes "X" or an empty string, and every other type receives
                // the bool through the cast.
                this.Felnf.Afa132 = value ? "X" : string.Empty;
            }
            else
            {
                ((WelmeZo.Wujegyke.Felnf) this.Felnf).Afa132 = value;
            }
            return this;
        }

        public FelnfBuilder WithNfkatas(bool value)
        {
            // true writes "I" and false writes an empty string, for every software type.
            this.Felnf.Nfkatas = value ? "I" : string.Empty;
            return this;
        }

        public FelnfBuilder WithNftermsz(TermszolgValue value)
        {
            // Uses the same codes as the Termszolg setters: empty, "T" or "S". Any other value
            // leaves the field unchanged.
            switch (value)
            {
                case TermszolgValue.NOT_DEFINED:
                    this.Felnf.Nftermsz = string.Empty;
                    break;
                case TermszolgValue.PRODUCT:
                    this.Felnf.Nftermsz = "T";
                    break;
                case TermszolgValue.SERVICE:
                    this.Felnf.Nftermsz = "S";
                    break;
            }

            return this;
        }

        public FelnfBuilder WithNfteszor(string value)
        {
            this.Felnf.Nfteszor = value;
            return this;
        }

        public FelnfBuilder WithAdoszam(string value)
        {
            this.Felnf.Adoszam = value;
            return this;
        }
    }
}
