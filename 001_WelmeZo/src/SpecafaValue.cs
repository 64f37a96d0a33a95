namespace WelmeZo;

/// <summary>
/// Member names are the letter codes themselves. NOT_DEFINED is last, so a default-initialised
/// value is F, not undefined.
/// </summary>
public enum SpecafaValue
{
    /// <summary>
    /// földhasználat
    /// </summary>
    F,
    /// <summary>
    /// kisadózó magánszemély
    /// </summary>
    K,
    /// <summary>
    /// Malév
    /// </summary>
    M,
    /// <summary>
    /// utazásszervező
    /// </summary>
    U,
    /// <summary>
    /// bírság
    /// </summary>
    H,
    /// <summary>
    /// közösségi továbbértékesítés
    /// </summary>
    A,
    /// <summary>
    /// adólevonási jog nélküli bevitel
    /// </summary>
    G,
    /// <summary>
    /// atipikus nyereség
    /// </summary>
    O,
    NOT_DEFINED
}
