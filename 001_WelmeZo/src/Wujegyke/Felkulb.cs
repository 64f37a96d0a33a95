/*
 * Extends Ujegyke.Felkulb with one flag settable only inside this assembly.
 */
namespace WelmeZo.Wujegyke
{
    public class Felkulb : Ujegyke.Felkulb
    {
        public bool Pu65onell { get; internal set; }
    }
}
