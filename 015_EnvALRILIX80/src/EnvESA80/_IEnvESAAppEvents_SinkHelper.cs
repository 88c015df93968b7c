namespace EnvESA80 {
using System;
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvESA80._IEnvESAAppEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvESAAppEvents_SinkHelper: _IEnvESAAppEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAAppEvents_OnOpenProjectEventHandler m_OnOpenProjectDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAAppEvents_OnCloseProjectEventHandler m_OnCloseProjectDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAAppEvents_OnProjectViewOpenEventHandler m_OnProjectViewOpenDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAAppEvents_OnProjectViewCloseEventHandler m_OnProjectViewCloseDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAAppEvents_OnChangeAppSkinEventHandler m_OnChangeAppSkinDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvESA80._IEnvESAAppEvents_Event.OnOpenProject is called.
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
    /// EnvESA80._IEnvESAAppEvents_Event.OnCloseProject is called.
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
    /// EnvESA80._IEnvESAAppEvents_Event.OnProjectViewOpen is called.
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
    /// EnvESA80._IEnvESAAppEvents_Event.OnProjectViewClose is called.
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
    /// EnvESA80._IEnvESAAppEvents_Event.OnChangeAppSkin is called.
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
    internal _IEnvESAAppEvents_SinkHelper()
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
