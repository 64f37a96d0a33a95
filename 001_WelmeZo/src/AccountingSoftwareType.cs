/*
 * Three variants; the builders choose which concrete record class to create from this value.
 */
namespace WelmeZo;

public enum AccountingSoftwareType
{
    UJEGYKE,
    WUJEGYKE,
    UJEGYSZ
}
