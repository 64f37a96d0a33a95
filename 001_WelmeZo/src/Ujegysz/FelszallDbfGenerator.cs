/*
 * Reuses Ujegyke.FelszallDbfGenerator unchanged under this namespace, with no added members.
 */
namespace WelmeZo.Ujegysz
{
    public class FelszallDbfGenerator : Ujegyke.FelszallDbfGenerator
    {
    }
}
