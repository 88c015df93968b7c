/*
 * Binds a property grid to a constructor-supplied view model and copies into it the Model of the
 * combination view model held in DataContext, on load and on each DataContext change. Grid layout
 * updates feed the free text width back.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using XEP_CheckManager.ViewModels;
using Unity;
using PrideLor.Exceptions;

namespace XEP_CheckManager.Views
{
    /// <summary>
    /// Interaction logic for XEP_ForceInCombiView.xaml
    /// </summary>
    public partial class XEP_ForceInCombiView : UserControl
    {
        #region VM
        private XEP_ForceInCombiViewModel m_viewModel;

        /// <summary>
        /// View model
        /// </summary>
        public XEP_ForceInCombiViewModel ViewModel
        {
            get
            {
                return m_viewModel;
            }
        }
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="viewModel">View model</param>
        public XEP_ForceInCombiView(XEP_ForceInCombiViewModel viewModel)
        {
            InitializeComponent();
            m_viewModel = viewModel;
            // Only the grid gets this view model, leaving the control's own DataContext free to
            // carry the combination view model.
            this.xaml_PropertyGrid.DataContext = m_viewModel;
        }


        void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            PrepareViewModel();
        }

        void UserControl_DataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            PrepareViewModel();
        }

        void PrepareViewModel()
        {

            XEP_CombinationViewModel comVM = DataContext as XEP_CombinationViewModel;

            // Guards against a DataContext that is not an XEP_CombinationViewModel before its
            // Model is read.
            XEP_Exceptions.CheckNull<InvalidOperationException>(XEP_CheckManager.ResTrans.Language.FORCE_IN_COMBI_VIEW_VIEW_MODEL_NULL, comVM);

            m_viewModel.Model = comVM.Model;
        }

        private void xaml_PropertyGrid_LayoutUpdated(object sender, EventArgs e)
        {
            // Text width is grid width minus label column minus 50, e.g. 400 - 150 - 50 = 200;
            // zero or negative results are skipped.
            var width = xaml_PropertyGrid.ActualWidth - xaml_PropertyGrid.LabelColumnWidth.Value - 50;
            if (width > 0)
            {
                m_viewModel.TextWidth = width;
            }
        }
    }
}
