// Stand-in for TX Text Control's TXTextControl.LoadSettings: how fields of a loaded document are read.
namespace TXTextControl
{
    public class LoadSettings
    {
        public ApplicationFieldFormat ApplicationFieldFormat { get; set; }
    }
}
