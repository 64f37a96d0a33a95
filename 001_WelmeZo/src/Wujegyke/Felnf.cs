namespace WelmeZo.Wujegyke
{
    /// <summary>
    /// Record variant whose text is cut to the SZOVEG column width.
    /// </summary>
    public class Felnf : Ujegyke.Felnf
    {
        public override string Szoveg
        {
            get
            {
                // Only the getter trims, so the stored value stays whole. A 45-character text is
                // read back as its first 40 characters, and null stays null.
                if (szoveg != null && szoveg.Length > 40)
                {
                    return szoveg.Substring(0, 40);
                }
                return szoveg;
            }

            internal set => szoveg = value;
        }

        public bool Onrev { get; internal set; }
        public bool Afa132 { get; internal set; }
    }
}
