/*
 * Holds one outgoing invoice row for FELKISZ. Text fields keep whatever the builder set and cut it
 * to the column width in their getters, so a value read back may be shorter than the one stored,
 * and null stays null. Dates are nullable and become DBNull when written. Every amount is a
 * non-nullable decimal that defaults to 0, so unused VAT slots are written as zeros.
 */
using System;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Kimenő számla: the outgoing invoice record of FELKISZ, laid out like Felbesz with the
    /// customer in place of the supplier. Four VAT slots; amounts in forints.
    /// </summary>
    public class Felkisz
    {
        /// <summary>
        /// The backing fields hold the full text; only the matching getters cut it.
        /// </summary>
        private string szamla;
        private string vsz;
        private string adoszam;
        private string vsznev;
        private string szlaszam;
        private string fizmod;
        private string afakod1;
        private string afakod2;
        private string afakod3;
        private string afakod4;
        private string afagykod1;
        private string afagykod2;
        private string afagykod3;
        private string afagykod4;
        private string penznem;
        private string pfszla;
        private string ptgszlah;

        public DateTime? Teljdat { get; internal set; }
        public DateTime? Kibdat { get; internal set; }
        public DateTime? Esedat { get; internal set; }
        /// <summary>
        /// A VAT slot left unset by WithAfa keeps 0 here and is written as 0, not null.
        /// </summary>
        public decimal Alap1 { get; internal set; }
        public decimal Alap2 { get; internal set; }
        public decimal Alap3 { get; internal set; }
        public decimal Alap4 { get; internal set; }
        public decimal Afa1 { get; internal set; }
        public decimal Afa2 { get; internal set; }
        public decimal Afa3 { get; internal set; }
        public decimal Afa4 { get; internal set; }
        /// <summary>
        /// Vegossz and Kerekit are written as given; nothing here derives them from the VAT slots.
        /// </summary>
        public decimal Vegossz { get; internal set; }
        public decimal Kerekit { get; internal set; }
        /// <summary>
        /// Written to a column with six decimals, unlike the two-decimal amounts.
        /// </summary>
        public decimal Arfolyam { get; internal set; }

        public string Szamla
        {
            // Example: the 9-character value "ABCDEFGHI" reads back as "ABCDEFG"; a shorter value
            // or null is returned as stored.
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
            get => vsznev?.Length > 30 ? vsznev.Substring(0, 30) : vsznev;
            internal set => vsznev = value;
        }

        public string Szlaszam
        {
            get => szlaszam?.Length > 30 ? szlaszam.Substring(0, 30) : szlaszam;
            internal set => szlaszam = value;
        }

        public string Fizmod
        {
            // One character wide: a longer code reads back as its first character only.
            get => fizmod?.Length > 1 ? fizmod.Substring(0, 1) : fizmod;
            internal set => fizmod = value;
        }

        /// <summary>
        /// All four VAT code slots and all four collector code slots cut to 2 characters.
        /// </summary>
        public string Afakod1
        {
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

        public string Penznem
        {
            get => penznem?.Length > 3 ? penznem.Substring(0, 3) : penznem;
            internal set => penznem = value;
        }

        public string Pfszla
        {
            // WithPfszla stores "P" or an empty string and WithPtgszlah stores "X" or an empty
            // string, so both already fit in one character.
            get => pfszla?.Length > 1 ? pfszla.Substring(0, 1) : pfszla;
            internal set => pfszla = value;
        }

        public string Ptgszlah
        {
            get => ptgszlah?.Length > 1 ? ptgszlah.Substring(0, 1) : ptgszlah;
            internal set => ptgszlah = value;
        }
    }
}
