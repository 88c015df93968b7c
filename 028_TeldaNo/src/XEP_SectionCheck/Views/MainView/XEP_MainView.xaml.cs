/*
 * Code-behind for the main view: it gets its view model from Unity through property injection and
 * resolves the clear-selection event in its constructor. Closing the theme combo box replaces all
 * of the application's merged resource dictionaries with the chosen Telerik theme's set plus the
 * shared common styles. Releasing Escape publishes an event asking drawings to clear their
 * selection.
 */
namespace XEP_SectionCheck.Views.MainView
{
    using Unity;
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using XEP_Prism.Interfaces;
    using XEP_SectionCheckInterfaces.Events;

    /// <summary>
    /// Interaction logic for XEP_MainView.xaml
    /// </summary>
    public partial class XEP_MainView : UserControl
    {
        #region PrivateProperty

        /// <summary>
        /// Resolved once in the constructor and reused for every Escape release.
        /// </summary>
        private XEP_ClearDrawSelectionEvent m_pubClearSelection4Draw;

        #endregion

        #region PublicProperty

        [Dependency]
        public XEP_MainViewModel ViewModel { get { return DataContext as XEP_MainViewModel; } set { DataContext = value; } }

        #endregion

        #region Constructor

        public XEP_MainView(IXEP_EventResolver<XEP_ClearDrawSelectionEvent> resolverClearSelection4Draw)
        {
            this.InitializeComponent();

            // the dependency property ViewModel set 'there' with unity container resolution !
            m_pubClearSelection4Draw = resolverClearSelection4Draw.Resolve();
        }

        #endregion

        #region PrivateMethod

        private void OnDropDownClosed(object sender, EventArgs e)
        {
            // Works only once the drop-down has really closed, and takes the combo box's displayed
            // text as the theme name: a text of X yields URIs such as
            // /Telerik.Windows.Themes.X;component/Themes/System.Windows.xaml.
            if (!cb_theme.IsDropDownOpen)
            {
                string themeName = cb_theme.Text;

                List<string> list = new List<string>();
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/System.Windows.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.Input.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.Data.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.DataVisualization.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.GridView.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.RibbonView.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.Docking.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.Chart.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Controls.Navigation.xaml");
                list.Add(@"/Telerik.Windows.Themes." + themeName + ";component/Themes/Telerik.Windows.Documents.xaml");
                // The common styles are added last, so for keys defined in both they take
                // precedence over the theme dictionaries.
                list.Add(@"/XEP_SectionCheck;component/CommonStyles/XEP_CommonStyles.xaml");

                // Clearing removes every merged dictionary, including ones that are not in this
                // list, before the new set is added in list order.
                Application.Current.Resources.MergedDictionaries.Clear();

                foreach (var item in list)
                {
                    Application.Current.Resources.MergedDictionaries.Add(new ResourceDictionary { Source = new Uri(item, UriKind.RelativeOrAbsolute) });
                }
            }
        }

        private void UserControl_KeyUp(object sender, KeyEventArgs e)
        {
            // Only Escape publishes, with an empty payload; other keys pass through untouched.
            if (e.Key == Key.Escape && e.IsUp)
            {
                m_pubClearSelection4Draw.Publish(new XEP_ClearDrawSelectionEventPayload());
            }
        }

        #endregion
    }
}
