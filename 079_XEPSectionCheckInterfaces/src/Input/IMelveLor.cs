using PrideLor.Services;

namespace XEP_SectionCheckInterfaces.Input
{
    /// <summary>
    /// Root of all input settings read from and written to one XML file.
    /// </summary>
    public interface IMelveLor
    {
        IXEP_AutoSelectionSettting AutoSelectionSettting { get; }
        /// <summary>
        /// Set from outside before output is written.
        /// </summary>
        IXEP_AddDataOutPut AddDataOutPut { set; }
        IXEP_UnitTestSetting UnitTestSetting { get; }
        /// <summary>
        /// Set from outside so settings can report problems.
        /// </summary>
        IXEP_DialogService DialogService { set; }
        IXEP_AplicationSetting ApplicationSetting { get; }
        IXEP_EmdInputSetting EmdInputSetting { get; }
        IXEP_TemplatesSetting TemplatesSetting { get; }
        IXEP_OverallTemplate OverallTemplate { get; }
        IXEP_AddDataSetting AddDataSetting { get; }

        /// <summary>
        /// Reads xml input file and sends members to all settings.
        /// </summary>
        /// <param name="xmlSettingPath">Path of xml file with Setting information.</param>
        bool ReadXmlInputFile(string xmlSettingPath);

        /// <summary>
        /// Save xml input file with all settings.
        /// </summary>
        /// <param name="xmlSettingPath">Path of xml file with Setting information.</param>
        bool WriteXmlInputFile(string xmlSettingPath);


        /// <summary>
        /// Reads xml file with UnitTest Setting members
        /// </summary>
        /// <param name="xmlSettingPath">Path of xml file with Setting information.</param>
        bool ReadUnitTestSetting(string xmlSettingPath);


        /// <summary>
        /// Changes the section id and writes the xml input file.
        /// </summary>
        void ChangeSectionIDAndWrite(string xmlSettingPath, long sectionID);
    }
}
