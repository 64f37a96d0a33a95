/*
 * Holds one ledger account; each setter stores the text whole and each getter cuts it to its
 * column width, 8 characters for FOKSZAM and 40 for FOKNEV, returning null as null.
 */
namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Főkönyvi szám: one ledger account of FELFOK.
    /// </summary>
    public class Felfok
    {
        private string fokszam;
        private string foknev;

        public string Fokszam
        {
            get => fokszam?.Length > 8 ? fokszam.Substring(0, 8) : fokszam;
            internal set => fokszam = value;
        }

        public string Foknev
        {
            get => foknev?.Length > 40 ? foknev.Substring(0, 40) : foknev;
            internal set => foknev = value;
        }
    }
}
