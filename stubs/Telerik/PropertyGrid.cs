// Stand-in for Telerik UI for WPF's property grid (RadPropertyGrid), which NuGet does not serve: the plain WPF
// control it extends.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    /// <summary>
    /// Shows the properties of its data context, labels in a column of their own.
    /// </summary>
    public class RadPropertyGrid : ContentControl
    {
        public GridLength LabelColumnWidth { get; set; } = new GridLength(100);
    }
}
