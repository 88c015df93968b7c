using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Inputs settings for EMD(Clc) calculation.
    /// </summary>
    public interface IXEP_EmdInputSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        /// <summary>
        /// Path of on disk stored *.e2k.
        /// </summary>
        string BeamPath { get; set; }

        /// <summary>
        /// Path of one disk stored *.clc.
        /// </summary>
        string FormsPath { get; }

        /// <summary>
        /// Settable so the section can be changed before saving the input.
        /// </summary>
        int SectionID { get; set; }

        int BeamID { get; }
    }
}
