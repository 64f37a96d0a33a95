/*
 * Holds one customer row for FELVEVO. Every text setter keeps the full value, and every getter
 * cuts it to the column width and returns null unchanged. The ajto field is protected and Ajto is
 * virtual, so the Wujegyke subclass can apply its own 2-character cut while using the same
 * storage. Everything else is shared by both software types.
 */
namespace WelmeZo.Ujegyke
{
    /// <summary>
    /// Vevő törzs adatok: the customer record of FELVEVO, with the FELSZALL columns the invoice
    /// export fills. Text is cut to the column width when read.
    /// </summary>
    public class Felvevo
    {
        private string vsz;
        private string vsznev;
        private string fokszam;
        private string irszam;
        private string helyseg;
        private string utca;
        private string kozter;
        private string hazszam;
        private string epulet;
        private string lepcso;
        private string emelet;
        /// <summary>
        /// Protected, unlike the other fields, because Wujegyke.Felvevo reads and writes it in its
        /// override.
        /// </summary>
        protected string ajto;
        private string adoszam;
        private string euadosz;
        private string esemnap;
        private string jfizmod;

        public string Vsz
        {
            // Example: "ABCDEFG" reads back as "ABCDE".
            get => vsz?.Length > 5 ? vsz.Substring(0, 5) : vsz;
            internal set => vsz = value;
        }

        public string Vsznev
        {
            // Cut at 50 here, wider than the 30-character VSZNEV of the outgoing invoice record.
            get => vsznev?.Length > 50 ? vsznev.Substring(0, 50) : vsznev;
            internal set => vsznev = value;
        }

        public string Fokszam
        {
            get => fokszam?.Length > 8 ? fokszam.Substring(0, 8) : fokszam;
            internal set => fokszam = value;
        }

        public string Irszam
        {
            // Example: a 7-character value reads back as its first 6 characters, the width of the
            // IRSZAM column.
            get => irszam?.Length > 6 ? irszam.Substring(0, 6) : irszam;
            internal set => irszam = value;
        }

        public string Helyseg
        {
            get => helyseg?.Length > 40 ? helyseg.Substring(0, 40) : helyseg;
            internal set => helyseg = value;
        }

        public string Utca
        {
            get => utca?.Length > 40 ? utca.Substring(0, 40) : utca;
            internal set => utca = value;
        }

        public string Kozter
        {
            get => kozter?.Length > 15 ? kozter.Substring(0, 15) : kozter;
            internal set => kozter = value;
        }

        public string Hazszam
        {
            get => hazszam?.Length > 8 ? hazszam.Substring(0, 8) : hazszam;
            internal set => hazszam = value;
        }

        public string Epulet
        {
            get => epulet?.Length > 2 ? epulet.Substring(0, 2) : epulet;
            internal set => epulet = value;
        }

        public string Lepcso
        {
            get => lepcso?.Length > 2 ? lepcso.Substring(0, 2) : lepcso;
            internal set => lepcso = value;
        }

        public string Emelet
        {
            get => emelet?.Length > 5 ? emelet.Substring(0, 5) : emelet;
            internal set => emelet = value;
        }

        /// <summary>
        /// Virtual because the WUJEGYKE column is narrower.
        /// </summary>
        public virtual string Ajto
        {
            // Reads the shared ajto field; callers holding a Wujegyke record get the 2-character
            // override instead.
            get => ajto?.Length > 6 ? ajto.Substring(0, 6) : ajto;
            internal set => ajto = value;
        }

        public string Adoszam
        {
            get => adoszam?.Length > 11 ? adoszam.Substring(0, 11) : adoszam;
            internal set => adoszam = value;
        }

        public string Euadosz
        {
            get => euadosz?.Length > 17 ? euadosz.Substring(0, 17) : euadosz;
            internal set => euadosz = value;
        }

        /// <summary>
        /// Days to pay.
        /// </summary>
        public decimal Esehany { get; internal set; }

        public string Esemnap
        {
            // Holds EsemnapValue.ToString() from the builder; only its first character is kept.
            get => esemnap?.Length > 1 ? esemnap.Substring(0, 1) : esemnap;
            internal set => esemnap = value;
        }

        public string Jfizmod
        {
            // Holds the code taken from the supplier builder; longer text would be cut to its
            // first character.
            get => jfizmod?.Length > 1 ? jfizmod.Substring(0, 1) : jfizmod;
            internal set => jfizmod = value;
        }
    }
}
