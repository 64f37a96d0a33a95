/*
 * Assembles a Felbesz record through chained With calls and returns it from Build. Each With call
 * writes one field and returns the same builder. The constructor picks the concrete record class
 * from the accounting software type: UJEGYKE gets the Ujegyke class, WUJEGYKE gets the Wujegyke
 * class, and any other type gets the Ujegysz class. All three are held through the Ujegyke base
 * type. Most setters copy their argument unchanged, while bool flags become a one-letter marker or
 * an empty string, and enum choices become single-character codes. Four flag setters branch on the
 * stored software type, because the Wujegyke variant holds those flags as bool members rather than
 * marker strings.
 */
using WelmeZo.Ujegyke;
using System;

namespace WelmeZo.Builders
{
    public class FelbeszBuilder
    {
        /// <summary>
        /// Kept after construction so the flag setters can tell which record variant they are
        /// writing. It is readonly, so it always matches the class the constructor chose.
        /// </summary>
        private readonly AccountingSoftwareType softwareType;

        public FelbeszBuilder(AccountingSoftwareType softwareType)
        {
            this.softwareType = softwareType;
            // Checks UJEGYKE first, then WUJEGYKE; every remaining value, UJEGYSZ included, falls
            // through to the Ujegysz class.
            if (softwareType == AccountingSoftwareType.UJEGYKE)
            {
                this.Felbesz = new WelmeZo.Ujegyke.Felbesz();
            }
            else if (softwareType == AccountingSoftwareType.WUJEGYKE)
            {
                this.Felbesz = new WelmeZo.Wujegyke.Felbesz();
            }
            else
            {
                this.Felbesz = new WelmeZo.Ujegysz.Felbesz();
            }
        }

        /// <summary>
        /// Created once in the constructor and never replaced, so every With call mutates this
        /// single instance.
        /// </summary>
        private WelmeZo.Ujegyke.Felbesz Felbesz { get; }

        /// <summary>
        /// Returns the same instance on each call, not a copy, so a With call made after Build
        /// still changes the object already handed out.
        /// </summary>
        public WelmeZo.Ujegyke.Felbesz Build()
        {
            return Felbesz;
        }

        public FelbeszBuilder WithSzamla(string value)
        {
            this.Felbesz.Szamla = value;
            return this;
        }

        public FelbeszBuilder WithVsz(string value)
        {
            this.Felbesz.Vsz = value;
            return this;
        }

        public FelbeszBuilder WithAdoszam(string value)
        {
            this.Felbesz.Adoszam = value;
            return this;
        }

        public FelbeszBuilder WithVsznev(string value)
        {
            this.Felbesz.Vsznev = value;
            return this;
        }

        public FelbeszBuilder WithSzallszam(string value)
        {
            this.Felbesz.Szallszam = value;
            return this;
        }

        public FelbeszBuilder WithAzon(string value)
        {
            this.Felbesz.Azon = value;
            return this;
        }

        public FelbeszBuilder WithFolytelj(bool value)
        {
            // true writes "H" and false writes an empty string, so after this call the field is
            // never null.
            this.Felbesz.Folytelj = value ? "H" : string.Empty;
            return this;
        }

        public FelbeszBuilder WithSzteljd(DateTime? value)
        {
            // Null passes straight through. Teljdat, Kibdat and Esedat below take a non-nullable
            // DateTime instead, so they always receive a value.
            this.Felbesz.Szteljd = value;
            return this;
        }

        public FelbeszBuilder WithTeljdat(DateTime value)
        {
            this.Felbesz.Teljdat = value;
            return this;
        }

        public FelbeszBuilder WithKibdat(DateTime value)
        {
            this.Felbesz.Kibdat = value;
            return this;
        }

        public FelbeszBuilder WithEsedat(DateTime value)
        {
            this.Felbesz.Esedat = value;
            return this;
        }

