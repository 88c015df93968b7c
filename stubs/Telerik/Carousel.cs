// Stand-in for Telerik UI for WPF (Telerik.Windows.Controls, carousel): a list of items shown side by side, with
// the item in front (CurrentItem) and the number of items a page shows.
using System.Windows;
using System.Windows.Controls;

namespace Telerik.Windows.Controls
{
    public class RadCarousel : ListBox
    {
        public static readonly DependencyProperty CurrentItemProperty =
            DependencyProperty.Register(nameof(CurrentItem), typeof(object), typeof(RadCarousel), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault));

        public object CurrentItem
        {
            get => GetValue(CurrentItemProperty);
            set => SetValue(CurrentItemProperty, value);
        }
    }

    public class RadCarouselPanel : StackPanel
    {
        public static readonly DependencyProperty ItemsPerPageProperty =
            DependencyProperty.Register(nameof(ItemsPerPage), typeof(int), typeof(RadCarouselPanel), new PropertyMetadata(0));

        public RadCarouselPanel()
        {
            Orientation = Orientation.Horizontal;
        }

        public int ItemsPerPage
        {
            get => (int)GetValue(ItemsPerPageProperty);
            set => SetValue(ItemsPerPageProperty, value);
        }
    }
}
