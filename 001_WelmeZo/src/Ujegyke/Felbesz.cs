/*
 * Holds one record of string, nullable date and decimal values. The string getters cap each value
 * at a fixed width, while the setters store the full input. Every setter is internal, so only code
 * in the same assembly can assign values and outside callers can only read them. Each capped
 * getter returns null for a null field and otherwise the leading characters up to its width, so
 * the value read can be shorter than the value stored. Dates and decimals come back exactly as
 * stored, with no rounding, range check or cross-check between them.
 */
namespace WelmeZo.Ujegyke
{
    using System;

    public class Felbesz
    {
        /// <summary>
        /// Backing fields keep the untrimmed input and trimming happens only on read, so raising a
        /// width limit in a getter exposes more of the values already stored.
        /// </summary>
        private string szamla;
        private string vsz;
        private string adoszam;
        private string vsznev;
        private string szallszam;
        private string azon;
        private string folytelj;
        /// <summary>
        /// The four dates are nullable auto-properties, so an unset date stays null rather than
        /// becoming DateTime.MinValue.
        /// </summary>
        public DateTime? Szteljd { get; internal set; }
        public DateTime? Teljdat { get; internal set; }
        public DateTime? Kibdat { get; internal set; }
        public DateTime? Esedat { get; internal set; }
        private string fizmod;
        /// <summary>
        /// The numbered groups afakod, _alap, _afa and afagykod each run from 1 to 4. Nothing here
        /// links a slot of one group to the same slot of another, or checks any of them against
        /// _vegossz and _kerekit.
        /// </summary>
        private string afakod1;
        private string afakod2;
        private string afakod3;
        private string afakod4;
        private decimal _alap1;
        private decimal _alap2;
        private decimal _alap3;
        private decimal _alap4;
        private decimal _afa1;
        private decimal _afa2;
        private decimal _afa3;
        private decimal _afa4;
        private string afagykod1;
        private string afagykod2;
        private string afagykod3;
        private string afagykod4;
        private decimal _vegossz;
        private decimal _kerekit;
        private string katasszla;
        private string termszolg;
        private string teszor;
        private string pfszla;
        private string mgkomp;
        private string hulladek;
        private string hull65;
        private string hull65fel;
        private string afa132;
        private string pu65onell;
        private string onrev;

        public string Szamla
        {
            // Returns at most 7 characters: "ABCDEFGHIJ" reads as "ABCDEFG" and a 5-character
            // value comes back unchanged. Null stays null because ?. makes the length comparison
            // false.
            get => szamla?.Length > 7 ? szamla.Substring(0, 7) : szamla;
            internal set => szamla = value;
        }

        public string Vsz
        {
            get => vsz?.Length > 5 ? vsz.Substring(0, 5) : vsz;
            internal set => vsz = value;
        }

        public string Adoszam
        {
            get => adoszam?.Length > 11 ? adoszam.Substring(0, 11) : adoszam;
            internal set => adoszam = value;
        }

        public string Vsznev
        {
            // Width 30, the same as Szallszam, so a 35-character value loses its last 5 characters
            // on read.
            get => vsznev?.Length > 30 ? vsznev.Substring(0, 30) : vsznev;
            internal set => vsznev = value;
        }

        public string Szallszam
        {
            get => szallszam?.Length > 30 ? szallszam.Substring(0, 30) : szallszam;
            internal set => szallszam = value;
        }

        public string Azon
        {
            get => azon?.Length > 10 ? azon.Substring(0, 10) : azon;
            internal set => azon = value;
        }

        public string Folytelj
        {
            // One-character getters like this one keep only the first character, so "AB" reads as
            // "A". Fizmod, Katasszla, Termszolg, Pfszla, Mgkomp, Hulladek, Afa132, Pu65onell and
            // Onrev follow the same pattern.
            get => folytelj?.Length > 1 ? folytelj.Substring(0, 1) : folytelj;
            internal set => folytelj = value;
        }

        public string Fizmod
        {
            get => fizmod?.Length > 1 ? fizmod.Substring(0, 1) : fizmod;
            internal set => fizmod = value;
        }

        public string Afakod1
        {
            // Two-character limit, shared by Afakod1-4, Afagykod1-4, Hull65 and Hull65fel.
            get => afakod1?.Length > 2 ? afakod1.Substring(0, 2) : afakod1;
            internal set => afakod1 = value;
        }