        public FelbeszBuilder WithFizmod(JfizmodValue value)
        {
            // Each JfizmodValue maps to one code character, e.g. TRANSFER writes "2" and PAYPAL
            // writes "P". There is no default branch, so an enum value not listed here leaves
            // Fizmod at whatever it held before.
            switch (value)
            {
                case JfizmodValue.COLLECTION:
                    this.Felbesz.Fizmod = "1";
                    break;
                case JfizmodValue.TRANSFER:
                    this.Felbesz.Fizmod = "2";
                    break;
                case JfizmodValue.CHEQUE:
                    this.Felbesz.Fizmod = "3";
                    break;
                case JfizmodValue.CASH:
                    this.Felbesz.Fizmod = "4";
                    break;
                case JfizmodValue.CASH_ON_DELIVERY:
                    this.Felbesz.Fizmod = "5";
                    break;
                case JfizmodValue.CREDIT_CARD:
                    this.Felbesz.Fizmod = "6";
                    break;
                case JfizmodValue.COMPENSATION:
                    this.Felbesz.Fizmod = "7";
                    break;
                case JfizmodValue.OTHER:
                    this.Felbesz.Fizmod = "8";
                    break;
                case JfizmodValue.CARD:
                    this.Felbesz.Fizmod = "B";
                    break;
                case JfizmodValue.DEFERRED_CASH_PAYMENT:
                    this.Felbesz.Fizmod = "H";
                    break;
                case JfizmodValue.PAYPAL:
                    this.Felbesz.Fizmod = "P";
                    break;
                case JfizmodValue.BARION:
                    this.Felbesz.Fizmod = "R";
                    break;
                case JfizmodValue.SZEP_CARD:
                    this.Felbesz.Fizmod = "S";
                    break;
                case JfizmodValue.VOUCHER:
                    this.Felbesz.Fizmod = "U";
                    break;
                case JfizmodValue.BARTEL:
                    this.Felbesz.Fizmod = "T";
                    break;
            }

            return this;
        }

        /// <summary>
        /// Afakod, Alap, Afa and Afagykod form four parallel numbered slots, each set by its own
        /// method. Nothing here checks that a slot's code, base and amount are filled together.
        /// </summary>
        public FelbeszBuilder WithAfakod1(string value)
        {
            this.Felbesz.Afakod1 = value;
            return this;
        }

        public FelbeszBuilder WithAfakod2(string value)
        {
            this.Felbesz.Afakod2 = value;
            return this;
        }

        public FelbeszBuilder WithAfakod3(string value)
        {
            this.Felbesz.Afakod3 = value;
            return this;
        }

        public FelbeszBuilder WithAfakod4(string value)
        {
            this.Felbesz.Afakod4 = value;
            return this;
        }

        public FelbeszBuilder WithAlap1(decimal value)
        {
            this.Felbesz.Alap1 = value;
            return this;
        }

        public FelbeszBuilder WithAlap2(decimal value)
        {
            this.Felbesz.Alap2 = value;
            return this;
        }

        public FelbeszBuilder WithAlap3(decimal value)
        {
            this.Felbesz.Alap3 = value;
            return this;
        }

        public FelbeszBuilder WithAlap4(decimal value)
        {
            this.Felbesz.Alap4 = value;
            return this;
        }

        public FelbeszBuilder WithAfa1(decimal value)
        {
            this.Felbesz.Afa1 = value;
            return this;
        }

        public FelbeszBuilder WithAfa2(decimal value)
        {
            this.Felbesz.Afa2 = value;
            return this;
        }

        public FelbeszBuilder WithAfa3(decimal value)
        {
            this.Felbesz.Afa3 = value;
            return this;
        }

        public FelbeszBuilder WithAfa4(decimal value)
        {
            this.Felbesz.Afa4 = value;
            return this;
        }

        public FelbeszBuilder WithAfagykod1(string value)
        {
            this.Felbesz.Afagykod1 = value;
            return this;
        }

        public FelbeszBuilder WithAfagykod2(string value)
        {
            this.Felbesz.Afagykod2 = value;
            return this;
        }

        public FelbeszBuilder WithAfagykod3(string value)
        {
            this.Felbesz.Afagykod3 = value;
            return this;
        }

        public FelbeszBuilder WithAfagykod4(string value)
        {
            this.Felbesz.Afagykod4 = value;
            return this;
        }

        /// <summary>
        /// Stored as given. It is not computed from the Alap and Afa slots above.
        /// </summary>
        public FelbeszBuilder WithVegossz(decimal value)
        {
            this.Felbesz.Vegossz = value;
            return this;
        }

