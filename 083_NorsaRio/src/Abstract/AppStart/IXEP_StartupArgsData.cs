namespace NorsaRio.Abstract.AppStart;

/// <summary>
/// Defines Start-up Args given to the Application.
/// Two types of params given - Current directory cd and starting parameters
/// Structure [contex_dir0] [service_xml] [path] [timeStr] [crashSetting]
/// </summary>
public interface IXEP_StartupArgsData
{
    #region Interface

    /// <summary>
    /// Current directory context[Done by the paramters N0]
    /// </summary>
    string AppXmlSettingPath { get; set; }

    /// <summary>
    /// Specifies the Xml setting path for the service client.
    /// </summary>
    string XmlSettingPath { get; }
    #endregion //Interface
}
