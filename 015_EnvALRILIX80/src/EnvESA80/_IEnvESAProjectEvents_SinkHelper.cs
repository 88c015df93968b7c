namespace EnvESA80 {
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvESA80._IEnvESAProjectEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvESAProjectEvents_SinkHelper: _IEnvESAProjectEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESAProjectEvents_OnProcessorNotifyEventHandler m_OnProcessorNotifyDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvESA80._IEnvESAProjectEvents_Event.OnProcessorNotify is called.
    /// </summary>
    public void OnProcessorNotify([In] TEnvESAProcessor_NotifyType nNotify)
    {
        // The delegate is null only if no handler was stored. nNotify is passed through unchanged.
        if (m_OnProcessorNotifyDelegate != null) {
            m_OnProcessorNotifyDelegate(nNotify);
            return;
        }
    }

    /// <summary>
    /// default constructor
    /// </summary>
    internal _IEnvESAProjectEvents_SinkHelper()
    {
        // The cookie stays 0 until the provider stores the result of Advise.
        this.m_dwCookie = 0;
        this.m_OnProcessorNotifyDelegate = null;
        return;
    }
}
}
