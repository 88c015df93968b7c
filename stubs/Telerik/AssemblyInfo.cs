// Stand-in for Telerik UI for WPF: the XAML namespace that the program's views use for its controls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
