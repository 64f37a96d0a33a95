/*
 * Sets a control's non-public DoubleBuffered instance property through reflection, because code
 * outside the control's own type cannot reach it directly.
 */
using System.Reflection;
using System.Windows.Forms;

namespace Converter.Core.Gui {
    public static class ExtensionMethods
    {
        public static void DoubleBuffered(this Control control, bool setting)
        {
            control.GetType().GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(control, setting, null);
        }
    }
}
