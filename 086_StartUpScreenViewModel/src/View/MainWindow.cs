using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using StartUpScreen.ViewModel;

namespace StartUpScreen
{
    /// <summary>
    /// The start-up screen's window: the backstage of its panes (new, open, recent, demo
    /// projects, in the order of SelectedItemIndex), placed and sized as the view model keeps it.
    /// </summary>
    public class MainWindow : Window
    {
        private readonly TabControl m_backstage = new TabControl { TabStripPlacement = Dock.Left };

        public MainWindow(MainWindowViewModel viewModel)
        {
            DataContext = viewModel;
            Content = m_backstage;
            SetBinding(TopProperty, new Binding(nameof(MainWindowViewModel.WindowTop)) { Mode = BindingMode.OneTime });
            SetBinding(LeftProperty, new Binding(nameof(MainWindowViewModel.WindowLeft)) { Mode = BindingMode.OneTime });
            SetBinding(HeightProperty, new Binding(nameof(MainWindowViewModel.WindowHeight)) { Mode = BindingMode.OneTime });
            SetBinding(WidthProperty, new Binding(nameof(MainWindowViewModel.WindowWidth)) { Mode = BindingMode.OneTime });
            m_backstage.SetBinding(Selector.SelectedIndexProperty, new Binding(nameof(MainWindowViewModel.SelectedItemIndex)));
            SizeChanged += (sender, e) => viewModel.SizeChangedCommand.Execute(this);
            LocationChanged += (sender, e) => viewModel.LocationChangedCommand.Execute(this);
        }

        /// <summary>
        /// The panes of the backstage; the host adds the views of the project panes here.
        /// </summary>
        public ItemCollection BackstageItems => m_backstage.Items;

        /// <summary>
        /// Makes every pane fill the window beside the tab strip.
        /// </summary>
        public void StretchBackstageItems()
        {
            foreach (object item in m_backstage.Items)
            {
                if ((item as TabItem)?.Content is FrameworkElement pane)
                {
                    pane.Width = double.NaN;
                    pane.Height = double.NaN;
                    pane.HorizontalAlignment = HorizontalAlignment.Stretch;
                    pane.VerticalAlignment = VerticalAlignment.Stretch;
                }
            }
        }
    }
}
