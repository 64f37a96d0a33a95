namespace Converter.Common
{
    public enum ProgramVersion
    {
        FREE,
        STANDARD,
        PLUS
    }
}
