using System.Collections.Generic;
using WelmeZo.Ujegyke;

namespace Converter.Invoice.Logic
{
    /// <summary>
    /// The records of one export, one list per export file (W: the WUJEGYKE records).
    /// </summary>
    public class GeneraltFeladas
    {
        public List<Felvevo> FelvevoList { get; } = new List<Felvevo>();
        public List<Felvevo> WFelvevoLista { get; } = new List<Felvevo>();
        public List<Felkisz> FelkiszLista { get; } = new List<Felkisz>();
        public List<Felnf> FelnfLista { get; } = new List<Felnf>();
        public List<Felnf> WFelnfLista { get; } = new List<Felnf>();
        public List<Felnt> FelntLista { get; } = new List<Felnt>();
        public List<Felfok> FelfokList { get; } = new List<Felfok>();

        /// <summary>
        /// Empties every list.
        /// </summary>
        public void UritListak()
        {
            FelvevoList.Clear();
            WFelvevoLista.Clear();
            FelkiszLista.Clear();
            FelnfLista.Clear();
            WFelnfLista.Clear();
            FelntLista.Clear();
            FelfokList.Clear();
        }
    }
}
