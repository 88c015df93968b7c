namespace EnvALRILIX80 {
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvALRILIX80._IEnvALRILIXEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvALRILIXEvents_SinkHelper: _IEnvALRILIXEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXEvents_OnALRILIXAppOpenEventHandler m_OnALRILIXAppOpenDelegate;

    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvALRILIXEvents_OnALRILIXAppQuitEventHandler m_OnALRILIXAppQuitDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;

    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXEvents_Event.OnALRILIXAppOpen is called.
    /// </summary>
    public void OnALRILIXAppOpen()
    {
        // Each helper is advised for a single handler, so only one delegate is ever set. For a
        // helper created by add_OnALRILIXAppQuit this delegate stays null and the call does
        // nothing.
        if (m_OnALRILIXAppOpenDelegate != null) {
            m_OnALRILIXAppOpenDelegate();
            return;
        }
    }

    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvALRILIX80._IEnvALRILIXEvents_Event.OnALRILIXAppQuit is called.
    /// </summary>
    public void OnALRILIXAppQuit()
    {
        // The null check skips helpers that were created by add_OnALRILIXAppOpen, because the
        // quit delegate is never set on those.
        if (m_OnALRILIXAppQuitDelegate != null) {
            m_OnALRILIXAppQuitDelegate();
            return;
        }
    }

    /// <summary>
    /// default constructor
    /// </summary>
    internal _IEnvALRILIXEvents_SinkHelper()
    {
        // The cookie stays 0 until the provider stores the value returned by Advise.
        this.m_dwCookie = 0;
        this.m_OnALRILIXAppOpenDelegate = null;
        this.m_OnALRILIXAppQuitDelegate = null;
        return;
    }
}
}
