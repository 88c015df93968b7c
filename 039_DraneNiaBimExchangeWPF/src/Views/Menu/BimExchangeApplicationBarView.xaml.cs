/*
 * Application bar view that switches the Telerik theme when its style combo box closes. It
 * rebuilds the application's merged resource dictionaries from the selected theme name.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Application = System.Windows.Application;


namespace DraneNia.BimExchange.WPF.Views.Menu
{
    using MvvmCross.Platforms.Wpf.Views;

    /// <summary>
    /// Interaction logic for BimExchangeApplicationBarView.xaml
    /// </summary>
    public partial class BimExchangeApplicationBarView : MvxWpfView
    {
        /////////////////////////////////////////////////////////////
        // Constructor(s)

        public BimExchangeApplicationBarView()
        {
            InitializeComponent();
        }

        private void OnDropDownClosed(object sender, EventArgs eventArgs)
        {
            // Acts only once the drop-down is really closed, so the swap happens after a choice is
            // made.
            if (!RadComboBoxStyle.IsDropDownOpen)
            {
                // The combo box text is used as the theme assembly name suffix; for example, text
                // X yields /Telerik.Windows.Themes.X;component/Themes/... for each theme
                // dictionary.
                var text = RadComboBoxStyle.Text;

                var source = new List<string> 
                {
                     $@"/Telerik.Windows.Themes.{text};component/Themes/System.Windows.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.Input.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.DataVisualization.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.RibbonView.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.Chart.xaml",
                     $@"/Telerik.Windows.Themes.{text};component/Themes/Telerik.Windows.Controls.Navigation.xaml",
                     @"/DraneNia.BimExchange.WPF;component/AppResources.xaml"
                };

                // Clearing removes the previous theme before the new one is added. The
                // application's own resources are added last, so their keys take precedence over
                // same-named theme keys.
                Application.Current.Resources.MergedDictionaries.Clear();

                foreach (var s in source)
                {
                    // Each dictionary is loaded from its pack URI in list order.
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(s, UriKind.RelativeOrAbsolute) });
                }
            }
        }
    }
}
