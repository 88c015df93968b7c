/*
 * Declares the add-data setting read from XML and two enums it uses, one for how the add data is
 * opened and one for which calculation is run.
 */
using PrideLor.Xml;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Settings for possivble To Section move from another program.
    /// </summary>
    public interface IXEP_AddDataSetting : IXEP_SettingBase, IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        XEP_eAddDataOpeningType AddDataOpeningType { get; }
        string AddDataName { get; }
        /// <summary>
        /// Unlike the other members, the calculation type has a setter, so it can be changed after
        /// the setting is read.
        /// </summary>
        XEP_eAddDataCalculationType AddDataCalculationType { get; set; } 
        string ReinfLayoutSerializationFilePath { get; }
    }

    /// <summary>
    /// eDataAlreadyCreated is zero, so it is the value of an unset field of this type.
    /// </summary>
    public enum XEP_eAddDataOpeningType
    {
        eDataAlreadyCreated = 0,
        eNewAddData,
        eUndefined
    }

    /// <summary>
    /// eEmdMember is zero, so it is the value of an unset field of this type.
    /// </summary>
    public enum XEP_eAddDataCalculationType
    {
        eEmdMember = 0,
        eEmdSection,
        eEmdSectionNoReinfData,
        eNoCalculation,
        eAllRefreshFromFile,
        eAllRefreshNew
    }

}
