/*
 * Holds one partner master record as mostly string fields, each with a fixed maximum width that is
 * enforced when the value is read. Setters are internal and store the value untouched. Each getter
 * returns null as null, returns a value within its limit unchanged, and otherwise cuts it to the
 * first N characters with Substring. The limit is measured in characters as String.Length counts
 * them. Esehany and Szulido are plain auto-properties with no limit. Ajto is the only member a
 * subclass can reshape, through its protected field and virtual property.
 */
using System;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    ///  Partner törzs adatok
    /// </summary>
    public class Felszall
    {
        /// <summary>
        /// Backing fields keep the full text that was assigned. Truncation happens only in the
        /// getters, so a longer value stays intact inside the object and is cut each time it is
        /// read.
        /// </summary>
        private string vsz;
        private string vsznev;
        private string fokszam;
        private string fokszam2;
        private string irszam;
        private string helyseg;
        private string utca;
        private string kozter;
        private string hazszam;
        private string epulet;
        private string lepcso;
        private string emelet;
        /// <summary>
        /// Protected rather than private, so a subclass overriding Ajto can read the untruncated
        /// value directly.
        /// </summary>
        protected string ajto;
        private string szvnev;
        private string banksz95;
        private string szvkulf;
        private string swift;
        private string adoszam;
        private string csopszam;
        private string euadosz;
        private string telefon;
        private string fax;
        private string email;
        private string esemnap;
        private string jfizmod;
        private string katasceg;
        private string pzforg;
        private string joveng;
        private string mgosterm;
        private string ostermig;
        private string csalgazd;
        private string regszam;
        private string neme;
        private string leanynev;
        private string anyja;
        private string szulhely;
        private string adoazon;

        /// <summary>
        /// 5byte, N
        /// </summary>
        public string Vsz
        {
            // Example: a stored "1234567" reads back as "12345". A stored "12345" comes back
            // unchanged because the check is strictly greater than 5, and an empty string stays
            // empty.
            get
            {
                if (vsz != null && vsz.Length > 5)
                    return vsz.Substring(0, 5);
                return vsz;
            }

            // No validation or trimming happens on write. Internal access limits assignment to
            // this assembly.
            internal set
            {
                vsz = value;
            }
        }

        /// <summary>
        /// 50byte, C  	Szállító név
        /// </summary>
        public string Vsznev
        {
            // Cut at 50 characters, e.g. a 60-character name reads back as its first 50.
            get
            {
                if (vsznev != null && vsznev.Length > 50)
                    return vsznev.Substring(0, 50);
                return vsznev;
            }

            internal set
            {
                vsznev = value;
            }
        }

        /// <summary>
        /// 8byte, C
        /// </summary>
        public string Fokszam
        {
            get
            {
                if (fokszam != null && fokszam.Length > 8)
                    return fokszam.Substring(0, 8);
                return fokszam;
            }

            internal set
            {
                fokszam = value;
            }
        }

        /// <summary>
        /// 8byte, C
        /// </summary>
        public string Fokszam2
        {
            get
            {
                if (fokszam2 != null && fokszam2.Length > 8)
                    return fokszam2.Substring(0, 8);
                return fokszam2;
            }

            internal set
            {
                fokszam2 = value;
            }
        }

        /// <summary>
        /// 6byte, C  	Irányítószám
        /// </summary>
        public string Irszam
        {
            get
            {
                // Limit of 6, so a 4-character postcode passes through unchanged and a 7-character
                // one loses its last character.
                if (irszam != null && irszam.Length > 6)
                    return irszam.Substring(0, 6);
                return irszam;
            }

            internal set
            {
                irszam = value;
            }
        }

        /// <summary>
        /// 40byte, C  	Helységnév
        /// </summary>
        public string Helyseg
        {
            // Helyseg and Utca share a limit of 40 characters.
            get
            {
                if (helyseg != null && helyseg.Length > 40)
                    return helyseg.Substring(0, 40);
                return helyseg;
            }

            internal set
            {
                helyseg = value;
            }
        }

        /// <summary>
        /// 40byte, C  	Utcanév
        /// </summary>
        public string Utca
        {
            get
            {
                if (utca != null && utca.Length > 40)
                    return utca.Substring(0, 40);
                return utca;
            }

            internal set
            {
                utca = value;
            }
        }

        /// <summary>
        /// 15byte, C  	Közterület jelleg
        /// </summary>
        public string Kozter
        {
            get
            {
                if (kozter != null && kozter.Length > 15)
                    return kozter.Substring(0, 15);
                return kozter;
            }

            internal set
            {
                kozter = value;
            }
        }

        /// <summary>
        /// 8byte, C  	Házszám
        /// </summary>
        public string Hazszam
        {
            get
            {
                if (hazszam != null && hazszam.Length > 8)
                    return hazszam.Substring(0, 8);
                return hazszam;
            }

            internal set
            {
                hazszam = value;
            }
        }

        /// <summary>
        /// 2byte, C  	Épület
        /// </summary>
        public string Epulet
        {
            get
            {
                // Only 2 characters survive a read, so a 3-character value loses its last
                // character. Lepcso below behaves the same.
                if (epulet != null && epulet.Length > 2)
                    return epulet.Substring(0, 2);
                return epulet;
            }

            internal set
            {
                epulet = value;
            }
        }

        /// <summary>
        /// 2byte, C  	Lépcsőház
        /// </summary>
        public string Lepcso
        {
            get
            {
                if (lepcso != null && lepcso.Length > 2)
                    return lepcso.Substring(0, 2);
                return lepcso;
            }

            internal set
            {
                lepcso = value;
            }
        }

        /// <summary>
        /// 5byte, C  	Emelet
        /// </summary>
        public string Emelet
        {
            get
            {
                if (emelet != null && emelet.Length > 5)
                    return emelet.Substring(0, 5);
                return emelet;
            }

            internal set
            {
                emelet = value;
            }
        }

        /// <summary>
        /// 6byte, C  	Ajtószám
        /// </summary>
        public virtual string Ajto
        {
            // Virtual, so a subclass may replace this 6-character cut; the base getter follows the
            // same pattern as the others.
            get
            {
                if (ajto != null && ajto.Length > 6)
                    return ajto.Substring(0, 6);
                return ajto;
            }

            internal set
            {
                ajto = value;
            }
        }

        /// <summary>
        /// 30byte, C  	Szállító rövid neve
        /// </summary>
        public string Szvnev
        {
            get
            {
                if (szvnev != null && szvnev.Length > 30)
                    return szvnev.Substring(0, 30);
                return szvnev;
            }

            internal set
            {
                szvnev = value;
            }
        }

        /// <summary>
        /// 24byte, C  	Bankszámlaszám, max. 24 karakter, első 8 karakter Banküzem száma.
        /// </summary>
        public string Banksz95
        {
            // Keeps the first 24 characters, so the leading 8 mentioned in the summary are always
            // kept when present.
            get
            {
                if (banksz95 != null && banksz95.Length > 24)
                    return banksz95.Substring(0, 24);
                return banksz95;
            }

            internal set
            {
                banksz95 = value;
            }
        }

        /// <summary>
        /// 1byte, C  	Külföldi
        /// </summary>
        public string Szvkulf
        {
            get
            {
                // Width of 1: a longer value reads back as its first character only, e.g. "AB"
                // becomes "A".
                if (szvkulf != null && szvkulf.Length > 1)
                    return szvkulf.Substring(0, 1);
                return szvkulf;
            }

            internal set
            {
                szvkulf = value;
            }
        }

        /// <summary>
        /// 11byte, C  	Swift kód
        /// </summary>
        public string Swift
        {
            get
            {
                if (swift != null && swift.Length > 11)
                    return swift.Substring(0, 11);
                return swift;
            }

            internal set
            {
                swift = value;
            }
        }

        /// <summary>
        /// 11byte, C  	Adószám
        /// </summary>
        public string Adoszam
        {
            get
            {
                if (adoszam != null && adoszam.Length > 11)
                    return adoszam.Substring(0, 11);
                return adoszam;
            }

            internal set
            {
                adoszam = value;
            }
        }

        /// <summary>
        /// 11byte, C  	Csoportazonosító adószám
        /// </summary>
        public string Csopszam
        {
            get
            {
                if (csopszam != null && csopszam.Length > 11)
                    return csopszam.Substring(0, 11);
                return csopszam;
            }

            internal set
            {
                csopszam = value;
            }
        }

        /// <summary>
        /// 17byte, C  	Közösségi adószám
        /// </summary>
        public string Euadosz
        {
            get
            {
                // Allows 17 characters, more than the 11 kept for Adoszam and Csopszam.
                if (euadosz != null && euadosz.Length > 17)
                    return euadosz.Substring(0, 17);
                return euadosz;
            }

            internal set
            {
                euadosz = value;
            }
        }

        /// <summary>
        /// 12byte, C  	Telefonszám
        /// </summary>
        public string Telefon
        {
            get
            {
                // Telefon and Fax both cut at 12 characters, with no check on which characters
                // they contain.
                if (telefon != null && telefon.Length > 12)
                    return telefon.Substring(0, 12);
                return telefon;
            }

            internal set
            {
                telefon = value;
            }
        }

        /// <summary>
        /// 12byte, C  	Fax szám
        /// </summary>
        public string Fax
        {
            get
            {
                if (fax != null && fax.Length > 12)
                    return fax.Substring(0, 12);
                return fax;
            }

            internal set
            {
                fax = value;
            }
        }

        /// <summary>
        /// 30byte, C  	Email cím
        /// </summary>
        public string Email
        {
            get
            {
                // Addresses longer than 30 characters are cut on read, which leaves only the first
                // 30 characters of the address.
                if (email != null && email.Length > 30)
                    return email.Substring(0, 30);
                return email;
            }

            internal set
            {
                email = value;
            }
        }

        /// <summary>
        /// No width check applies: the decimal is returned exactly as set.
        /// </summary>
        public decimal Esehany
        {
            get; internal set;
        }

        /// <summary>
        /// 1byte, C
        /// </summary>
        public string Esemnap
        {
            get
            {
                if (esemnap != null && esemnap.Length > 1)
                    return esemnap.Substring(0, 1);
                return esemnap;
            }

            internal set
            {
                esemnap = value;
            }
        }

        /// <summary>
        /// 1byte, N  	Fizetési mód
        /// </summary>
        public string Jfizmod
        {
            get
            {
                // Only the one-character width is enforced. Nothing here checks the value against
                // the payment-method codes the builders write.
                if (jfizmod != null && jfizmod.Length > 1)
                    return jfizmod.Substring(0, 1);
                return jfizmod;
            }

            internal set
            {
                jfizmod = value;
            }
        }

        /// <summary>
        /// 1byte, C
        /// </summary>
        public string Katasceg
        {
            get
            {
                if (katasceg != null && katasceg.Length > 1)
                    return katasceg.Substring(0, 1);
                return katasceg;
            }

            internal set
            {
                katasceg = value;
            }
        }

        /// <summary>
        /// 1byte, N
        /// </summary>
        public string Pzforg
        {
            get
            {
                if (pzforg != null && pzforg.Length > 1)
                    return pzforg.Substring(0, 1);
                return pzforg;
            }

            internal set
            {
                pzforg = value;
            }
        }

        /// <summary>
        /// 20byte, C
        /// </summary>
        public string Joveng
        {
            get
            {
                // Twenty-character cap, the same check pattern as the fields above.
                if (joveng != null && joveng.Length > 20)
                    return joveng.Substring(0, 20);
                return joveng;
            }

            internal set
            {
                joveng = value;
            }
        }

        /// <summary>
        /// 1byte, C
        /// </summary>
        public string Mgosterm
        {
            get
            {
                if (mgosterm != null && mgosterm.Length > 1)
                    return mgosterm.Substring(0, 1);
                return mgosterm;
            }

            internal set
            {
                mgosterm = value;
            }
        }

        /// <summary>
        /// 10byte, N
        /// </summary>
        public string Ostermig
        {
            get
            {
                // Documented as numeric but stored as a string with no digit check; only the
                // 10-character length is enforced.
                if (ostermig != null && ostermig.Length > 10)
                    return ostermig.Substring(0, 10);
                return ostermig;
            }

            internal set
            {
                ostermig = value;
            }
        }

        /// <summary>
        /// Csaladgazdálkodó azonosító
        /// </summary>
        public string Csalgazd
        {
            get
            {
                // Capped at 8 characters, a width the summary above does not state.
                if (csalgazd != null && csalgazd.Length > 8)
                    return csalgazd.Substring(0, 8);
                return csalgazd;
            }

            internal set
            {
                csalgazd = value;
            }
        }

        public string Regszam
        {
            // Regszam, Ostermig and Adoazon share the 10-character cap.
            get
            {
                if (regszam != null && regszam.Length > 10)
                    return regszam.Substring(0, 10);
                return regszam;
            }

            internal set
            {
                regszam = value;
            }
        }

        public string Neme
        {
            // Keeps a single character.
            get
            {
                if (neme != null && neme.Length > 1)
                    return neme.Substring(0, 1);
                return neme;
            }

            internal set
            {
                neme = value;
            }
        }

        public string Leanynev
        {
            // Leanynev and Anyja below both cut at 30 characters.
            get
            {
                if (leanynev != null && leanynev.Length > 30)
                    return leanynev.Substring(0, 30);
                return leanynev;
            }

            internal set
            {
                leanynev = value;
            }
        }

        public string Anyja
        {
            get
            {
                if (anyja != null && anyja.Length > 30)
                    return anyja.Substring(0, 30);
                return anyja;
            }

            internal set
            {
                anyja = value;
            }
        }

        public string Szulhely
        {
            // Cut at 20 characters.
            get
            {
                if (szulhely != null && szulhely.Length > 20)
                    return szulhely.Substring(0, 20);
                return szulhely;
            }

            internal set
            {
                szulhely = value;
            }
        }

        /// <summary>
        /// A nullable date with no width rule. It reads as null until assigned.
        /// </summary>
        public Nullable<DateTime> Szulido
        {
            get; internal set;
        }

        public string Adoazon
        {
            // Ten-character cap, the same check as Regszam.
            get
            {
                if (adoazon != null && adoazon.Length > 10)
                    return adoazon.Substring(0, 10);
                return adoazon;
            }

            internal set
            {
                adoazon = value;
            }
        }
    }
}
