// Stand-in for TX Text Control's TXTextControl.StatusBar: an empty bar under the text control.
using System.Windows.Forms;

namespace TXTextControl
{
    public class StatusBar : Control
    {
    }
}
