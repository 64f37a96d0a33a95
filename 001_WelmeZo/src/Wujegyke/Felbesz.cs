/*
 * Extends Ujegyke.Felbesz with four flags that only this assembly can set.
 */
namespace WelmeZo.Wujegyke
{
    public class Felbesz : Ujegyke.Felbesz
    {
        public bool Mgkomp { get; internal set; }
        public bool Hulladek { get; internal set; }
        public bool Pu65onell { get; internal set; }
        public bool Onrev { get; internal set; }
    }
}
