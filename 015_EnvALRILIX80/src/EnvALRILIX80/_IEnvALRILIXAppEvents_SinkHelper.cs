namespace EnvALRILIX80 {
using System;
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvALRILIX80._IEnvALRILIXAppEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvALRILIXAppEvents_SinkHelper: _IEnvALRILIXAppEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXAppEvents_OnOpenProjectEventHandler m_OnOpenProjectDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXAppEvents_OnCloseProjectEventHandler m_OnCloseProjectDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXAppEvents_OnProjectViewOpenEventHandler m_OnProjectViewOpenDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXAppEvents_OnProjectViewCloseEventHandler m_OnProjectViewCloseDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXAppEvents_OnChangeAppSkinEventHandler m_OnChangeAppSkinDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXAppEvents_Event.OnOpenProject is called.
    /// </summary>
    public void OnOpenProject([In] ref Guid ProjectId)
    {
        // Only one of the five delegates is set per helper. This helper receives every event on
        // its connection and ignores the four it was not created for.
        if (m_OnOpenProjectDelegate != null) {
            // ProjectId is forwarded by reference, with the same signature as the COM callback.
            m_OnOpenProjectDelegate(ref ProjectId);
            return;
        }
    }
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXAppEvents_Event.OnCloseProject is called.
    /// </summary>
    public void OnCloseProject([In] ref Guid ProjectId)
    {
        // The delegate is null on helpers created for the other four events, so the call is then
        // ignored.
        if (m_OnCloseProjectDelegate != null) {
            m_OnCloseProjectDelegate(ref ProjectId);
            return;
        }
    }
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXAppEvents_Event.OnProjectViewOpen is called.
    /// </summary>
    public void OnProjectViewOpen([In] ref Guid ProjectId, [In] int nViewType)
    {
        // The delegate is null on helpers created for the other four events. nViewType is passed
        // on unchanged.
        if (m_OnProjectViewOpenDelegate != null) {
            m_OnProjectViewOpenDelegate(ref ProjectId, nViewType);
            return;
        }
    }
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXAppEvents_Event.OnProjectViewClose is called.
    /// </summary>
    public void OnProjectViewClose([In] ref Guid ProjectId, [In] int nViewType)
    {
        // The delegate is null on helpers created for the other four events. nViewType is passed
        // on unchanged.
        if (m_OnProjectViewCloseDelegate != null) {
            m_OnProjectViewCloseDelegate(ref ProjectId, nViewType);
            return;
        }
    }
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXAppEvents_Event.OnChangeAppSkin is called.
    /// </summary>
    public void OnChangeAppSkin([In] ref Guid SkinCode)
    {
        // The delegate is null on helpers created for the other four events. SkinCode is forwarded
        // by reference.
        if (m_OnChangeAppSkinDelegate != null) {
            m_OnChangeAppSkinDelegate(ref SkinCode);
            return;
        }
    }

    /// <summary>
    /// default constructor
    /// </summary>
    internal _IEnvALRILIXAppEvents_SinkHelper()
    {
        // All delegates start null. The provider sets exactly one of them after Advise, and the
        // cookie is filled in at the same point.
        this.m_dwCookie = 0;
        this.m_OnOpenProjectDelegate = null;
        this.m_OnCloseProjectDelegate = null;
        this.m_OnProjectViewOpenDelegate = null;
        this.m_OnProjectViewCloseDelegate = null;
        this.m_OnChangeAppSkinDelegate = null;
        return;
    }
}
}
