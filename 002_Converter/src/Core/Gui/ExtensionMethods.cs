using System.Reflection;
using System.Windows.Forms;

namespace Converter.Core.Gui {
    public static class ExtensionMethods
    {
        /// <summary>
        /// Sets the non-public DoubleBuffered property through reflection, because it is not
        /// accessible from outside.
        /// </summary>
        public static void DoubleBuffered(this Control dgv, bool setting)
        {
            dgv.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(dgv, setting, null);
        }
    }
}
