/*
 * Holds one record of text codes, nullable dates, decimal amounts and a flag, with setters visible
 * only inside the assembly. Each string property stores whatever it is given. On every read it
 * returns at most a fixed number of leading characters, so readers never see a value longer than
 * that width. For the fields it shares with the FELBESZ table built by FelbeszDbfGenerator, those
 * widths equal that table's char column sizes. Dates, amounts and the bool are plain
 * auto-properties with no limit.
 */
using System;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Instances are filled through the internal setters, so code outside this assembly can read a
    /// record but not change it.
    /// </summary>
    public class Felkulb
    {
        /// <summary>
        /// Backing fields keep the full, untrimmed text; trimming happens only in the getters, so a
        /// stored value can be longer than any read returns.
        /// </summary>
        private string szamla;
        private string vsz;
        private string adoszam;
        private string vsznev;
        private string szallszam;
        private string azon;
        private string folytelj;
        private string fizmod;
        private string bankkod;
        private string bankkod2;
        private string penznem;
        private string ezbelf;
        private string afakod1;
        private string afakod2;
        private string afakod3;
        private string afakod4;
        /// <summary>
        /// Declared without a modifier, so these are private like the other fields.
        /// </summary>
        string euhszog;
        string hulladek;
        private string eafagyf1;
        private string eafagyf2;
        private string eafagyf3;
        private string eafagyf4;
        private string eafagyl1;
        private string eafagyl2;
        private string eafagyl3;
        private string eafagyl4;
        string katasszla;
        string termszolg;
        string teszor;
        private string pfszla;
        private string purend65;
        private string pu65onell;

        /// <summary>
        /// Reads return at most 7 characters: "12345678" comes back as "1234567" and "123" is
        /// returned unchanged. For a null field, ?.Length yields null, the comparison is false and
        /// null is returned.
        /// </summary>
        public string Szamla
        {
            get
            {
                if (szamla?.Length > 7) return szamla.Substring(0, 7);
                else return szamla;
            }
            internal set { szamla = value; }
        }
        /// <summary>
        /// Same pattern with a limit of 5; an empty string is returned as it is.
        /// </summary>
        public string Vsz
        {
            get
            {
                if (vsz?.Length > 5) return vsz.Substring(0, 5);
                else return vsz;
            }
            internal set { vsz = value; }
        }
        /// <summary>
        /// Limit 11, the width of ADOSZAM char(11): a 13-character value is cut to its first 11.
        /// </summary>
        public string Adoszam
        {
            get
            {
                if (adoszam?.Length > 11) return adoszam.Substring(0, 11);
                else return adoszam;
            }
            internal set { adoszam = value; }
        }
        /// <summary>
        /// 30 characters, the same as VSZNEV char(30); Szallszam below uses the same width.
        /// </summary>
        public string Vsznev
        {
            get
            {
                if (vsznev?.Length > 30) return vsznev.Substring(0, 30);
                else return vsznev;
            }
            internal set { vsznev = value; }
        }
        public string Szallszam
        {
            get
            {
                if (szallszam?.Length > 30) return szallszam.Substring(0, 30);
                else return szallszam;
            }
            internal set { szallszam = value; }
        }
        public string Azon
        {
            get
            {
                if (azon?.Length > 10) return azon.Substring(0, 10);
                else return azon;
            }
            internal set { azon = value; }
        }
        /// <summary>
        /// Single-character fields keep only the first character, so "IN" reads as "I".
        /// </summary>
        public string Folytelj
        {
            get
            {
                if (folytelj?.Length > 1) return folytelj.Substring(0, 1);
                else return folytelj;
            }
            internal set { folytelj = value; }
        }
        /// <summary>
        /// Dates are not trimmed; null means no date was set.
        /// </summary>
        public DateTime? Szteljd { get; internal set; }
        public DateTime? Teljdat { get; internal set; }
        public DateTime? Kibdat { get; internal set; }
        public DateTime? Esedat { get; internal set; }
        public string Fizmod
        {
            get
            {
                if (fizmod?.Length > 1) return fizmod.Substring(0, 1);
                else return fizmod;
            }
            internal set { fizmod = value; }
        }
        /// <summary>
        /// Bankkod and Bankkod2 are both cut to 5 characters; neither has a column in FELBESZ.
        /// </summary>
        public string Bankkod
        {
            get
            {
                if (bankkod?.Length > 5) return bankkod.Substring(0, 5);
                else return bankkod;
            }
            internal set { bankkod = value; }
        }
        public string Bankkod2
        {
            get
            {
                if (bankkod2?.Length > 5) return bankkod2.Substring(0, 5);
                else return bankkod2;
            }
            internal set { bankkod2 = value; }
        }
        /// <summary>
        /// Limit 3: "ABCD" reads as "ABC".
        /// </summary>
        public string Penznem
        {
            get
            {
                if (penznem?.Length > 3) return penznem.Substring(0, 3);
                else return penznem;
            }
            internal set { penznem = value; }
        }
        /// <summary>
        /// Decimals default to 0 when never set, so an unset amount reads as zero rather than as
        /// missing.
        /// </summary>
        public decimal Arfolyam { get; internal set; }
        public decimal Arfegys { get; internal set; }
        public string Ezbelf
        {
            get
            {
                if (ezbelf?.Length > 1) return ezbelf.Substring(0, 1);
                else return ezbelf;
            }
            internal set { ezbelf = value; }
        }
        /// <summary>
        /// The four Afakod properties each keep two characters, the width of AFAKOD1 to AFAKOD4 in
        /// FELBESZ.
        /// </summary>
        public string Afakod1
        {
            get
            {
                if (afakod1?.Length > 2) return afakod1.Substring(0, 2);
                else return afakod1;
            }
            internal set { afakod1 = value; }
        }
        public string Afakod2
        {
            get
            {
                if (afakod2?.Length > 2) return afakod2.Substring(0, 2);
                else return afakod2;
            }
            internal set { afakod2 = value; }
        }
        public string Afakod3
        {
            get
            {
                if (afakod3?.Length > 2) return afakod3.Substring(0, 2);
                else return afakod3;
            }
            internal set { afakod3 = value; }
        }
        public string Afakod4
        {
            get
            {
                if (afakod4?.Length > 2) return afakod4.Substring(0, 2);
                else return afakod4;
            }
            internal set { afakod4 = value; }
        }
        /// <summary>
        /// Four numbered groups of amounts, numbered like Afakod1 to Afakod4; nothing in this class
        /// links them or checks that they add up.
        /// </summary>
        public decimal Devalap1 { get; internal set; }
        public decimal Devalap2 { get; internal set; }
        public decimal Devalap3 { get; internal set; }
        public decimal Devalap4 { get; internal set; }
        public decimal Devafa1 { get; internal set; }
        public decimal Devafa2 { get; internal set; }
        public decimal Devafa3 { get; internal set; }
        public decimal Devafa4 { get; internal set; }
        public decimal Devossz1 { get; internal set; }
        public decimal Devossz2 { get; internal set; }
        public decimal Devossz3 { get; internal set; }
        public decimal Devossz4 { get; internal set; }
        public decimal Ftossz1 { get; internal set; }
        public decimal Ftossz2 { get; internal set; }
        public decimal Ftossz3 { get; internal set; }
        public decimal Ftossz4 { get; internal set; }
        /// <summary>
        /// FELBESZ has a VEGOSSZ decimal(18,2) column, but this property applies no scale or
        /// rounding.
        /// </summary>
        public decimal Vegoft { get; internal set; }
        public decimal Vegossz { get; internal set; }
        public decimal Atertek { get; internal set; }
        /// <summary>
        /// Euhszog and Hulladek each keep one character; only Hulladek has a FELBESZ column,
        /// HULLADEK char(1).
        /// </summary>
        public string Euhszog
        {
            get
            {
                if (euhszog?.Length > 1) return euhszog.Substring(0, 1);
                else return euhszog;
            }
            internal set { euhszog = value; }
        }
        /// <summary>
        /// Noa60 reads as false until it is set.
        /// </summary>
        public bool Noa60 { get; internal set; }
        public string Hulladek
        {
            get
            {
                if (hulladek?.Length > 1) return hulladek.Substring(0, 1);
                else return hulladek;
            }
            internal set { hulladek = value; }
        }
        /// <summary>
        /// Szafaft is a decimal and cannot be null, while Vamhatd can be null like the other dates.
        /// </summary>
        public decimal Szafaft { get; internal set; }
        public DateTime? Vamhatd { get; internal set; }
        /// <summary>
        /// Eafagyf1 to Eafagyf4 and Eafagyl1 to Eafagyl4 below all use the same two-character cut;
        /// none of them has a FELBESZ column of the same name.
        /// </summary>
        public string Eafagyf1
        {
            get
            {
                if (eafagyf1?.Length > 2) return eafagyf1.Substring(0, 2);
                else return eafagyf1;
            }
            internal set { eafagyf1 = value; }
        }
        public string Eafagyf2
        {
            get
            {
                if (eafagyf2?.Length > 2) return eafagyf2.Substring(0, 2);
                else return eafagyf2;
            }
            internal set { eafagyf2 = value; }
        }
        public string Eafagyf3
        {
            get
            {
                if (eafagyf3?.Length > 2) return eafagyf3.Substring(0, 2);
                else return eafagyf3;
            }
            internal set { eafagyf3 = value; }
        }
        public string Eafagyf4
        {
            get
            {
                if (eafagyf4?.Length > 2) return eafagyf4.Substring(0, 2);
                else return eafagyf4;
            }
            internal set { eafagyf4 = value; }
        }
        public string Eafagyl1
        {
            get
            {
                if (eafagyl1?.Length > 2) return eafagyl1.Substring(0, 2);
                else return eafagyl1;
            }
            internal set { eafagyl1 = value; }
        }
        public string Eafagyl2
        {
            get
            {
                if (eafagyl2?.Length > 2) return eafagyl2.Substring(0, 2);
                else return eafagyl2;
            }
            internal set { eafagyl2 = value; }
        }
        public string Eafagyl3
        {
            get
            {
                if (eafagyl3?.Length > 2) return eafagyl3.Substring(0, 2);
                else return eafagyl3;
            }
            internal set { eafagyl3 = value; }
        }
        public string Eafagyl4
        {
            get
            {
                if (eafagyl4?.Length > 2) return eafagyl4.Substring(0, 2);
                else return eafagyl4;
            }
            internal set { eafagyl4 = value; }
        }

        /// <summary>
        /// Katasszla, Termszolg and Pfszla keep one character each, matching their char(1) columns
        /// in FELBESZ.
        /// </summary>
        public string Katasszla
        {
            get
            {
                if (katasszla?.Length > 1) return katasszla.Substring(0, 1);
                else return katasszla;
            }
            internal set { katasszla = value; }
        }
        public string Termszolg
        {
            get
            {
                if (termszolg?.Length > 1) return termszolg.Substring(0, 1);
                else return termszolg;
            }
            internal set { termszolg = value; }
        }
        /// <summary>
        /// Six characters, the width of TESZOR char(6): "1234567" reads as "123456".
        /// </summary>
        public string Teszor
        {
            get
            {
                if (teszor?.Length > 6) return teszor.Substring(0, 6);
                else return teszor;
            }
            internal set { teszor = value; }
        }
        public string Pfszla
        {
            get
            {
                if (pfszla?.Length > 1) return pfszla.Substring(0, 1);
                else return pfszla;
            }
            internal set { pfszla = value; }
        }
        /// <summary>
        /// Afakotds, like the other dates, is stored without conversion or trimming.
        /// </summary>
        public DateTime? Afakotds { get; internal set; }
        public string Purend65
        {
            get
            {
                if (purend65?.Length > 1) return purend65.Substring(0, 1);
                else return purend65;
            }
            internal set { purend65 = value; }
        }
        /// <summary>
        /// Last of the one-character fields. Purend65 above uses the same cut but has no FELBESZ
        /// column, while Pu65onell maps to PU65ONELL char(1).
        /// </summary>
        public string Pu65onell
        {
            get
            {
                if (pu65onell?.Length > 1) return pu65onell.Substring(0, 1);
                else return pu65onell;
            }
            internal set { pu65onell = value; }
        }
    }
}
