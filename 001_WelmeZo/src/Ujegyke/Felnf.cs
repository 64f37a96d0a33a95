using System;

namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// FELNF tábla sor adatait tartalmazó osztály.
    /// </summary>
    public class Felnf
    {
        /// <summary>
        /// Tábla analízis naplójel oszlopának maximális karakterszáma
        /// </summary>
        public static readonly int NAPLO_COLUMN_LENGTH = 1;

        /// <summary>
        /// Tábla analízis sorszám oszlopának maximális karakterszáma
        /// </summary>
        public static readonly int SORSZAM_COLUMN_LENGTH = 5;

        /// <summary>
        /// Tábla bizonylatszám bizev oszlopához maximális karakterszám
        /// </summary>
        public static readonly int BIZEV_COLUMN_LENGTH = 2;

        /// <summary>
        /// Tábla bizonylatszám honap oszlopához maximális karakterszám
        /// </summary>
        public static readonly int HONAP_COLUMN_LENGTH = 2;

        /// <summary>
        /// Tábla bizonylatszám bizdat oszlopához maximális karakterszám
        /// </summary>
        public static readonly int BIZDAT_COLUMN_LENGTH = 2;

        /// <summary>
        /// Tábla bizonylatszám bizszam  oszlopához maximális karakterszám
        /// </summary>
        public static readonly int BIZSZAM_COLUMN_LENGTH = 30;

        /// <summary>
        /// Tábla szöveg oszlopához maximális karakterszám
        /// </summary>
        public static readonly int SZOVEG_COLUMN_LENGTH = 25;

        /// <summary>
        /// Tábla számlaszám vevőjének főkönyvi száma
        /// </summary>
        public static readonly int NFVSZ_COLUMN_LENGTH = 6;

        /// <summary>
        /// Tábla számlazárás éven belül visszatérítés
        /// </summary>
        public static readonly int ONREV_COLUMN_LENGTH = 1;


        /// <summary>
        /// Tábla számlázás 13/2 kulcsok felhasználásával
        /// </summary>
        public static readonly int AFA132_COLUMN_LENGTH = 1;


        /// <summary>
        /// Tábla számlázásakor a katasztrófaidőszak szerint kerül-e kiszámításra az áfa
        /// </summary>
        public static readonly int NFKATAS_COLUMN_LENGTH = 1;


        /// <summary>
        /// Tábla számlázás során terméknek vagy szolgáltatásnak minősülő tételnél kötelezően kitöltendő érték
        /// </summary>
        public static readonly int NFTERMSZ_COLUMN_LENGTH = 1;


        /// <summary>
        /// Tábla számlatétel számlázása során megadott termékdíj fő termékkód vagy HS kód
        /// </summary>
        public static readonly int NFTESZOR_COLUMN_LENGTH = 6;


        /// <summary>
        /// Tábla számlázásakor kötelezően megadandó adóalany ügyfél számlán szereplő adószáma
        /// </summary>
        public static readonly int ADOSZAM_COLUMN_LENGTH = 11;



        /// <summary>
        /// Each backing field keeps the full value that was set. Only the public getter shortens it
        /// to the column width, so the stored text is never changed.
        /// </summary>
        private string naplo;
        private string sorszam;
        private string bizev;
        private string honap;
        private string bizdat;
        private string bizszam;
        /// <summary>
        /// Tábla szöveg
        /// </summary>
        protected string szoveg;
        private string nfvsz;
        private string onrev;
        private string afa132;
        private string nfkatas;
        private string nftermsz;
        private string nfteszor;
        private string adoszam;

        /// <summary>
        /// Tábla analízis naplójele
        /// </summary>
        public string Naplo
        {
            get
            {
                // Returns at most NAPLO_COLUMN_LENGTH characters. For example, "AB" comes back as
                // "A", and null stays null so it can become DBNull on insert.
                if (naplo != null && naplo.Length > NAPLO_COLUMN_LENGTH)
                {
                    return naplo.Substring(0, NAPLO_COLUMN_LENGTH);
                }
                else
                {
                    return naplo;
                }
            }

            // The setter is internal, so only code in this assembly can fill a row. Callers
            // outside the assembly can only read the shortened values.
            internal set { naplo = value; }
        }

        /// <summary>
        /// Tábla analízis naplósorszáma
        /// </summary>
        public string Sorszam
        {
            get
            {
                // Values longer than 5 characters keep their first 5 characters. For example,
                // "1234567" gives "12345".
                if (sorszam != null && sorszam.Length > SORSZAM_COLUMN_LENGTH)
                {
                    return sorszam.Substring(0, SORSZAM_COLUMN_LENGTH);
                }
                else
                {
                    return sorszam;
                }
            }

            internal set { sorszam = value; }
        }

        /// <summary>
        /// Tábla analízis bizonylatszám bizeve
        /// </summary>
        public string Bizev
        {
            get
            {
                // Keeps the first 2 characters, so "2024" gives "20". This is not the last two
                // digits of the year.
                if (bizev != null && bizev.Length > BIZEV_COLUMN_LENGTH)
                {
                    return bizev.Substring(0, BIZEV_COLUMN_LENGTH);
                }
                else
                {
                    return bizev;
                }

            }

            internal set { bizev = value; }
        }

        /// <summary>
        /// Tábla analízis bizonylatszám hónapja
        /// </summary>
        public string Honap
        {
            get
            {
                // Keeps the first 2 characters. An empty string is returned as it is, not as null.
                if (honap != null && honap.Length > HONAP_COLUMN_LENGTH)
                {
                    return honap.Substring(0, HONAP_COLUMN_LENGTH);
                }
                else
                {
                    return honap;
                }
            }

            internal set { honap = value; }
        }

        /// <summary>
        /// Tábla analízis bizonylatszám bizdata
        /// </summary>
        public string Bizdat
        {
            get
            {
                // The first 2 characters are kept to fit the char(2) BIZDAT column.
                if (bizdat != null && bizdat.Length > BIZDAT_COLUMN_LENGTH)
                {
                    return bizdat.Substring(0, BIZDAT_COLUMN_LENGTH);
                }
                else
                {
                    return bizdat;
                }

            }

            internal set { bizdat = value; }
        }

        /// <summary>
        /// Tábla analízis bizonylatszám bizszama
        /// </summary>
        public string Bizszam
        {
            get
            {
                // A 35-character document number keeps only its first 30 characters. Two numbers
                // that differ only after that point look the same in the table.
                if (bizszam != null && bizszam.Length > BIZSZAM_COLUMN_LENGTH)
                {
                    return bizszam.Substring(0, BIZSZAM_COLUMN_LENGTH);
                }
                else
                {
                    return bizszam;
                }
            }

            internal set { bizszam = value; }
        }

        /// <summary>
        /// Tábla analízis szöveg
        /// </summary>
        public virtual string Szoveg
        {
            get
            {
                // Keeps the first 25 characters of the text to fit the SZOVEG column.
                if (szoveg != null && szoveg.Length > SZOVEG_COLUMN_LENGTH)
                {
                    return szoveg.Substring(0, SZOVEG_COLUMN_LENGTH);
                }
                else
                {
                    return szoveg;
                }
            }

            internal set { szoveg = value; }
        }

        /// <summary>
        /// Tábla teljesítési dátum
        /// </summary>
        public DateTime? Teljdat { get; internal set; }

        /// <summary>
        /// Tábla áFA kötelezettség időpontja
        /// </summary>
        public DateTime? Afakotd { get; internal set; }

        /// <summary>
        /// Tábla szállítási időpont
        /// </summary>
        public DateTime? Kszteljd { get; internal set; }

        /// <summary>
        /// Tábla számlaszám vevőjének főkönyvi száma
        /// </summary>
        public string Nfvsz
        {
            get
            {
                // Keeps the first 6 characters to fit the char(6) NFVSZ column.
                if (nfvsz != null && nfvsz.Length > NFVSZ_COLUMN_LENGTH)
                {
                    return nfvsz.Substring(0, NFVSZ_COLUMN_LENGTH);
                }
                else
                {
                    return nfvsz;
                }

            }

            internal set { nfvsz = value; }
        }

        /// <summary>
        /// Tábla számlazárás éven belül visszatérítés
        /// </summary>
        public string Onrev
        {
            get
            {
                // Single-character flag column: only the first character is kept.
                if (onrev != null && onrev.Length > ONREV_COLUMN_LENGTH)
                {
                    return onrev.Substring(0, ONREV_COLUMN_LENGTH);
                }
                else
                {
                    return onrev;
                }
            }

            internal set { onrev = value; }
        }

        /// <summary>
        /// Tábla számlázás 13/2 kulcsok felhasználásával
        /// </summary>
        public string Afa132
        {
            get
            {
                // Single-character column: "12" becomes "1".
                if (afa132 != null && afa132.Length > AFA132_COLUMN_LENGTH)
                {
                    return afa132.Substring(0, AFA132_COLUMN_LENGTH);
                }
                else
                {
                    return afa132;
                }
            }

            internal set { afa132 = value; }
        }


        /// <summary>
        /// Tábla számlázásakor a katasztrófaidőszak szerint kerül-e kiszámításra az áfa
        /// </summary>
        public string Nfkatas
        {
            get
            {
                // Only the first character is kept for the char(1) column.
                if (nfkatas != null && nfkatas.Length > NFKATAS_COLUMN_LENGTH)
                {
                    return nfkatas.Substring(0, NFKATAS_COLUMN_LENGTH);
                }
                else
                {
                    return nfkatas;
                }
            }

            internal set { nfkatas = value; }
        }


        /// <summary>
        /// Tábla számlázás során terméknek vagy szolgáltatásnak minősülő tételnél kötelezően kitöltendő érték
        /// </summary>
        public string Nftermsz
        {
            get
            {
                // Only the first character is kept for the char(1) column.
                if (nftermsz != null && nftermsz.Length > NFTERMSZ_COLUMN_LENGTH)
                {
                    return nftermsz.Substring(0, NFTERMSZ_COLUMN_LENGTH);
                }
                else
                {
                    return nftermsz;
                }
            }

            internal set { nftermsz = value; }
        }


        /// <summary>
        /// Tábla számlatétel számlázása során megadott termékdíj fő termékkód vagy HS kód
        /// </summary>
        public string Nfteszor
        {
            get
            {
                // A longer code keeps only its first 6 characters. For example, an 8-digit code
                // loses its last 2 digits.
                if (nfteszor != null && nfteszor.Length > NFTESZOR_COLUMN_LENGTH)
                {
                    return nfteszor.Substring(0, NFTESZOR_COLUMN_LENGTH);
                }
                else
                {
                    return nfteszor;
                }

            }

            internal set { nfteszor = value; }
        }


        /// <summary>
        /// Tábla számlázásakor kötelezően megadandó adóalany ügyfél számlán szereplő adószáma
        /// </summary>
        public string Adoszam
        {
            get
            {
                // Keeps the first 11 characters. A value written with separators, such as
                // "12345678-1-12" (13 characters), is cut to "12345678-1-".
                if (adoszam != null && adoszam.Length > ADOSZAM_COLUMN_LENGTH)
                {
                    return adoszam.Substring(0, ADOSZAM_COLUMN_LENGTH);
                }
                else
                {
                    return adoszam;
                }

            }

            internal set { adoszam = value; }
        }
    }
}
