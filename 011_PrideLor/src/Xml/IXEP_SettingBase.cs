namespace PrideLor.Xml
{
    /// <summary>
    /// One section of a program's input settings, read from its XML element.
    /// </summary>
    public interface IXEP_SettingBase : IXEP_XmlElemReader
    {
    }
}
