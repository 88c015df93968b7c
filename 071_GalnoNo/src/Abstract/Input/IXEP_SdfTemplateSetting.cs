using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// Adds a settable FormsPath so the input reader can set it from EmdInputSetting after reading.
    /// </summary>
    public interface IXEP_SdfTemplateSetting : XEP_SectionCheckInterfaces.Sdf.Input.IXEP_SdfTemplateSetting, IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Sdf filepath from the emd input
        /// </summary>
        string FormsPath { get; set; }
    }
}
