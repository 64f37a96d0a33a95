namespace Converter.Invoice.Controller
{
    /// <summary>
    /// The import period as the import screen gives it; both ends are inclusive.
    /// </summary>
    public class Period
    {
        public int StartYear { get; set; }
        public int StartMonth { get; set; }
        public int StartDay { get; set; }
        public int EndYear { get; set; }
        public int EndMonth { get; set; }
        public int EndDay { get; set; }
    }
}
