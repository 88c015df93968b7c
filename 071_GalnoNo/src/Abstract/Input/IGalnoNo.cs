using PrideLor.Services;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// Contract for the loaded settings file. Its values are only meaningful after Read returns
    /// true.
    /// </summary>
    public interface IGalnoNo
    {
        /// <summary>
        /// Pictures settings for e.g. reading the sbs pictures
        /// </summary>
        IXEP_PicturesSetting PicturesSetting { get; }

        /// <summary>
        /// Version of the Xml input
        /// </summary>
        string Version { get; }

        /// <summary>
        /// Named pipe server settings to communicate with the pipe client
        /// </summary>
        IXEP_PipeSetting PipeSetting { get; }

        /// <summary>
        /// Application logic settings
        /// </summary>
        IXEP_ApplicationSetting ApplicationSetting { get; }

        /// <summary>
        /// Input settings for the structural analysis
        /// </summary>
        IXEP_EmdInputSetting EmdInputSetting { get; }

        /// <summary>
        /// Templates for the sdf-checks
        /// </summary>
        IXEP_SdfTemplatesSetting TemplatesSetting { get; }

        /// <summary>
        /// Logical file names of the repository and results xml file
        /// </summary>
        IXEP_AddDataRepositorySetting AddDataRepositorySetting { get; }

        /// <summary>
        /// Service for showing MessageBox'es to the user
        /// </summary>
        IXEP_DialogService DialogService { set; }

        /// <summary>
        /// Loads the xml input from the input xml file
        /// </summary>
        /// <param name="xmlSettingPath">Path to the input xml file</param>
        bool Read(string xmlSettingPath);
    }
}
