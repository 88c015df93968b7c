/*
 * User control that takes the given data context and, one second after construction, raises a
 * project-changed event for the integration's current project. Listeners then refresh for that
 * project.
 */
using BimPlus.Client;
using BimPlus.Client.Integration;
using System;
using System.Diagnostics;
using System.Timers;
using System.Windows.Controls;

namespace TalvoMex.Views
{
    public partial class IssuesControl : UserControl
    {
        private Guid _selectedIssue = Guid.Empty;

        public IssuesControl(IntegrationBase intBase, object dataContext)
        {
            InitializeComponent();

            DataContext = dataContext;
            // AutoReset false makes the timer fire once. Elapsed runs off the UI thread, so the
            // work is marshalled through Dispatcher.Invoke.
            var timer = new System.Timers.Timer(1000) { AutoReset = false };
            timer.Elapsed += (sender, e) =>
            {
                Dispatcher.Invoke(() =>
                {
                    // With no current project, nothing is raised.
                    if (intBase.CurrentProject == null) return;

                    Trace.WriteLine("IssuesControl");
                    intBase.EventHandlerCore.OnProjectChanged(new BimPlusEventArgs
                    { Id = intBase.CurrentProject.Id });
                });
            };
            timer.Start();
        }
    }
}
