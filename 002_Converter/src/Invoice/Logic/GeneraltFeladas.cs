using System.Collections.Generic;

namespace Converter.Invoice.Logic
{
    /// <summary>
    /// The records of one export, one list per export file (W: the WUJEGYKE records).
    /// </summary>
    public class GeneraltFeladas
    {
        public List<object> FelvevoList { get; } = new List<object>();
        public List<object> WFelvevoLista { get; } = new List<object>();
        public List<object> FelkiszLista { get; } = new List<object>();
        public List<WelmeZo.Ujegyke.Felnf> FelnfLista { get; } = new List<WelmeZo.Ujegyke.Felnf>();
        public List<WelmeZo.Wujegyke.Felnf> WFelnfLista { get; } = new List<WelmeZo.Wujegyke.Felnf>();
        public List<object> FelfokList { get; } = new List<object>();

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
            FelfokList.Clear();
        }
    }
}
