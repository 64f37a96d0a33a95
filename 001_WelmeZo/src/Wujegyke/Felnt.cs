/*
 * Extends Ujegyke.Felnt with width constants equal to the char sizes of the FELNT table columns,
 * and a Gyujto getter that cuts the stored text to GYUJTO_COLUMN_LENGTH characters.
 */
namespace WelmeZo.Wujegyke
{
    public class Felnt : Ujegyke.Felnt
    {
        public static readonly int NAPLO_COLUMN_LENGTH = 1;
        public static readonly int SORSZAM_COLUMN_LENGTH = 5;
        public static readonly int TK_COLUMN_LENGTH = 1;
        public static readonly int FOKSZAM_COLUMN_LENGTH = 8;
        public static readonly int ALAPAFA_COLUMN_LENGTH = 2;
        public static readonly int AFAGYKOD_COLUMN_LENGTH = 2;
        public static readonly int AFAKOD_COLUMN_LENGTH = 2;
        public static readonly int GYUJTO_COLUMN_LENGTH = 8;

        public override string Gyujto
        {
            get
            {
                // A 10-character value reads back as its first 8; null and shorter values pass
                // through, and the field keeps the full text.
                if (gyujto != null && gyujto.Length > GYUJTO_COLUMN_LENGTH)
                {
                    return gyujto.Substring(0, GYUJTO_COLUMN_LENGTH);
                }
                return gyujto;
            }

            internal set => gyujto = value;
        }
    }
}
