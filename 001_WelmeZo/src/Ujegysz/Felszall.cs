/*
 * Reuses Ujegyke.Felszall unchanged under this namespace; it declares no members.
 */
namespace WelmeZo.Ujegysz
{
    public class Felszall : Ujegyke.Felszall
    {
    }
}
