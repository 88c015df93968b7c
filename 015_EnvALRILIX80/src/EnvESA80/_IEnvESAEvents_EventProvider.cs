/*
 * Routes two parameterless COM events, OnESAAppOpen and OnESAAppQuit, to .NET delegates.
 * Subscribing connects lazily through Init, which finds the connection point on the weakly held
 * container. Each handler then gets a dedicated sink helper that is advised and stored with its
 * cookie in one list shared by both events. Removing a handler unadvises its helper, and the
 * connection point is released when the list would become empty or on Dispose. A lock on the
 * provider serializes all of these steps.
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
/// COM Event Provider Class for EnvESA80._IEnvESAEvents
/// </summary>
#pragma warning disable 618
sealed partial class _IEnvESAEvents_EventProvider : 
    _IEnvESAEvents_Event, 
    System.IDisposable
{
    /// <summary>
    /// This is weak, without resurrection tracking, so holding a provider does not keep the COM
    /// object alive.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;

    /// <summary>
    /// Holds open and quit helpers together, so the teardown test in the remove_ methods counts
    /// both kinds.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// A null value signals that the next add_ call must run Init.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    
    private void Init()
    {
        IConnectionPoint tmpConnectionPoint = null;
        // The IID of the outgoing interface to connect to. A container that lacks it makes
        // FindConnectionPoint throw before either field is set.
        Guid tmpIID = new Guid(0x0E99DF1E, 0x0AEC9, 0x04C7D, 0x086, 0x0E5, 0x041, 0x0EA, 0x0DD, 0x010, 0x066, 0x09D);
        ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
        this.m_ConnectionPoint = ((IConnectionPoint)(tmpConnectionPoint));
        this.m_aEventSinkHelpers = new ArrayList();
        return;
    }
    
    /// <summary>
    /// Each call advises a separate connection, so adding one handler twice makes it run twice per
    /// event.
    /// </summary>
    public void add_OnESAAppOpen(_IEnvESAEvents_OnESAAppOpenEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAEvents_SinkHelper tmpSinkHelper = new _IEnvESAEvents_SinkHelper();
            int tmpCookie = 0;
            // The delegate is attached after Advise, so an event arriving in the gap is ignored by
            // the helper's null check.
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnESAAppOpenDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Matches the first helper whose open delegate equals handler. A helper made by
    /// add_OnESAAppQuit has a null open delegate and is skipped.
    /// </summary>
    public void remove_OnESAAppOpen(_IEnvESAEvents_OnESAAppOpenEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAEvents_SinkHelper tmpSink = ((_IEnvESAEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnESAAppOpenDelegate) 
                                && tmpSink.m_OnESAAppOpenDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // Example: one open helper and one quit helper give a count of 2, so
                        // removing the open handler keeps the connection for quit. With a count of
                        // 1, the list is now empty and the connection is released.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        else {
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
    /// Uses the same steps as add_OnESAAppOpen but sets the helper's quit delegate.
    /// </summary>
    public void add_OnESAAppQuit(_IEnvESAEvents_OnESAAppQuitEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAEvents_SinkHelper tmpSinkHelper = new _IEnvESAEvents_SinkHelper();
            int tmpCookie = 0;
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnESAAppQuitDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// If Unadvise throws, the helper has already been removed from the list, and the lock is still
    /// released in the finally block.
    /// </summary>
    public void remove_OnESAAppQuit(_IEnvESAEvents_OnESAAppQuitEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAEvents_SinkHelper tmpSink = ((_IEnvESAEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnESAAppQuitDelegate) 
                                && tmpSink.m_OnESAAppQuitDelegate.Equals(handler))) {
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        if ((tmpCount > 1)) {
                            break;
                        }
                        else {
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
    /// Stores the container only, and the cast throws InvalidCastException when the container does
    /// not implement IConnectionPointContainer.
    /// </summary>
    public _IEnvESAEvents_EventProvider(object container)
    {
        this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(container)), false);
        return;
    }
    
    /// <summary>
    /// IDisposable Member
    /// </summary>
    public void Dispose()
    {
        // Dispose unadvises every remaining connection and releases the connection point.
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            // With no live connection point, nothing is unadvised, and execution goes straight to
            // suppressing finalization.
            if ((this.m_ConnectionPoint != null)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAEvents_SinkHelper tmpSink = ((_IEnvESAEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                // After this, the remove_ methods do nothing, while an add_ method would connect
                // again.
                this.m_aEventSinkHelpers = null;
            }
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
        System.GC.SuppressFinalize(this);
    }
}
#pragma warning restore 618
}
