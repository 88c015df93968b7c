/*
 * Shows a reload-needed state and lets a timer carry out the reload. RunReload shows the notice,
 * disables the UI and stores a dispatcher. The timer fires every 2000 ms from construction. When a
 * dispatcher is stored, it waits 2500 ms, clears it on that thread and runs
 * ReloadTaskManagerWorker. A true result hides the notice, and an exception restores the
 * dispatcher for a retry.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Threading;
using TalvoMex.Model;

namespace TalvoMex.ViewModel
{
public class NordevanIssuesWindowViewModel : NotifyPropertyChangedImpl
{
    private Timer timer;
    int period = 2000;
    public bool IsAllEnabled { get; private set; } = true;
    Dispatcher dispatcher = null;

    Visibility reloadNeededVisibility = Visibility.Collapsed;
    public NordevanIssuesWindowViewModel()
    {
        timer = new Timer(InternalCallBack, null, period, period);
    }
    public void RunReload(Dispatcher dispatcher)
    {
        ReloadNeededVisibility = Visibility.Visible;
        this.dispatcher = dispatcher;
    }
    private void InternalCallBack(object obj)    
    {
        if (dispatcher != null)
        {
            Thread.Sleep(2500);
        }
        dispatcher?.Invoke(() =>
        {
            var help = dispatcher;
            // Clearing the field here makes later ticks skip the work until RunReload or a failed
            // attempt stores a dispatcher again.
            dispatcher = null;
            Task.Run(async () =>
            {
                try
                {
                    var res = await BimPlusConnector.Instance.ReloadTaskManagerWorker(help);
                    if (res)
                    {
                        ReloadNeededVisibility = Visibility.Collapsed;
                    }
                }
                catch (Exception)
                {
                    // Let a later tick try the reload again.
                    Interlocked.CompareExchange(ref dispatcher, help, null);
                }
            });

        });
    }

    public Visibility ReloadNeededVisibility
    {
        get => reloadNeededVisibility;
        set
        {
            reloadNeededVisibility = value;
            // ReloadNotNeededVisibility is kept opposite to this value, and IsAllEnabled is true
            // exactly when the notice is hidden.
            if (reloadNeededVisibility == Visibility.Visible)
            {
                IsAllEnabled = false;
                ReloadNotNeededVisibility = Visibility.Collapsed;
            }
            else
            {
                IsAllEnabled = true;
                ReloadNotNeededVisibility = Visibility.Visible;
            }
            NotifyPropertyChanged(nameof(ReloadNeededVisibility));
            NotifyPropertyChanged(nameof(ReloadNotNeededVisibility));
            NotifyPropertyChanged(nameof(IsAllEnabled));
        }
    }

    public Visibility ReloadNotNeededVisibility { get; private set; }
}
}
