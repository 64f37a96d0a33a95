namespace WelmeZo;

/// <summary>
/// Member order matches the export codes: empty, then 1 and 2.
/// </summary>
public enum NemeValue
{
    /// <summary>
    /// vállalkozás esetén
    /// </summary>
    NOT_DEFINED,
    /// <summary>
    /// 1, férfi
    /// </summary>
    MAN,
    /// <summary>
    /// 2, nő
    /// </summary>
    WOMAN
}
