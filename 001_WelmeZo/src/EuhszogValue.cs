/*
 * NOT_DEFINED is listed last, so a default-initialised value is B, not NOT_DEFINED.
 */
namespace WelmeZo;

public enum EuhszogValue
{
    B,
    K,
    R,
    NOT_DEFINED
}
