using System;
using System.Xml.Linq;
using PrideLor.Infrastructure;
using PrideLor.Services;
using PrideLor.Exceptions;
using GalnoNo.Abstract.Input;
using ResTrans = XEP_AddDataCalculatorInterfaces.ResTrans;
using System.Collections.Generic;
using PrideLor.Extensions;
using PrideLor.Xml;

namespace GalnoNo.Concrete.Input
{
    /// <summary>
    /// Top-level reader of the settings file. It checks the root element and version, then has each
    /// sub-setting read from the same root.
    /// </summary>
    public class GalnoNoImpl : IGalnoNo
    {
        /// <summary>
        /// Name of the xml root element that is read in this logic
        /// </summary>
        public const string c_xmlElemName = "AddDataCalculatorInput";

        /// <summary>
        /// Version as attribute
        /// </summary>
        public const string c_xmlAttVersion = "Version";

        /// <summary>
        /// Base version of the application
        /// </summary>
        public const string c_baseVersion = "v0.0.001";

        /// <summary>
        /// Readers of the sub xml elements
        /// </summary>
        private readonly List<IXEP_SettingBase> m_settingsRead;

        #region Private Members

        /// <summary>
        /// backing field for the dialog service service
        /// </summary>
        private IXEP_DialogService m_dialogService;

        #endregion

        #region constructor

        /// <summary>
        /// Default Constructor
        /// </summary>
        /// <param name="pipeSetting">Named pipe setting</param>
        /// <param name="picturesSetting">Picture directory setting</param>
        /// <param name="appSet">Application setting</param> 
        /// <param name="emdSet">Emd input setting</param> 
        /// <param name="temSet">Templates setting</param>  
        /// <param name="addDataRepositorySetting">AddDataRepository setting</param>  
        public GalnoNoImpl(IXEP_PipeSetting pipeSetting, IXEP_PicturesSetting picturesSetting
           , IXEP_ApplicationSetting appSet, IXEP_EmdInputSetting emdSet, IXEP_SdfTemplatesSetting temSet
            , IXEP_AddDataRepositorySetting addDataRepositorySetting)
        {
            // Read order comes from this list: application first, pictures last.
            m_settingsRead = new List<IXEP_SettingBase>();

            PipeSetting = pipeSetting;
            PicturesSetting = picturesSetting;
            ApplicationSetting = appSet;
            EmdInputSetting = emdSet;
            TemplatesSetting = temSet;
            AddDataRepositorySetting = addDataRepositorySetting;

            // ApplicationSetting goes first so the static converters get the national code before
            // the other sections are read.
            m_settingsRead.Add(ApplicationSetting);
            m_settingsRead.Add(PipeSetting);
            m_settingsRead.Add(EmdInputSetting);
            m_settingsRead.Add(TemplatesSetting);
            m_settingsRead.Add(AddDataRepositorySetting);
            m_settingsRead.Add(PicturesSetting);
            // Version holds the base value until Read overwrites it with the file's value, even
            // when that value is then rejected.
            Version = c_baseVersion;
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Version of the Xml input
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Named pipe server settings to communicate with the pipe client
        /// </summary>
        public IXEP_PipeSetting PipeSetting { get; private set; }

        /// <summary>
        /// Application logic settings
        /// </summary>
        public IXEP_ApplicationSetting ApplicationSetting { get; private set; }

        /// <summary>
        /// Input settings for the structural analysis
        /// </summary>
        public IXEP_EmdInputSetting EmdInputSetting { get; private set; }

        /// <summary>
        /// Templates for the sdf-checks
        /// </summary>
        public IXEP_SdfTemplatesSetting TemplatesSetting { get; private set; }

        /// <summary>
        /// Logical file names of the repository and results xml file
        /// </summary>
        public IXEP_AddDataRepositorySetting AddDataRepositorySetting { get; private set; }

        /// <summary>
        /// Pictures settings for e.g. reading the sbs pictures
        /// </summary>
        public IXEP_PicturesSetting PicturesSetting { get; private set; }

        /// <summary>
        /// Service for showing MessageBox'es to the user
        /// </summary>
        public IXEP_DialogService DialogService
        {
            private get
            {
                // Created lazily, so a missing dialog service only matters when an error has to be
                // shown.
                if (m_dialogService == null)
                {
                    // Falls back to the factory's dialog service when none was set.
                    m_dialogService = OBVOLOR_CommonLibFactory.CreateDialogServiceMoq();
                }
                return m_dialogService;
            }

            set => m_dialogService = value;
        }

        #endregion

        #region IGalnoNo
        /// <summary>
        /// Loads the xml input from the input xml file
        /// </summary>
        /// <param name="xmlSettingPath">Path to the input xml file</param> 
        public bool Read(string xmlSettingPath)
        {
            try
            {
                // A missing file or malformed XML throws here and ends up in the dialog, and Read
                // returns false.
                var doc = XDocument.Load(xmlSettingPath);
                var elemSett = doc.Element(c_xmlElemName);

                XEP_Exceptions.CheckNull<ArgumentException>(ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ +
                     c_xmlElemName, elemSett);

                // A missing attribute becomes an empty string, which never equals the base version
                // and so is rejected.
                Version = elemSett.GetAttributeValue(c_xmlAttVersion, string.Empty);

                // Raises NotSupportedException when the version differs, such as "v0.0.002"
                // against "v0.0.001".
                XEP_Exceptions.CheckBool<NotSupportedException>(ResTrans.Language.XML_INPUT_FILE_VERSION_NOT_SUPPORT +
                     ResTrans.Language.VERSION + " " + Version, Version != c_baseVersion);

                try
                {
                    // Stops at the first failing section. Sections read earlier keep their new
                    // values, so a failed Read can leave a partly updated object.
                    foreach (var sett in m_settingsRead)
                    {
                        sett.ReadXmlElement(elemSett);
                    }
                    // Has to run after all sections are read, because it needs FormsDir from
                    // EmdInputSetting to be loaded.
                    foreach (var temSet in TemplatesSetting.Items)
                    {
                        temSet.FormsPath = EmdInputSetting.FormsDir;
                    }
                    
                }
                catch (Exception ex)
                {
                    // Wraps any section error once more with the root element's name before the
                    // outer catch shows it.
                    XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemName));
                }
                return true;
            }
            catch (Exception ex)
            {
                // Every failure ends up here as a warning dialog. No exception leaves Read, so
                // callers must check the returned bool.
                DialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eBrief);
                return false;
            }
        }
    }
    #endregion
}
