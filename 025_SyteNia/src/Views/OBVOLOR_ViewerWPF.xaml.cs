/*
 * Code-behind of the viewer view. It uses the view model as its DataContext and registers four
 * named callbacks, each of which replaces the document in the document viewer and runs the
 * storyboard animation. The document is also built when the control loads, and the combo box
 * drop-down is closed when the application deactivates.
 */
using System.Windows;
using System.Windows.Media.Animation;
using PrideLor.Animation;
using PrideLor.Info;
using PrideLor.Infrastructure;
using SyteNia.Infrastructure;
using SyteNia.ViewModels;

namespace SyteNia.Views
{
    public partial class OBVOLOR_ViewerWPF 
    {
        private readonly IXEP_AnimationProvider m_animator;
        public OBVOLOR_ViewerWpfViewModel ViewModel
        {
            get => this.DataContext as OBVOLOR_ViewerWpfViewModel;
            set { this.DataContext = value; }
        }
        public OBVOLOR_ViewerWPF(OBVOLOR_ViewerWpfViewModel viewModel, IXEP_AplicationInfo appInfo)

        {
            InitializeComponent();
            this.m_animator= OBVOLOR_CommonLibFactory.CreateAnimator();
            this.m_animator.View= this;
            // The storyboard comes from the view's resources under the name DocumentStoryBoard.
            this.m_animator.Storyboard = this.Resources["DocumentStoryBoard"] as Storyboard;

            this.ViewModel = viewModel;
            // The calculation-start and results-refreshed callbacks both rebuild the results
            // document at the viewer's current size, but only when at least one template is ready;
            // otherwise the current document stays.
            ViewModel[OBVOLOR_ViewerWpfViewModel.c_calculationStartCallBackName] = () =>
            {
                if (ViewModel.IsDocumentReady())
                {
                    xaml_docuViewer.Document = ViewModel.SubscribeResfreshedEvent(this.xaml_docuViewer.ActualWidth, this.xaml_docuViewer.ActualHeight);
                    m_animator.RunAnimation();
                }
            };
            ViewModel[OBVOLOR_ViewerWpfViewModel.c_resultsRefreshedCallBackName] = () =>
            {
                if (ViewModel.IsDocumentReady())
                {
                    xaml_docuViewer.Document = ViewModel.SubscribeResfreshedEvent(this.xaml_docuViewer.ActualWidth, this.xaml_docuViewer.ActualHeight);
                    m_animator.RunAnimation();
                }
            };
            ViewModel[OBVOLOR_ViewerWpfViewModel.c_realoadedEmdCallBackName] = () =>
            {
                if (ViewModel.IsDocumentReady())
                {
                    xaml_docuViewer.Document = ViewModel.SubscribeClearEvent(this.xaml_docuViewer.ActualWidth, this.xaml_docuViewer.ActualHeight);
                    m_animator.RunAnimation();
                }
            };
            // Clearing always replaces the document with the placeholder, but animates only when a
            // template is ready.
            ViewModel[OBVOLOR_ViewerWpfViewModel.c_clearResultsCallBackName] = () =>
            {
                xaml_docuViewer.Document = ViewModel.SubscribeClearEvent(this.xaml_docuViewer.ActualWidth, this.xaml_docuViewer.ActualHeight);
                if (ViewModel.IsDocumentReady())
                {
                    this.m_animator.RunAnimation();
                }
            };
            appInfo.RegisterAppCallback("OBVOLOR_APPLICATION_DEACTIVATE", OnAppDeactivate);
        }
       
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // The choice between the results document and the placeholder is made by whether the
            // view model holds refreshed results.
            xaml_docuViewer.Document =  ViewModel.Handle_UserControlLoaded(this.xaml_docuViewer.ActualWidth, this.xaml_docuViewer.ActualHeight);
        }

        private void OnAppDeactivate()
        {
            if (this.xaml_radComboBox != null )
            {
                this.xaml_radComboBox.IsDropDownOpen = false;
            }
        }
        
    }
}
