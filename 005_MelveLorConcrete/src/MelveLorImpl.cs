/*
 * Loads and saves the section check input file, whose root is a SectionCheckInput element carrying
 * a Version attribute, by handing that element to a fixed set of setting objects that each read or
 * write their own child element. Reading uses settings grouped by version name, while writing uses
 * one flat list whose order becomes the order of the child elements in the file. After a read, the
 * forms path from the Emd input setting is copied into every template. Each public method catches
 * any exception, shows it through the dialog service, and reports failure by returning false or by
 * simply returning.
 */
namespace MelveLor.Concrete
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Linq;
    using ResTrans = MelveLor.ResTrans;
    using PrideLor.Exceptions;
    using PrideLor.Extensions;
    using PrideLor.Infrastructure;
    using PrideLor.Services;
    using PrideLor.Xml;
    using MelveLor.Concrete.Serialization;
    using XEP_SectionCheckInterfaces.Input;
    using XEP_SectionCheckInterfaces.Sdf.Input;

    /// <summary>
    /// Defines the implementation for the input file for Section check.
    /// </summary>
    public class MelveLorImpl : IMelveLor
    {
        /// <summary>
        /// Xml element names
        /// </summary>
        public const string c_xmlElemSectionCheckInput = "SectionCheckInput";

        /// <summary>
        /// Xml attribute version
        /// </summary>
        public const string c_xmlAttVersion = "Version";

        /// <summary>
        /// IMelveLor tags
        /// </summary>
        private readonly IDictionary<string, ICollection<IXEP_SettingBase>> m_setting4Read;

        /// <summary>
        /// Collections with elems to write
        /// </summary>
        private readonly ICollection<IXEP_XmlElemCreator> m_settingsWrite; // set to write

        /// <summary>
        /// Additional data for export
        /// </summary>
        private IXEP_AddDataOutPut m_addDataOutPut;

        /// <summary>
        /// Dialog Services
        /// </summary>
        private IXEP_DialogService m_dialogService;

        /// <summary>
        /// Initializes a new instance of the <see cref="MelveLorImpl"/> class
        /// </summary>
        /// <param name="autoSellectionSettting">The AutoSelectionSettting</param>
        /// <param name="addDataOutPut">Input from Autoselection autotime cell values for writting on additional output</param>
        /// <param name="addDataSetting">The AddDataSetting</param>
        /// <param name="appSet">The application settings</param>
        /// <param name="emdSet">The Emdxml settings</param>
        /// <param name="temSet">Templates Xml Settings</param>
        /// <param name="overallTemplate">Overall template setting</param>
        /// <param name="ut">UnitTeast setting</param>
        public MelveLorImpl(
              IXEP_AutoSelectionSettting autoSellectionSettting,
              IXEP_AddDataOutPut addDataOutPut,
              IXEP_AddDataSetting addDataSetting,
              IXEP_AplicationSetting appSet,
              IXEP_EmdInputSetting emdSet,
              IXEP_TemplatesSetting temSet,
              IXEP_OverallTemplate overallTemplate,
              IXEP_UnitTestSetting ut)
        {
            // The order of additions to this list fixes the order of the child elements in the
            // written file.
            this.m_settingsWrite = new List<IXEP_XmlElemCreator>();

            // elements to write to, Read / Write Input Settings
            this.AutoSelectionSettting = autoSellectionSettting;
            this.AddDataSetting = addDataSetting;
            this.ApplicationSetting = appSet;
            this.EmdInputSetting = emdSet;
            this.TemplatesSetting = temSet;
            this.OverallTemplate = overallTemplate;
            this.UnitTestSetting = ut;
            this.m_addDataOutPut = addDataOutPut;

            // Each known version name gets its own empty bucket; Dictionary.Add throws if
            // s_Versions lists the same name twice.
            this.m_setting4Read = new Dictionary<string, ICollection<IXEP_SettingBase>>();
            foreach (string version in XEP_AppVersionNames.s_Versions)
            {
                this.m_setting4Read.Add(
                    version,
                    new List <IXEP_SettingBase>());
            }

            // All readable settings go into the "v0.0.001" bucket, so the indexer throws
            // KeyNotFoundException if s_Versions lacks that name; UnitTestSetting and the
            // additional data output are left out and are never read here.
            this.m_setting4Read["v0.0.001"].Add(this.ApplicationSetting);
            this.m_setting4Read["v0.0.001"].Add(this.EmdInputSetting);
            this.m_setting4Read["v0.0.001"].Add(this.TemplatesSetting);
            this.m_setting4Read["v0.0.001"].Add(this.OverallTemplate);
            this.m_setting4Read["v0.0.001"].Add(this.AddDataSetting);
            this.m_setting4Read["v0.0.001"].Add(this.AutoSelectionSettting);

            // The write list also holds UnitTestSetting and the additional data output, so a saved
            // file can contain elements that ReadXmlInputFile does not read back.
            this.m_settingsWrite.Add(this.ApplicationSetting);
            this.m_settingsWrite.Add(this.EmdInputSetting);
            this.m_settingsWrite.Add(this.TemplatesSetting);
            this.m_settingsWrite.Add(this.OverallTemplate);
            this.m_settingsWrite.Add(this.UnitTestSetting);
            this.m_settingsWrite.Add(this.AddDataSetting);
            this.m_settingsWrite.Add(this.AutoSelectionSettting);
            this.m_settingsWrite.Add(this.m_addDataOutPut);

            // Stays the stamped version for WriteXmlInputFile until ReadXmlInputFile replaces it
            // with the file's own value.
            this.Version = "v0.0.001";
        }

        /// <summary>
        /// Gets App version
        /// </summary>
        public string Version { get; private set; }

        /// <summary>
        /// Sets AddDataOutPut
        /// </summary>
        public IXEP_AddDataOutPut AddDataOutPut
        {
            set
            {
                // Removing the old object before adding the new one keeps a single output entry in
                // the write list; the new one is appended, so it is written last.
                this.m_settingsWrite.Remove(this.m_addDataOutPut);
                this.m_addDataOutPut = value;
                this.m_settingsWrite.Add(this.m_addDataOutPut);
            }
        }

        /// <summary>
        /// Gets AutoSelectionSettting
        /// </summary>
        public IXEP_AutoSelectionSettting AutoSelectionSettting { get; private set; }

        /// <summary>
        /// Gets or sets AddDataSetting
        /// </summary>
        public IXEP_AddDataSetting AddDataSetting { get; set; }

        /// <summary>
        /// Gets UnitTestSetting
        /// </summary>
        public IXEP_UnitTestSetting UnitTestSetting { get; private set; }

        /// <summary>
        /// Gets ApplicationSetting
        /// </summary>
        public IXEP_AplicationSetting ApplicationSetting { get; private set; }

        /// <summary>
        /// Gets EmdInputSetting
        /// </summary>
        public IXEP_EmdInputSetting EmdInputSetting { get; private set; }

        /// <summary>
        /// Gets TemplatesSetting
        /// </summary>
        public IXEP_TemplatesSetting TemplatesSetting { get; private set; }

        /// <summary>
        /// Gets OverallTemplate
        /// </summary>
        public IXEP_OverallTemplate OverallTemplate { get; private set; }

        /// <summary>
        /// Gets and sets Dialog service
        /// </summary>
        public IXEP_DialogService DialogService
        {
            // The service is created on first use unless one was injected, so error reporting
            // works even when no setter was called.
            private get
            {
                if (this.m_dialogService == null)
                {
                    this.m_dialogService = OBVOLOR_CommonLibFactory.CreateDialogService();
                }

                return this.m_dialogService;
            }

            set
            {
                this.m_dialogService = value;
            }
        }

        /// <summary>
        /// Xml element input read from xml
        /// </summary>
        /// <param name="xmlSettingPath">xml to write into</param>
        /// <returns>True if success</returns>
        public bool ReadXmlInputFile(string xmlSettingPath)
        {
            try
            {
                // A missing file or malformed XML throws here and ends in the outer catch, which
                // returns false.
                XDocument xdoc = XDocument.Load(xmlSettingPath);

                XElement elemSourceData = xdoc.Element(c_xmlElemSectionCheckInput);
                XEP_Exceptions.CheckNull<ArgumentException>(
                                     ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemSectionCheckInput,
                                     elemSourceData);

                // Version is overwritten before the supported check, so a rejected file still
                // leaves its version value on this object.
                this.Version = elemSourceData.GetAttributeValue(
                                                    c_xmlAttVersion,
                                                    string.Empty);

                // Fails when the file's version is not one of the known version names.
                XEP_Exceptions.CheckBool<ArgumentException>(
                                       ResTrans.Language.XML_INPUT_FILE_VERSION_NOT_SUPPORT + ResTrans.Language.VERSION,
                                       !XEP_AppVersionNames.s_Versions.Contains(this.Version));

                try
                {
                    // A bucket is read only when IsVersion4Read accepts its key for the file's
                    // version, so a newer file version can also read the settings registered under
                    // older keys.
                    foreach (var settingKVP in this.m_setting4Read)
                    {
                        var result = XEP_AppVersionIndexer.IsVersion4Read(settingKVP.Key, this.Version);
                        if (result == true)
                        {
                            foreach (var setting in settingKVP.Value)
                            {
                                setting.ReadXmlElement(elemSourceData);
                            }
                        }
                    }

                    // The shown SectionCheckTemplate reader resets FormsPath to empty, so the path
                    // from EmdInputSetting has to be pushed in after all reads; GetFullName then
                    // combines it with the template name.
                    foreach (var temmplate in this.TemplatesSetting.TemplatesXml)
                    {
                        temmplate.FormsPath = this.EmdInputSetting.FormsPath;
                    }

                    this.OverallTemplate.SectionCheckTemplate.FormsPath = this.EmdInputSetting.FormsPath;

                    // A file must provide at least one template or one auto selection item; the
                    // auto selection reader clears its items when its element is missing, so a
                    // file without that element and without templates is rejected.
                    XEP_Exceptions.CheckBool<InvalidOperationException>(
                                         ResTrans.Language.XML_INVALID_NO_TEMPLATES_NOR_AUTOSELECTION,
                                         this.TemplatesSetting.TemplatesXml.Count == 0 && this.AutoSelectionSettting.Items.Count == 0);
                }
                catch (Exception ex)
                {
                    // Inner failures are rethrown as ArgumentException carrying the root element
                    // name, then shown by the outer catch.
                    XEP_Exceptions.Throw<ArgumentException>(ex.CreateXmlError(c_xmlElemSectionCheckInput));
                }

                return true;
            }
            catch (Exception ex)
            {
                // Errors are not propagated, so callers learn about a failure only from the false
                // result.
                this.DialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eBrief);
                return false;
            }
        }

        /// <summary>
        /// Xml element input read from xml
        /// </summary>
        /// <param name="xmlSettingPath">xml to write into</param>
        /// <returns>True if success</returns>
        public bool ReadUnitTestSetting(string xmlSettingPath)
        {
            try
            {
                XDocument xdoc = XDocument.Load(xmlSettingPath);

                XElement elemSourceData = xdoc.Element(c_xmlElemSectionCheckInput);
                XEP_Exceptions.CheckNull<ArgumentException>(
                                     ResTrans.Language.XML_DOES_NOT_CONTAIN_ELEM_FOR_READ + c_xmlElemSectionCheckInput,
                                     elemSourceData);

                // Only the unit test setting is read here, with no version check and no forms path
                // propagation.
                this.UnitTestSetting.ReadXmlElement(elemSourceData);

                return true;
            }
            catch (Exception ex)
            {
                this.DialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eBrief);
                return false;
            }
        }

        /// <summary>
        /// Xml element input write to file
        /// </summary>
        /// <param name="xmlSettingPath">xml to write into</param>
        /// <returns>True if success</returns>
        public bool WriteXmlInputFile(string xmlSettingPath)
        {
            try
            {
                XDocument result = OBVOLOR_XmlFactory.CreateXml();
                XElement xInput = new XElement(
                                        c_xmlElemSectionCheckInput,
                                        new XAttribute(c_xmlAttVersion, this.Version));

                // Settings that return null are skipped; the auto selection setting does this when
                // it has no items, so its element is omitted from the file.
                foreach (var xmlSetting in this.m_settingsWrite)
                {
                    XElement elem = xmlSetting.CreateXmlElement();

                    if (elem == null)
                    {
                        continue;
                    }

                    xInput.Add(elem);
                }

                result.Add(xInput);

                // Save overwrites any existing file at the path.
                result.Save(xmlSettingPath);

                return true;
            }
            catch (Exception ex)
            {
                this.DialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eBrief);
                return false;
            }
        }

        /// <summary>
        /// Change the Section ID if automatic search is activated for selecting the layout
        /// </summary>
        /// <param name="xmlSettingPath">Xml path for change the sectionID</param>
        /// <param name="sectionID">Current section iD</param>
        public void ChangeSectionIDAndWrite(string xmlSettingPath, long sectionID)
        {
            try
            {
                // Edits the file on disk directly and does not change the in-memory
                // EmdInputSetting, so a later WriteXmlInputFile would write its old SectionID
                // back.
                XDocument xdoc = XDocument.Load(xmlSettingPath);

                var xInput = xdoc.Element(c_xmlElemSectionCheckInput);
                // If the root or EmdInputSetting element is missing, the null dereference throws
                // and is only shown, with no result returned.
                var xelem = xInput.Element("EmdInputSetting");
                xelem.SetAttributeValue("SectionID", sectionID);
                xdoc.Save(xmlSettingPath);
            }
            catch (Exception ex)
            {
                this.DialogService.ShowException(ex, OBVOLOR_eExceptionDegree.eBrief);
            }
        }
    }
}
