// Stand-in for Telerik UI for WPF's input family (RadAutoCompleteBox), which NuGet does not serve:
// the plain WPF control it extends.
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// A box that offers the matching items of its list while the user types.
    /// </summary>
    public class RadAutoCompleteBox : ComboBox
    {
        public RadAutoCompleteBox()
        {
            IsEditable = true;
        }
    }
}
