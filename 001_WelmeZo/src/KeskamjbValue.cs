/*
 * Letters X, Y and P come first, so the default zero value is X.
 */
namespace WelmeZo;

public enum KeskamjbValue
{
    X,
    Y,
    P,
    NOT_DEFINED
}
