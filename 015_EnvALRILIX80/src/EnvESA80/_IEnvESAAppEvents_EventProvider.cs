/*
 * Connects managed event handlers to a COM connection point so that .NET code can receive the five
 * application events raised by the object passed to the constructor. Each add_ method connects
 * lazily through Init, then creates one sink helper per handler, advises it and stores it with its
 * cookie in a shared list. Each remove_ method unadvises and drops the first helper holding that
 * handler. All three fields are touched only under a lock on the provider itself. When the last
 * helper is removed, or on Dispose, the connection point is released and the fields are reset, so
 * a later add starts again through Init.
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
/// COM Event Provider Class for EnvESA80._IEnvESAAppEvents
/// </summary>
#pragma warning disable 618
sealed partial class _IEnvESAAppEvents_EventProvider : 
    _IEnvESAAppEvents_Event, 
    System.IDisposable
{
    /// <summary>
    /// Holds the container weakly and without resurrection tracking, so this provider does not keep
    /// the COM object alive. Init reads its Target each time a connection point is needed.
    /// </summary>
    private WeakReference m_wkConnectionPointContainer;

    /// <summary>
    /// Holds one helper per successful add, across all five events. It is null until Init runs and
    /// again after the last removal or Dispose, and the remove_ methods test for that null.
    /// </summary>
    private ArrayList m_aEventSinkHelpers;

    /// <summary>
    /// Null means not connected. The add_ methods call Init when they see null, and every release
    /// of the connection point sets it back to null.
    /// </summary>
    private IConnectionPoint m_ConnectionPoint;
    
    /// <summary>
    /// Asks the container for the connection point of the event interface identified below, then
    /// starts an empty helper list. Callers hold the lock and call this only while
    /// m_ConnectionPoint is null. The container must still be reachable through the weak reference
    /// at this point.
    /// </summary>
    private void Init()
    {
        IConnectionPoint tmpConnectionPoint = null;
        // This IID must match an outgoing interface that the container exposes, or
        // FindConnectionPoint fails and the exception leaves both fields unchanged.
        Guid tmpIID = new Guid(0x0B7149FF8, 0x0D062, 0x04822, 0x0AE, 0x023, 0x0A7, 0x02F, 0x0A7, 0x060, 0x077, 0x009);
        ((IConnectionPointContainer)(this.m_wkConnectionPointContainer.Target)).FindConnectionPoint(ref tmpIID, out tmpConnectionPoint);
        this.m_ConnectionPoint = ((IConnectionPoint)(tmpConnectionPoint));
        // The list is replaced here, which loses nothing: Init runs only after the connection
        // point was reset, and the list was nulled or never created at that time.
        this.m_aEventSinkHelpers = new ArrayList();
        return;
    }
    
    /// <summary>
    /// Subscribes one handler to OnOpenProject. Adding the same handler twice creates two helpers
    /// and two advised connections, so it then runs twice per event and needs two removals.
    /// </summary>
    public void add_OnOpenProject(_IEnvESAAppEvents_OnOpenProjectEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            // With the ref overload, tmpLockTaken becomes true only once the lock is held, so the
            // finally block exits the monitor exactly when it was entered.
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                // Runs on the first subscription and on the first one after the connection point
                // was released.
                this.Init();
            }
            // Each handler gets its own sink and its own connection. The helper's delegates for
            // the other events stay null, so it ignores those calls.
            _IEnvESAAppEvents_SinkHelper tmpSinkHelper = new _IEnvESAAppEvents_SinkHelper();
            int tmpCookie = 0;
            // The delegate is set only after Advise returns, so an event that arrives in between
            // reaches a helper whose delegate is still null, and its null check drops it. If
            // Advise throws, the helper never enters the list, and the lock is still released.
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            // The cookie is what Unadvise needs later, in the remove_ methods and in Dispose.
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnOpenProjectDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Removes at most one subscription: the first helper, in list order, whose OnOpenProject
    /// delegate equals handler, meaning the same target and method. A handler that was never added,
    /// or a call made after Dispose when the list is null, does nothing.
    /// </summary>
    public void remove_OnOpenProject(_IEnvESAAppEvents_OnOpenProjectEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                // The count covers helpers of every event, not only OnOpenProject. It is read
                // before the removal and decides below whether this was the last helper.
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnOpenProjectDelegate) 
                                && tmpSink.m_OnOpenProjectDelegate.Equals(handler))) {
                        // The helper is removed before Unadvise, so if Unadvise throws, the helper
                        // is already out of the list and the exception propagates after the lock
                        // is released. Breaking right after the removal keeps the loop from
                        // reading shifted indexes.
                        this.m_aEventSinkHelpers.RemoveAt(tmpIndex);
                        this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                        // Example: one OnOpenProject helper and one OnCloseProject helper give a
                        // count of 2, so removing the first keeps the connection point for the
                        // second. When the count was 1, the list is now empty and the connection
                        // is torn down.
                        if ((tmpCount > 1)) {
                            break;
                        }
                        else {
                            // Releasing the wrapper and nulling both fields makes the next add_
                            // call go through Init again.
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
    /// Follows the same steps as add_OnOpenProject but fills the helper's OnCloseProject slot.
    /// </summary>
    public void add_OnCloseProject(_IEnvESAAppEvents_OnCloseProjectEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAAppEvents_SinkHelper tmpSinkHelper = new _IEnvESAAppEvents_SinkHelper();
            int tmpCookie = 0;
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnCloseProjectDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Only helpers whose OnCloseProject delegate is set can match. If the same method was added
    /// for another event, that subscription is held by a separate helper and stays in place.
    /// </summary>
    public void remove_OnCloseProject(_IEnvESAAppEvents_OnCloseProjectEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnCloseProjectDelegate) 
                                && tmpSink.m_OnCloseProjectDelegate.Equals(handler))) {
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
    /// The helper forwards the project id by reference together with the view type, so the handler
    /// sees the same Guid storage the event was raised with.
    /// </summary>
    public void add_OnProjectViewOpen(_IEnvESAAppEvents_OnProjectViewOpenEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAAppEvents_SinkHelper tmpSinkHelper = new _IEnvESAAppEvents_SinkHelper();
            int tmpCookie = 0;
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnProjectViewOpenDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// Matching, removal and the last-helper teardown work exactly as in remove_OnOpenProject,
    /// keyed on the OnProjectViewOpen delegate.
    /// </summary>
    public void remove_OnProjectViewOpen(_IEnvESAAppEvents_OnProjectViewOpenEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnProjectViewOpenDelegate) 
                                && tmpSink.m_OnProjectViewOpenDelegate.Equals(handler))) {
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
    /// The connection advised here delivers every event of the interface, and this helper acts only
    /// on OnProjectViewClose.
    /// </summary>
    public void add_OnProjectViewClose(_IEnvESAAppEvents_OnProjectViewCloseEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAAppEvents_SinkHelper tmpSinkHelper = new _IEnvESAAppEvents_SinkHelper();
            int tmpCookie = 0;
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnProjectViewCloseDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// When no helper holds this handler, the loop finishes without a change and the connection
    /// point stays as it was.
    /// </summary>
    public void remove_OnProjectViewClose(_IEnvESAAppEvents_OnProjectViewCloseEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnProjectViewCloseDelegate) 
                                && tmpSink.m_OnProjectViewCloseDelegate.Equals(handler))) {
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
    /// The helper passes SkinCode by reference to the handler.
    /// </summary>
    public void add_OnChangeAppSkin(_IEnvESAAppEvents_OnChangeAppSkinEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((this.m_ConnectionPoint == null)) {
                this.Init();
            }
            _IEnvESAAppEvents_SinkHelper tmpSinkHelper = new _IEnvESAAppEvents_SinkHelper();
            int tmpCookie = 0;
            this.m_ConnectionPoint.Advise(tmpSinkHelper, out tmpCookie);
            tmpSinkHelper.m_dwCookie = tmpCookie;
            tmpSinkHelper.m_OnChangeAppSkinDelegate = handler;
            this.m_aEventSinkHelpers.Add(tmpSinkHelper);
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
    }
    
    /// <summary>
    /// As in the other remove_ methods, whether the connection point survives depends on the
    /// helpers of all five events, not only the OnChangeAppSkin ones.
    /// </summary>
    public void remove_OnChangeAppSkin(_IEnvESAAppEvents_OnChangeAppSkinEventHandler handler)
    {
        bool tmpLockTaken = false;
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            if ((null != this.m_aEventSinkHelpers)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    if (((null != tmpSink.m_OnChangeAppSkinDelegate) 
                                && tmpSink.m_OnChangeAppSkinDelegate.Equals(handler))) {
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
    /// Only records the container; no COM call happens until the first add_. The cast throws
    /// InvalidCastException when container does not implement IConnectionPointContainer.
    /// </summary>
    public _IEnvESAAppEvents_EventProvider(object container)
    {
        this.m_wkConnectionPointContainer = new System.WeakReference(((IConnectionPointContainer)(container)), false);
        return;
    }
    
    /// <summary>
    /// IDisposable Member
    /// </summary>
    public void Dispose()
    {
        // Dispose unadvises every remaining sink and releases the connection point.
        bool tmpLockTaken = false;
        // Dispose takes the same lock as add_ and remove_, so no subscription can change the list
        // while it is being unadvised.
        try {
            System.Threading.Monitor.Enter(this, ref tmpLockTaken);
            // When nothing was ever added, or everything was already removed, there is nothing to
            // release, and only finalization is suppressed.
            if ((this.m_ConnectionPoint != null)) {
                int tmpCount = this.m_aEventSinkHelpers.Count;
                // The helpers stay in the list while they are unadvised, and the whole list is
                // dropped afterwards instead of being emptied one helper at a time.
                for (int tmpIndex = 0; (tmpIndex < tmpCount); tmpIndex = (tmpIndex + 1)) {
                    _IEnvESAAppEvents_SinkHelper tmpSink = ((_IEnvESAAppEvents_SinkHelper)(this.m_aEventSinkHelpers[tmpIndex]));
                    this.m_ConnectionPoint.Unadvise(tmpSink.m_dwCookie);
                }
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.m_ConnectionPoint);
                this.m_ConnectionPoint = null;
                // From here on, remove_ calls do nothing, and an add_ call would reconnect through
                // Init.
                this.m_aEventSinkHelpers = null;
            }
        }
        finally {
            if (tmpLockTaken) {
                System.Threading.Monitor.Exit(this);
            }
        }
        // This call runs outside the lock, after the reset, whether or not anything was connected.
        System.GC.SuppressFinalize(this);
    }
}
#pragma warning restore 618
}
