/*
 * Extends Ujegyke.Felszall with Orszag, read back at most 30 characters long, an Ajto getter cut
 * to 2 characters, and two flags settable inside the assembly.
 */
namespace WelmeZo.Wujegyke
{
    public class Felszall : Ujegyke.Felszall
    {
        private string orszag;

        public string Orszag
        {
            get
            {
                if (orszag != null && orszag.Length > 30)
                {
                    return orszag.Substring(0, 30);
                }
                return orszag;
            }

            internal set => orszag = value;
        }

        public override string Ajto
        {
            get
            {
                // The field keeps the whole text: "12B" reads back as "12", and null stays null.
                if (ajto != null && ajto.Length > 2)
                {
                    return ajto.Substring(0, 2);
                }
                return ajto;
            }

            internal set => ajto = value;
        }

        public bool Szvkulf { get; internal set; }
        public bool Mgosterm { get; internal set; }
    }
}
