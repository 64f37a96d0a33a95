// Stand-in for TX Text Control .NET for Windows Forms: the enumerations the invoice viewer uses.
namespace TXTextControl
{
    public enum ApplicationFieldFormat
    {
        None,
        MSWord
    }

    public enum EditMode
    {
        ProtectedForm
    }

    public enum BinaryStreamType
    {
        WordprocessingML
    }

    public enum StreamType
    {
        AdobePDF
    }
}
