/*
 * Two options; FelntBuilder.WithTk writes them as the strings "T" or "K".
 */
namespace WelmeZo;

public enum TkValue
{
    T,
    K
}
