/*
 * NOT_DEFINED is first, so a default-initialised value means neither PRODUCT nor SERVICE.
 */
namespace WelmeZo;

public enum TermszolgValue
{
    NOT_DEFINED,
    PRODUCT,
    SERVICE
}
