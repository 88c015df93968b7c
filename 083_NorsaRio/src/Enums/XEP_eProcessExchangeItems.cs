namespace NorsaRio.Enums;

/// <summary>
/// Names of the items a tool process is handed at start; the name is the command-line key.
/// </summary>
public enum XEP_eProcessExchangeItems
{
    XmlSettingPath
}
