/*
 * Runs the startup sequence for the section check in this order: backup, reading the member's EMD
 * data, choosing how add-data is calculated, preparing check templates, writing the section-check
 * EMD file and loading combination info. The order in BootStrap matters because ReadMemberEmdData
 * copies the pre-start flag into the EMD directory service. Later steps check that flag to skip
 * EMD work during a pre-start. Decisions made here are written back into the shared input service.
 * Any exception from any step is shown in full, and then Kill ends the application.
 */
namespace XEP_SectionCheckServices.Services
{
    using System;
    using System.Collections.Generic;
    using System.Windows;
    using Abstract.Bootstrap;
    using Concrete.EmdHelp;
    using Tortetra.Win32.IO;
    using PrideLor.Exceptions;
    using PrideLor.Services;
    using XEP_EmdReadWrite.Interfaces;
    using JalteRex.EmdDirectory.Interface;
    using XEP_SectionCheckInterfaces.CheckPreparation;
    using XEP_SectionCheckInterfaces.Input;
    using XEP_SectionCheckInterfaces.Sdf;
    using XEP_SectionCheckInterfaces.Service;
    using XEP_SectionCheckInterfaces.Service.Backup;
    using XEP_SectionCheckInterfaces.UserInfo;

    public class XEP_ServiceBootstrapper : IXEP_ServiceBootstrapper
    {
        private readonly IXEP_LoadCombiInfoFromEmdData              m_loadCombiInfoFromEmdData;

        private readonly IXEP_BackupMaker                           m_backupMaker;

        private readonly IXEP_UserInfoManager                       m_userInfoManager;
        private readonly IXEP_CheckPreparator                       m_checkPreparator;

        private readonly IXEP_DialogService                         m_dialogService;

        /// <summary>
        /// Source of all start-up input: application, EMD, add-data and template settings;
        /// ReadUserInfoStartData also writes the chosen calculation type back into it.
        /// </summary>
        private readonly IMelveLor 					m_inputService;

        private readonly IXEP_SDFCalcCheckSettings 					m_settingService;
        private readonly IXEP_EmdDirectory 							m_emdDirService;
        private readonly IXEP_EmdReadWriteService 					m_readWriteService;

        public XEP_ServiceBootstrapper(IXEP_LoadCombiInfoFromEmdData loadCombiInfoFromEmdData,
                                       IXEP_BackupMaker backupMaker,
                                       IXEP_UserInfoManager userInfoManager,
                                       IXEP_CheckPreparator checkPreparator,
                                       IXEP_DialogService dialogService,
                                       IMelveLor inputService,
                                       IXEP_SDFCalcCheckSettings settingService,
                                       IXEP_EmdDirectory emdDirService,
                                       IXEP_EmdReadWriteService readWriteService)
        {
            m_loadCombiInfoFromEmdData          = loadCombiInfoFromEmdData;

            m_backupMaker               		= backupMaker       ;
            m_userInfoManager           		= userInfoManager   ;
            m_checkPreparator 			        = checkPreparator   ;

            m_dialogService                     = dialogService;

            m_inputService                      = inputService;

            m_settingService                    = settingService;
            m_emdDirService                     = emdDirService;
            m_readWriteService                  = readWriteService;
        }

        #region IXEP_ServiceBootstrapper Members

        public void BootStrap()
        {
            try
            {
                // Cleared before ReadUserInfoStartData fills it again.
                m_userInfoManager.AppStartUserInfo.Clear();

                CreateBackUp();
                // Must run before the following steps, because it sets IsApplicationPreStart,
                // which they all read.
                ReadMemberEmdData();
                ReadUserInfoStartData();

                CreateTemplates();

                ActualizeSectionCheckEmdFile();

                // Combination info is loaded only for a normal start, after the section-check file
                // has been saved.
                if(!m_emdDirService.IsApplicationPreStart)
                    m_loadCombiInfoFromEmdData.Load(m_emdDirService,m_settingService);
            }
            catch (Exception oExc)
            {
                // Every exception is shown with full detail, and then the application is ended.
                m_dialogService.ShowException(oExc,OBVOLOR_eExceptionDegree.eFull);
                Kill();
            }
        }

        private void Kill()
        {
            // Environment.Exit(0) is used only when no WPF Application exists, so the fallback
            // always exits with code 0.
            if (Application.Current != null)
                Application.Current.Shutdown();
            else
                Environment.Exit(0);
        }

        private void CreateBackUp()
        {
            m_backupMaker.MakeBackup();
        }

