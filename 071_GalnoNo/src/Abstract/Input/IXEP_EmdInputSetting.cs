using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// FormsDir also becomes the FormsPath of every template after a read.
    /// </summary>
    public interface IXEP_EmdInputSetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Directory of the forms for structural analysis
        /// </summary>
        string FormsDir { get; }
    }
}
