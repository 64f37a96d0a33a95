namespace WelmeZo.Wujegyke
{
    /// <summary>
    /// The FELVEVO table of WUJEGYKE differs only in the width of AJTO.
    /// </summary>
    public class FelvevoDbfGenerator : Ujegyke.FelvevoDbfGenerator
    {
        protected override int AjtoColumnLength => 2;
    }
}
