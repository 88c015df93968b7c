/*
 * Drives the EMD manipulating panel: it lists the sections read from the EMD directory's place
 * file and lets the user pick a section or open another input XML. Either action writes a section
 * ID into the input file and asks the bootstrapper helper to reload the EMD, and the reload ends
 * by publishing the reload event that XEP_MainViewModel answers by refreshing AddDataName and
 * publishing its own reloaded event. After each list build, the selection is matched again to the
 * input setting's SectionID. Two more commands save the active reinforcement layout and shut the
 * application down.
 */
namespace XEP_SectionCheck.Views.EmdManipulating
{
    using Microsoft.Practices.Prism.Commands;
    using Microsoft.Win32;
    using System;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using System.Windows.Input;
    using PrideLor.Info;
    using PrideLor.PropertySupport;
    using ZalraVanProperties.Model.Abstract.Serialization;
    using ZalraVanProperties.Model.Abstract.Shared;
    using JalteRex.EmdData.Interface;
    using JalteRex.EmdDirectory.Interface;
    using XEP_Prism.Infrastructure;
    using XEP_Prism.Interfaces;
    using NorsaRio.Abstract.AppStart;
    using XEP_SectionCheck.Events;
    using XEP_SectionCheck.ViewModel.Modification;
    using IxleRio.Abstract;
    using XEP_SectionCheckInterfaces.Input;

    /// <summary>
    /// EmdManipulating UI ViewModel class
    /// </summary>
    public class XEP_EmdManipulatingViewModel : XEP_ObservableObject
    {
        #region PrivateProp

        private readonly IZalraVanPropertiesManager m_propertiesModelManager;
        private readonly IXEP_ReinfLayoutSerializer m_serializer;
        private readonly IXEP_EmdDirectory m_emdDir;

        /// <summary>
        /// Resolved in the constructor for the current run mode; each reload is handed a callback
        /// holding the work to do with it.
        /// </summary>
        private readonly IXEP_BootstrapperReloadHelp m_bootStrapHelp;

        private readonly IXEP_AplicationInfo m_aplicationInfo;

        private readonly IMelveLor m_input;

        private readonly IXEP_StartupArgsData m_startupData;


        // sections
        private ObservableCollection<XEP_EmdSectionViewModel> m_sections;
        /// <summary>
        /// Kept as a field so the constructor and ReloadEmd can set the selection directly without
        /// going through the setter's write-and-reload side effect.
        /// </summary>
        private XEP_EmdSectionViewModel m_selectedItem;

        // publish
        private readonly XEP_ReloadEmdDataEvent m_pubReloadEmd;

        #endregion

        #region PubProp

