/*
 * Delivers the COM OnProcessorNotify event, whose argument is a TEnvESAProcessor_NotifyType value,
 * to .NET handlers. The first subscription finds the connection point through the weakly held
 * container. Each handler gets its own advised sink helper, recorded with its cookie in a list.
 * Removing the last helper, or calling Dispose, unadvises and releases the connection point so a
 * later subscription reconnects. A lock on the provider guards every change.
 */
namespace EnvESA80 {
using System;
using System.Runtime.InteropServices;
using System.Collections;
using System.Threading;
using System.Runtime.InteropServices.ComTypes;
using System.Runtime.CompilerServices;
using Microsoft.Win32;
/// <summary>
/// COM Event Provider Class for EnvESA80._IEnvESAProjectEvents
/// </summary>
#pragma warning disable 618
sealed partial class _IEnvESAProjectEvents_EventProvider : 
    _IEnvESAProjectEvents_Event, 
    System.IDisposable
{
    /// <summary>
    /// This is held weakly, so subscribers do not keep the container alive.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;

    private ArrayList m_aEventSinkHelpers;

    private IConnectionPoint m_ConnectionPoint;
    
    private void Init()
    {
        IConnectionPoint tmpConnectionPoint = null;
        // This IID must name an interface the container exposes, or the lookup throws before
        // anything is stored.
        Guid tmpIID = new Guid(0x0377D94B0, 0x0BF21, 0x04C9B, 0x099, 0x001, 0x050, 0x06D, 0x06D, 0x07F, 0x0A5, 0x010);
        ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
        this.m_ConnectionPoint = ((IConnectionPoint)(tmpConnectionPoint));
        this.m_aEventSinkHelpers = new ArrayList();
        return;
    }
    
    /// <summary>
    /// Every call adds a separate connection, so the same handler added twice fires twice per
    /// notification.
    /// </summary>
    public void add_OnProcessorNotify(_IEnvESAProjectEvents_OnProcessorNotifyEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAProjectEvents_SinkHelper tmpSinkHelper = new _IEnvESAProjectEvents_SinkHelper();
            int tmpCookie = 0;
            // If Advise throws, no helper is recorded and the finally block still releases the
            // lock.
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnProcessorNotifyDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Removes only the first helper whose delegate equals handler. A null list, meaning nothing is
    /// connected, makes the call do nothing.
    /// </summary>
    public void remove_OnProcessorNotify(_IEnvESAProjectEvents_OnProcessorNotifyEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAProjectEvents_SinkHelper tmpSink = ((_IEnvESAProjectEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnProcessorNotifyDelegate) 
                                && tmpSink.m_OnProcessorNotifyDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // The count was read before RemoveAt. More than one helper means others
                        // remain, so only this connection is dropped.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        else {
                            // This was the last helper. Releasing the connection point and nulling
                            // both fields makes the next add_OnProcessorNotify call Init again.
                            System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                            this.m_ConnectionPoint = null;
                            this.m_aEventSinkHelpers = null;
                            break;
                        }
                    }
                }
            }
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    /// <summary>
    /// No COM call is made here, and a container lacking IConnectionPointContainer fails with
    /// InvalidCastException.
    /// </summary>
    public _IEnvESAProjectEvents_EventProvider(object container)
    {
        this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(container)), false);
        return;
    }
    
    /// <summary>
    /// IDisposable Member
    /// </summary>
    public void Dispose()
    {
        // Advised connections are unadvised and the connection point is released here.
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            // Without a connection point, there is nothing to unadvise or release.
            if ((this.m_ConnectionPoint != null)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAProjectEvents_SinkHelper tmpSink = ((_IEnvESAProjectEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                this.m_aEventSinkHelpers = null;
            }
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
        // Runs after the lock is released, in every case.
        System.GC.SuppressFinalize(this);
    }
}
#pragma warning restore 618
}
