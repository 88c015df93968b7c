namespace EnvESA80 {
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvESA80._IEnvESAEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvESAEvents_SinkHelper: _IEnvESAEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAEvents_OnESAAppOpenEventHandler m_OnESAAppOpenDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAEvents_OnESAAppQuitEventHandler m_OnESAAppQuitDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvESA80._IEnvESAEvents_Event.OnESAAppOpen is called.
    /// </summary>
    public void OnESAAppOpen()
    {
        // Each helper is advised for a single handler, so only one delegate is ever set. For a
        // helper created by add_OnESAAppQuit this delegate stays null and the call does
        // nothing.
        if (m_OnESAAppOpenDelegate != null) {
            m_OnESAAppOpenDelegate();
            return;
        }
    }

    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvESA80._IEnvESAEvents_Event.OnESAAppQuit is called.
    /// </summary>
    public void OnESAAppQuit()
    {
        // The null check skips helpers that were created by add_OnESAAppOpen, because the
        // quit delegate is never set on those.
        if (m_OnESAAppQuitDelegate != null) {
            m_OnESAAppQuitDelegate();
            return;
        }
    }

    /// <summary>
    /// default constructor
    /// </summary>
    internal _IEnvESAEvents_SinkHelper()
    {
        // The cookie stays 0 until the provider stores the value returned by Advise.
        this.m_dwCookie = 0;
        this.m_OnESAAppOpenDelegate = null;
        this.m_OnESAAppQuitDelegate = null;
        return;
    }
}
}
