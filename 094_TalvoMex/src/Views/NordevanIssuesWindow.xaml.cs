/*
 * Hosts the issues panel and switches between the noLogin view, the loginNoBim view and the issues
 * content as the integration's project changes. One IssuesViewModel is built in the constructor
 * and shared by loginNoBim and the lazily created IssuesControl. ProjectDisconected,
 * ExecuteInDispatcherInvoke and AdaptViewAfterBimExchange are entry points for outside callers.
 */
using System;
using System.Windows.Controls;
using BimPlus.Client;
using BimPlus.Client.Integration;
using BimPlus.Sdk.Data.TenantDto;
using System.Windows;
using TalvoMex.ViewModel;

namespace TalvoMex.Views
{
    public partial class NordevanIssuesWindow : UserControl
    {
        private readonly IntegrationBase _integrationBase;

        private readonly IssuesViewModel _issuesViewModel;
        public NordevanIssuesWindowViewModel NordevanIssuesWindowViewModel { get; private set; } = new NordevanIssuesWindowViewModel();
        /// <summary>
        /// Subscribes to project changes first. loginNoBim binds to the shared IssuesViewModel,
        /// while this control and reloadNeeded bind to NordevanIssuesWindowViewModel.
        /// </summary>
        public NordevanIssuesWindow(NordevanWrapper selectConnection, IntegrationBase intBase)
        {
            InitializeComponent();
            _integrationBase = intBase;
            _integrationBase.EventHandlerCore.ProjectChanged += EventHandlerCore_ProjectChanged;
            _issuesViewModel = new IssuesViewModel(selectConnection, _integrationBase);
            loginNoBim.DataContext = _issuesViewModel;

            this.DataContext = this.NordevanIssuesWindowViewModel;
            this.reloadNeeded.DataContext = this.NordevanIssuesWindowViewModel;
        }

        public IssuesControl IssuesControl { get; set; }

        private void EventHandlerCore_ProjectChanged(object sender, BimPlusEventArgs e)
        {
            AdaptView(e.Id);
        }

        /// <summary>
        /// The reload prompt is hidden on every change. A project id together with a user shows the
        /// issues. No user shows noLogin, whatever the id. A user with Guid.Empty shows loginNoBim.
        /// </summary>
        private void AdaptView(Guid projectId)
        {
            NordevanIssuesWindowViewModel.ReloadNeededVisibility = System.Windows.Visibility.Collapsed;
            if (Guid.Empty != projectId && _integrationBase.DtoUser != null)
            {
                DisplayIssuesControl();
            }
            else if (_integrationBase.DtoUser == null)
            {
                loginNoBim.Visibility = System.Windows.Visibility.Collapsed;
                issueContent.Visibility = System.Windows.Visibility.Collapsed;
                noLogin.Visibility = System.Windows.Visibility.Visible;
            }
            else
            {
                noLogin.Visibility = System.Windows.Visibility.Collapsed;
                issueContent.Visibility = System.Windows.Visibility.Collapsed;
                loginNoBim.Visibility = System.Windows.Visibility.Visible;
            }
        }

        /// <summary>
        /// IssuesControl is created once and then reused. Creating it starts its one-second timer,
        /// which raises ProjectChanged for the current project. Through this control's handler,
        /// that reaches here again with the control already in place.
        /// </summary>
        private void DisplayIssuesControl()
        {
            if (IssuesControl == null)
            {
                this.IssuesControl = new IssuesControl(_integrationBase, _issuesViewModel);
            }

            // Content is reassigned only when another element is shown, so the existing control is
            // not reset.
            if (!Equals(issueContent.Content, IssuesControl))
            {
                issueContent.Content = IssuesControl;
            }

            noLogin.Visibility = System.Windows.Visibility.Collapsed;
            loginNoBim.Visibility = System.Windows.Visibility.Collapsed;
            issueContent.Visibility = System.Windows.Visibility.Visible;
        }

        public void ProjectDisconected()
        {
            // The empty project is announced to subscribers only when a user name is set.
            // AdaptView is called directly either way, so this view still updates.
            if (!string.IsNullOrEmpty(_integrationBase.UserName))
            {
                _integrationBase.EventHandlerCore.OnProjectChanged(new BimPlusEventArgs { Id = Guid.Empty });
            }
            AdaptView(Guid.Empty);
        }

        public void ExecuteInDispatcherInvoke(Action workerAction)
        {
            // Invoke runs the action synchronously on the UI thread; a null dispatcher or a null
            // action runs nothing.
            this.Dispatcher?.Invoke(() =>
            {
                workerAction?.Invoke();
            });
        }

        public void AdaptViewAfterBimExchange()
        {
            // The reload logic lives in the view model, which receives this control's dispatcher.
            this.NordevanIssuesWindowViewModel.RunReload(this.Dispatcher);
        }
    }
}