        public FelbeszBuilder WithKerekit(decimal value)
        {
            this.Felbesz.Kerekit = value;
            return this;
        }

        public FelbeszBuilder WithKatasszla(bool value)
        {
            // true writes "K" and false writes an empty string.
            this.Felbesz.Katasszla = value ? "K" : string.Empty;
            return this;
        }

        public FelbeszBuilder WithTermszolg(TermszolgValue value)
        {
            // NOT_DEFINED clears the field to an empty string rather than null, PRODUCT writes "T"
            // and SERVICE writes "S". Any other value leaves the field unchanged.
            switch (value)
            {
                case TermszolgValue.NOT_DEFINED:
                    this.Felbesz.Termszolg = string.Empty;
                    break;
                case TermszolgValue.PRODUCT:
                    this.Felbesz.Termszolg = "T";
                    break;
                case TermszolgValue.SERVICE:
                    this.Felbesz.Termszolg = "S";
                    break;
            }

            return this;
        }

        public FelbeszBuilder WithTeszor(string value)
        {
            this.Felbesz.Teszor = value;
            return this;
        }

        public FelbeszBuilder WithPfszla(bool value)
        {
            this.Felbesz.Pfszla = value ? "P" : string.Empty;
            return this;
        }

        public FelbeszBuilder WithMgkomp(bool value)
        {
            // The Wujegyke record declares its own bool Mgkomp alongside the base string one, so
            // the cast is what reaches the bool member. The cast expects the object the
            // constructor built for WUJEGYKE.
            if(!(softwareType == AccountingSoftwareType.UJEGYKE || softwareType == AccountingSoftwareType.UJEGYSZ))
            {
                ((WelmeZo.Wujegyke.Felbesz)Felbesz).Mgkomp = value;
            }
            else
            {
                // UJEGYKE and UJEGYSZ records hold the flag as text: true writes "M" and false
                // writes an empty string.
                this.Felbesz.Mgkomp = value ? "M" : string.Empty;
            }

            return this;
        }

        public FelbeszBuilder WithHulladek(bool value)
        {
            if(!(softwareType == AccountingSoftwareType.UJEGYKE || softwareType == AccountingSoftwareType.UJEGYSZ))
            {
                ((WelmeZo.Wujegyke.Felbesz)Felbesz).Hulladek = value;
            }
            else
            {
                // The text form for true is "F", while the Wujegyke branch above stores the raw
                // bool.
                this.Felbesz.Hulladek = value ? "F" : string.Empty;
            }

            return this;
        }

        public FelbeszBuilder WithHull65(string value)
        {
            this.Felbesz.Hull65 = value;
            return this;
        }

        public FelbeszBuilder WithHull65fel(string value)
        {
            this.Felbesz.Hull65fel = value;
            return this;
        }

        public FelbeszBuilder WithAfa132(bool value)
        {
            // Written the same way for every software type, with no variant branch: true gives "X"
            // and false an empty string.
            this.Felbesz.Afa132 = value ? "X" : string.Empty;
            return this;
        }

        public FelbeszBuilder WithPu65Onell(bool value)
        {
            // Uses the same variant split as WithMgkomp. For UJEGYKE and UJEGYSZ the text form is
            // "X" for true.
            if(!(softwareType == AccountingSoftwareType.UJEGYKE || softwareType == AccountingSoftwareType.UJEGYSZ))
            {
                ((WelmeZo.Wujegyke.Felbesz)Felbesz).Pu65onell = value;
            }
            else
            {
                this.Felbesz.Pu65onell = value ? "X" : string.Empty;
            }
            return this;
        }

        public FelbeszBuilder WithOnrev(bool value)
        {
            // Same split again: the Wujegyke record receives the bool, and the other two record
            // types receive "X" or an empty string.
            if(!(softwareType == AccountingSoftwareType.UJEGYKE || softwareType == AccountingSoftwareType.UJEGYSZ))
            {
                ((WelmeZo.Wujegyke.Felbesz)Felbesz).Onrev = value;
            }
            else
            {
                this.Felbesz.Onrev = value ? "X" : string.Empty;
            }
            return this;
        }
    }
}
