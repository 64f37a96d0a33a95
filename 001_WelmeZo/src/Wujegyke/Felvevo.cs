namespace WelmeZo.Wujegyke
{
    public class Felvevo : Ujegyke.Felvevo
    {
        /// <summary>
        /// Cut to the 2 characters of the AJTO column.
        /// </summary>
        public override string Ajto
        {
            get => ajto?.Length > 2 ? ajto.Substring(0, 2) : ajto;
            internal set => ajto = value;
        }
    }
}