        private void ReadMemberEmdData()
        {
            // The pre-start flag is copied first; during a pre-start no directory is loaded and
            // the read/write context is left untouched.
            m_emdDirService.IsApplicationPreStart = m_inputService.ApplicationSetting.IsApplicationPreStart;
            if (!m_emdDirService.IsApplicationPreStart)
            {
                m_emdDirService.Load(m_inputService.EmdInputSetting.BeamPath);
                m_emdDirService.PrepareDirectory(m_inputService.EmdInputSetting.SectionID);

                m_readWriteService.EmdDataContext.MemberPath = m_inputService.EmdInputSetting.BeamPath;
                m_readWriteService.EmdDataContext.SectionID  = m_inputService.EmdInputSetting.SectionID;
                m_readWriteService.EmdDataContext.MemberID   = m_inputService.EmdInputSetting.BeamID;
                // SectionDx is read from the directory's place file for the same SectionID, after
                // Load has run on the beam path.
                m_readWriteService.EmdDataContext.SectionDx  = m_emdDirService.PlaceFile.GetSectionPos(m_inputService.EmdInputSetting.SectionID);
            }
        }

        private void ReadUserInfoStartData()
        {
            if (!m_emdDirService.IsApplicationPreStart)
            {
                // Start reinforcement counts as empty when the reinforcement file reports none
                // inputed.
                m_userInfoManager.AppStartUserInfo.IsStartReinfEmpty            = !m_emdDirService.ReinforcementFile.IsReinforcementInputed();

                m_userInfoManager.AppStartUserInfo.AddDataOpeningType           = m_inputService.AddDataSetting.AddDataOpeningType;
                m_userInfoManager.AppStartUserInfo.AddDataName                  = m_inputService.AddDataSetting.AddDataName;

                // True only when a serialization path is given and File.Exists finds it; for
                // example, a path that is set but points to a missing file gives false.
                var isAlsoSerializetionFile                                     = !string.IsNullOrEmpty(m_inputService.AddDataSetting.ReinfLayoutSerializationFilePath) && File.Exists(m_inputService.AddDataSetting.ReinfLayoutSerializationFilePath);

                // Existing reinforcement means no add-data calculation, whatever the opening type.
                if (!m_userInfoManager.AppStartUserInfo.IsStartReinfEmpty)
                    m_inputService.AddDataSetting.AddDataCalculationType      	 = XEP_eAddDataCalculationType.eNoCalculation;
                else
                {
                    switch (m_inputService.AddDataSetting.AddDataOpeningType)
                    {
                        // Already created add-data is refreshed from the serialization file when
                        // it exists, and otherwise recalculated as new.
                        case XEP_eAddDataOpeningType.eDataAlreadyCreated:
                            if (isAlsoSerializetionFile)
                                m_inputService.AddDataSetting.AddDataCalculationType  = XEP_eAddDataCalculationType.eAllRefreshFromFile;
                            else
                                m_inputService.AddDataSetting.AddDataCalculationType  = XEP_eAddDataCalculationType.eAllRefreshNew;
                            break;
                        case XEP_eAddDataOpeningType.eNewAddData:
                            m_inputService.AddDataSetting.AddDataCalculationType 	  = XEP_eAddDataCalculationType.eAllRefreshNew;
                            break;
                        // Any other opening type goes to XEP_Exceptions.Throw with
                        // NotImplementedException; an exception escaping here reaches the catch in
                        // BootStrap.
                        default:
                            XEP_Exceptions.Throw<NotImplementedException>("Not implemented !");
                            break;
                    }
                }
            }
        }

        private void CreateTemplates()
        {
            // The overall template list holds only the one section-check template from the input's
            // overall template.
            var overallTemplates = new List<IXEP_SectionCheckTemplate>
                                   {
                                       m_inputService.OverallTemplate.SectionCheckTemplate
                                   };

            // Checks are prepared for auto selection before the templates are handed to the
            // settings, and PrepareAll runs last; this method runs even during a pre-start.
            m_checkPreparator.PrepareChecks4AutoSelection();

            m_settingService.SetTemplates(m_inputService.TemplatesSetting.TemplatesXml, overallTemplates);

            // A false PrepareAll passes the settings' Error to XEP_Exceptions.Throw as an
            // InvalidOperationException.
            if(!m_settingService.PrepareAll())
                XEP_Exceptions.Throw<InvalidOperationException>(m_settingService.Error);

        }

        private void ActualizeSectionCheckEmdFile()
        {
		    // Skipped during a pre-start, like the other EMD steps.
		    if (!m_emdDirService.IsApplicationPreStart)
		    {
			    m_emdDirService.SectionCheckFile.SetAddDataName(m_inputService.AddDataSetting.AddDataName);
                foreach (var templateSetting in m_inputService.TemplatesSetting.TemplatesXml)
                {
	                var templateName = Path.GetFileNameWithoutExtension(templateSetting.TemplateName);
	                var checkType    = XEP_CheckTypeConverter.Convert(templateSetting.Check);
	                // Templates whose check cannot be converted to a check type are left out of
	                // the file.
	                if (checkType == null)
	                    continue;

                    m_emdDirService.SectionCheckFile.SetTemplateName(templateName, checkType, templateSetting.Calculated);
                }
                // The file is saved once, after all template names are set, to the beam path.
                m_emdDirService.SectionCheckFile.SaveFile(m_inputService.EmdInputSetting.BeamPath);
		    }
        }

        #endregion
    }
}
