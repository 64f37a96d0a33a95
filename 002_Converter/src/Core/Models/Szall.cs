/*
 * Holds six text fields of one record as strings that cannot be changed after the object is built.
 */
namespace Converter.Core.Models
{
    public class Szall
    {
        /// <summary>
        /// Each argument that is null, empty or only whitespace becomes string.Empty; otherwise
        /// only trailing whitespace is cut, so "  12 " becomes "  12".
        /// </summary>
        public Szall(string vsz, string vsznev, string adoszam, string euadosz, string fokszam, string fokszam2)
        {
            Vsz = string.IsNullOrWhiteSpace(vsz) ? string.Empty : vsz.TrimEnd();
            Vsznev = string.IsNullOrWhiteSpace(vsznev) ? string.Empty : vsznev.TrimEnd();
            Adoszam = string.IsNullOrWhiteSpace(adoszam) ? string.Empty : adoszam.TrimEnd();
            Euadosz = string.IsNullOrWhiteSpace(euadosz) ? string.Empty : euadosz.TrimEnd();
            Fokszam = string.IsNullOrWhiteSpace(fokszam) ? string.Empty : fokszam.TrimEnd();
            Fokszam2 = string.IsNullOrWhiteSpace(fokszam2) ? string.Empty : fokszam2.TrimEnd();
        }

        public string Vsz { get; }
        public string Vsznev { get; }
        public string Adoszam { get; }
        public string Euadosz { get; }
        public string Fokszam { get; }
        public string Fokszam2 { get; }
    }
}
