/*
 * Option set of two single-letter members, B and X, held as plain enum values.
 */
namespace WelmeZo;

public enum EzbelfValue
{
    B,
    X
}