        public ObservableCollection<XEP_EmdSectionViewModel> Items { get { return m_sections; } }
        public XEP_EmdSectionViewModel SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                // The change callback is SubscribeSelectedItemChanged, so picking a section in the
                // UI rewrites the input file and reloads the EMD.
                SetMember(ref value, ref m_selectedItem, m_selectedItem == value, null, () => { SubscribeSelectedItemChanged(); }, XEP_PropertySupport.ExtractPropertyName(() => SelectedItem));
            }
        }

        public ICommand CreateAddDataCommand
        {
            get
            {
                // Saves the currently active reinforcement layout to the path set in
                // AddDataSetting; a new command is built on every read of the property, and it can
                // always execute.
                return new DelegateCommand(() => m_serializer.Save(m_propertiesModelManager.LayoutManager.ActiveLayout, m_input.AddDataSetting.ReinfLayoutSerializationFilePath),
                    () =>
                    {
                        return true;
                    });
            }
        }

        public ICommand KillApplicationCommand
        {
            get
            {
                // Shuts down the whole WPF application, not just this panel.
                return new DelegateCommand(() => Application.Current.Shutdown(),
                    () =>
                    {
                        return true;
                    });
            }
        }

        public ICommand OpenInputXmlCommand
        {
            get
            {
                return new DelegateCommand(OpenInputXmlExecute, CanOpenInputXmlExecute);
            }
        }

        private bool CanOpenInputXmlExecute()
        {
            return true;
        }

        /// <summary>
        /// The operation name is activated first and deactivated in finally, so the pair stays
        /// balanced even when the dialog, the file write or the reload throws; any exception is
        /// caught and dropped.
        /// </summary>
        private void OpenInputXmlExecute()
        {
            try
            {
                m_aplicationInfo.ActivateOperation("OpenInputXml");

                OpenFileDialog openFileDialog = new OpenFileDialog();
                DirectoryInfo beamDir = new DirectoryInfo(m_input.EmdInputSetting.BeamPath);
                // The dialog opens in the parent folder of the configured beam path; a root beam
                // path has a null Parent, and the NullReferenceException that follows is caught
                // below.
                openFileDialog.InitialDirectory = beamDir.Parent.FullName;
                openFileDialog.Title = "Open XEP_SectionCheck input xml file !";
                openFileDialog.Filter = "xml files (*.xml)|*.xml";
                openFileDialog.FilterIndex = 1;
                openFileDialog.RestoreDirectory = true;

                // ShowDialog returns a nullable bool, so only a confirmed choice goes on;
                // cancelling leaves the startup path and input untouched.
                if (openFileDialog.ShowDialog() == true)
                {
                    m_startupData.AppXmlSettingPath = openFileDialog.FileName;
                    // The new file becomes the current setting path first, because
                    // SubscribeSelectedItemChanged later writes section changes to this same path;
                    // section ID 0 is passed with it.
                    m_input.ChangeSectionIDAndWrite(m_startupData.AppXmlSettingPath, 0);

                    // The callback rebuilds this panel's section list before publishing, so
                    // subscribers of the reload event run after Items and SelectedItem are already
                    // refreshed.
                    m_bootStrapHelp.ReloadEmd(() =>
                    {
                        ReloadEmd();
                        m_pubReloadEmd.Publish(new XEP_ReloadEmdDataPayLoad());
                    });
                }
            }
            catch (Exception)
            {
                // nop
            }
            finally
            {
                m_aplicationInfo.DeActivateOperation("OpenInputXml");
            }
        }

        #endregion

        #region Constructor

        public XEP_EmdManipulatingViewModel(IXEP_ReinfLayoutSerializer serializer, IXEP_EmdDirectory emdDir, IXEP_Resolver<IXEP_BootstrapperReloadHelp> bootStrapHelpRes, IXEP_AplicationInfo appInfo, IMelveLor input, IXEP_StartupArgsData startData, IXEP_EventResolver<XEP_ReloadEmdDataEvent> resolverReloadEmd, IZalraVanPropertiesManager propertiesModelManager)
        {
            m_propertiesModelManager = propertiesModelManager;

            m_serializer = serializer;

            // The run mode from appInfo is passed to the resolver as the argument named
            // "isConsoleRun".
            m_bootStrapHelp = bootStrapHelpRes.Resolve("isConsoleRun", appInfo.IsConsoleRun);
            m_emdDir = emdDir;

            m_aplicationInfo = appInfo;

            m_input = input;
            m_startupData = startData;

            m_pubReloadEmd = resolverReloadEmd.Resolve();

            // sections :
            if (m_emdDir.IsApplicationPreStart == false)
            {
                // if the application was not made for this pre build phase run...
                m_sections = new ObservableCollection<XEP_EmdSectionViewModel>(
                    m_emdDir.PlaceFile.GetSectionsData().Select(
                        item => new XEP_EmdSectionViewModel
                        {
                            ID = item.ID
                        }));
            }
            else
            {
                // In the pre-start phase the place file is not read, so the list stays empty and
                // the selection below is null.
                m_sections = new ObservableCollection<XEP_EmdSectionViewModel>();
            }

            // Takes the first section whose ID equals the input's SectionID, e.g. sections 3, 5, 7
            // with SectionID 5 select the item with ID 5; no match leaves null. Setting the field
            // skips the write and reload that the setter would trigger.
            m_selectedItem = m_sections.Where(item => m_input.EmdInputSetting.SectionID == item.ID).FirstOrDefault();
        }

        #endregion

        #region PrivateMethod

        private void SubscribeSelectedItemChanged()
        {
            // A null selection does nothing; otherwise the chosen ID is written to the current
            // input XML and the reload only publishes the event, without rebuilding the list as
            // OpenInputXmlExecute does.
            if (m_selectedItem != null)
            {
                m_input.ChangeSectionIDAndWrite(m_startupData.AppXmlSettingPath, m_selectedItem.ID);
                m_bootStrapHelp.ReloadEmd(() => m_pubReloadEmd.Publish(new XEP_ReloadEmdDataPayLoad()));
            }
        }

        private void ReloadEmd()
        {
            // Replaces the collection instance instead of refilling it, so bindings see the new
            // list only through the explicit Items notification that follows.
            m_sections = new ObservableCollection<XEP_EmdSectionViewModel>(
                    m_emdDir.PlaceFile.GetSectionsData().Select(
                        item => new XEP_EmdSectionViewModel
                        {
                            ID = item.ID
                        }));

            RaisePropertyChanged(XEP_PropertySupport.ExtractPropertyName(() => Items));

            // The selection is taken again from the fresh list through the field, so the reload
            // does not loop back into another write and reload; the notification afterwards
            // updates the UI.
            m_selectedItem = m_sections.Where(item => m_input.EmdInputSetting.SectionID == item.ID).FirstOrDefault();
            RaisePropertyChanged(XEP_PropertySupport.ExtractPropertyName(() => SelectedItem));
        }

        #endregion
    }
}