        public string Afakod2
        {
            get => afakod2?.Length > 2 ? afakod2.Substring(0, 2) : afakod2;
            internal set => afakod2 = value;
        }

        public string Afakod3
        {
            get => afakod3?.Length > 2 ? afakod3.Substring(0, 2) : afakod3;
            internal set => afakod3 = value;
        }

        public string Afakod4
        {
            get => afakod4?.Length > 2 ? afakod4.Substring(0, 2) : afakod4;
            internal set => afakod4 = value;
        }

        public string Afagykod1
        {
            get => afagykod1?.Length > 2 ? afagykod1.Substring(0, 2) : afagykod1;
            internal set => afagykod1 = value;
        }

        public string Afagykod2
        {
            get => afagykod2?.Length > 2 ? afagykod2.Substring(0, 2) : afagykod2;
            internal set => afagykod2 = value;
        }

        public string Afagykod3
        {
            get => afagykod3?.Length > 2 ? afagykod3.Substring(0, 2) : afagykod3;
            internal set => afagykod3 = value;
        }

        public string Afagykod4
        {
            get => afagykod4?.Length > 2 ? afagykod4.Substring(0, 2) : afagykod4;
            internal set => afagykod4 = value;
        }

        public string Katasszla
        {
            get => katasszla?.Length > 1 ? katasszla.Substring(0, 1) : katasszla;
            internal set => katasszla = value;
        }

        public string Termszolg
        {
            get => termszolg?.Length > 1 ? termszolg.Substring(0, 1) : termszolg;
            internal set => termszolg = value;
        }

        public string Teszor
        {
            // Leading whitespace is not trimmed before the cut, so " 123456" reads as " 12345".
            get => teszor?.Length > 6 ? teszor.Substring(0, 6) : teszor;
            internal set => teszor = value;
        }

        public string Pfszla
        {
            get => pfszla?.Length > 1 ? pfszla.Substring(0, 1) : pfszla;
            internal set => pfszla = value;
        }

        public string Mgkomp
        {
            get => mgkomp?.Length > 1 ? mgkomp.Substring(0, 1) : mgkomp;
            internal set => mgkomp = value;
        }

        public string Hulladek
        {
            get => hulladek?.Length > 1 ? hulladek.Substring(0, 1) : hulladek;
            internal set => hulladek = value;
        }

        public string Hull65
        {
            get => hull65?.Length > 2 ? hull65.Substring(0, 2) : hull65;
            internal set => hull65 = value;
        }

        public string Hull65fel
        {
            get => hull65fel?.Length > 2 ? hull65fel.Substring(0, 2) : hull65fel;
            internal set => hull65fel = value;
        }

        public string Afa132
        {
            get => afa132?.Length > 1 ? afa132.Substring(0, 1) : afa132;
            internal set => afa132 = value;
        }

        public string Pu65onell
        {
            get => pu65onell?.Length > 1 ? pu65onell.Substring(0, 1) : pu65onell;
            internal set => pu65onell = value;
        }

        public string Onrev
        {
            get => onrev?.Length > 1 ? onrev.Substring(0, 1) : onrev;
            internal set => onrev = value;
        }

        public decimal Alap1
        {
            // Decimal amounts have no width limit or rounding here, unlike the string properties,
            // so the scale that is set is the scale that is read.
            get => _alap1;
            internal set => _alap1 = value;
        }

        public decimal Alap2
        {
            get => _alap2;
            internal set => _alap2 = value;
        }

        public decimal Alap3
        {
            get => _alap3;
            internal set => _alap3 = value;
        }

        public decimal Alap4
        {
            get => _alap4;
            internal set => _alap4 = value;
        }

        public decimal Afa1
        {
            get => _afa1;
            internal set => _afa1 = value;
        }

        public decimal Afa2
        {
            get => _afa2;
            internal set => _afa2 = value;
        }

        public decimal Afa3
        {
            get => _afa3;
            internal set => _afa3 = value;
        }

        public decimal Afa4
        {
            get => _afa4;
            internal set => _afa4 = value;
        }

        public decimal Vegossz
        {
            // _vegossz is stored on its own and is not computed from the _alap or _afa values, so
            // callers must set it themselves.
            get => _vegossz;
            internal set => _vegossz = value;
        }

        public decimal Kerekit
        {
            get => _kerekit;
            internal set => _kerekit = value;
        }
    }
}
