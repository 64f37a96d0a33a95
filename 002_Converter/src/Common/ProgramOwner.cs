namespace Converter.Common
{
    /// <summary>
    /// The registered user of the program, shown in the main window's status line.
    /// </summary>
    public class ProgramOwner
    {
        public string Name { get; set; } = "";
    }
}
