namespace EnvESA80 {
using System.Runtime.InteropServices;
/// <summary>
/// COM Event Helper Class for EnvESA80.IEnvESADataServerEvents
/// </summary>
[ClassInterface(ClassInterfaceType.None)]
[TypeLibType(TypeLibTypeFlags.FHidden)]
public sealed class _IEnvESADataServerEvents_SinkHelper: _IEnvESADataServerEvents
{
    /// <summary>
    /// event delegate
    /// </summary>
    public _IEnvESADataServerEvents_OnChangedDsEventHandler m_OnChangedDsDelegate;

    /// <summary>
    /// Declared public to prevent compiler warning for unused field.
    /// </summary>
    public int m_dwCookie;
    
    /// <summary>
    /// The Common Language Runtime calls this method when 
    /// EnvESA80.IEnvESADataServerEvents_Event.OnChangedDs is called.
    /// </summary>
    public void OnChangedDs([In] [MarshalAs(UnmanagedType.BStr)] string DsName)
    {
        // The delegate is null only if no handler was stored. DsName is passed on exactly as it
        // arrives from the BSTR marshaling.
        if (m_OnChangedDsDelegate != null) {
            m_OnChangedDsDelegate(DsName);
            return;
        }
    }

    /// <summary>
    /// default constructor
    /// </summary>
    internal _IEnvESADataServerEvents_SinkHelper()
    {
        // The cookie stays 0 until the provider stores the result of Advise.
        this.m_dwCookie = 0;
        this.m_OnChangedDsDelegate = null;
        return;
    }
}
}
