using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// An empty string when the attribute is absent.
    /// </summary>
    public interface IXEP_PicturesSetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Directory for pictures like the sbs
        /// </summary>
        string PictureDir { get; }
    }
}
