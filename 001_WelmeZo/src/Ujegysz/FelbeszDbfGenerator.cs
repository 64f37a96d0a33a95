/*
 * Gives Ujegyke.FelbeszDbfGenerator a name in this namespace, adding no members.
 */
namespace WelmeZo.Ujegysz
{
    public class FelbeszDbfGenerator : Ujegyke.FelbeszDbfGenerator
    {
    }
}
