using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Tortetra.Win32.IO;
using PrideLor.Exceptions;
using PrideLor.Extensions;
using PrideLor.Services;
using ZalraVanProperties.Model.Abstract.LayoutData.FreeLayouts;
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
using ZalraVanProperties.Model.Abstract.LayoutRepository;
using ZalraVanProperties.Model.Abstract.Layouts;
using ZalraVanProperties.Model.Abstract.Recognizer;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.Module;
using ZalraVanProperties.Model.ResTrans;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;


namespace ZalraVanProperties.Model.Concrete.LayoutRepository
{
    /****************************************************************************/

    /// <summary>
    /// Operates with all Reinforcements Layouts.
    /// </summary>
    public class XEP_ReinforcementLayoutManger : IXEP_ReinforcementLayoutManger
    {
        /// <summary>
        ///  Standard Layout (name) for cCSSUnrecognized - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfUnrecognizedEmpty = "LReinf_Unrecognized_Empty";
        /// <summary>
        ///  Standard Layout (name) for c_sCSSRect - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfRectEmpty = "LReinf_Rect_Empty";
        /// <summary>
        ///  Standard Layout (name) for c_sCSSCircle - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfCircleEmpty = "LReinf_Circle_Empty";
        /// <summary>
        ///  Standard Layout (name) for c_sCSSTCommon  - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfTEmpty = "LReinf_T_Empty";
        /// <summary>
        ///  Standard Layout (name) for c_sCSSTInverted  - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfTInvertedEmpty = "LReinf_T_Inverted_Empty";
        /// <summary>
        ///  Standard Layout (name) for c_sCSSL - Longitudinal Reinforcement
        /// </summary>
        public const string c_nameLReinfLEmpty = "LReinf_L_Empty";


        /****************************************************************************/
        /// <summary>
        /// works with files with layout informations - directory is obtained by m_dirGetter
        /// </summary>
        private readonly IXEP_LayoutWorkingDirectoryGetter m_dirGetter;

        /// <summary>
        ///  Input from module.
        /// </summary>
        private readonly IZalraVanPropertiesModuleInputService m_input;

        /// <summary>
        ///  Dialog service.
        /// </summary>
        private readonly IXEP_DialogService m_dialogService;

        /// <summary>
        ///  crated by IXEP_LayoutWorkingDirectoryGetter m_dirGetter.
        /// </summary>
        private DirectoryInfo m_layoutsWD;
        /// <summary>
        /// get - all Long reinf Layouts
        /// </summary>
        private readonly IXEP_LongitudinalReinforcementLayoutsDataCache m_longLayoutData;
        /// <summary>
        /// get - all Shear reinf Layouts
        /// </summary>
        private readonly IXEP_ShearReinforcementLayoutsDataCache m_shearLayoutData;
        /// <summary>
        /// get- all Free reinf Layouts
        /// </summary>
        private readonly IXEP_FreeLayoutsDataCache m_freeLayoutData;

        /// <summary>
        /// resolver for a layout - is resolved by Prepare4Layout
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ReinforcementLayout> m_resRectLayout;
        /// <summary>
        /// resolver for a recognizer combination
        /// </summary>
        private readonly IXEP_Resolver<IXEP_RecognizeKeyCombination> m_recCombi;
        /// <summary>
        /// Prefix for every missing-layout error raised below, so that each message names this
        /// manager.
        /// </summary>
        private readonly string m_errorMesssage;

        /// <summary>
        ///  Initializes a new instance of the <see cref="XEP_ReinforcementLayoutManger"/> class.
        /// </summary>
        /// <param name="diaSer"> The dialog service.</param>
        /// <param name="res"> The resolver for <see cref="IXEP_ReinforcementLayout" /> </param>
        /// <param name="shearData"> The Shear Reinforced data.</param>
        /// <param name="freeLayoutData">The free layout data.
        /// </param>
        /// <param name="input">The input form module.</param>
        /// <param name="longData">The Longitudinal reinforced layouts data.</param>
        /// <param name="dirGetter">is an object to get work directory for load lay</param>
        /// <param name="recCombi">the factory for recognize key combination</param>
        public XEP_ReinforcementLayoutManger(IXEP_DialogService diaSer, IXEP_Resolver<IXEP_ReinforcementLayout> res,
            IXEP_ShearReinforcementLayoutsDataCache shearData, IXEP_FreeLayoutsDataCache freeLayoutData, 
            IZalraVanPropertiesModuleInputService input, IXEP_LongitudinalReinforcementLayoutsDataCache longData, IXEP_LayoutWorkingDirectoryGetter dirGetter, IXEP_Resolver<IXEP_RecognizeKeyCombination> recCombi)
        {
            // ASSIGN services.
            this.m_dialogService = diaSer;

            // the object to get a directory to load xml files
            this.m_dirGetter = dirGetter;

            this.m_input = input;
            this.m_resRectLayout = res;
            this.m_shearLayoutData = shearData;
            this.m_longLayoutData = longData;
            this.m_freeLayoutData = freeLayoutData;

            // Read once here, so that a later change of UI language does not change the prefix for
            // this instance.
            this.m_errorMesssage = Language.REINF_LAYOUT_MANAGER;
            this.m_recCombi = recCombi;

            // READ all layouts.
            this.ReadLayoutsInternal();
        }

        /****************************************************************************/

        /// <summary>
        /// The layout k is active in a view - it can manipulate it.
        /// </summary>
        public IXEP_ReinforcementLayout ActiveLayout
        {
            get; set;
        }

        /// <summary>
        /// the dta cache for <see cref="IXEP_FreeLayoutsDataCache"/> 
        /// </summary>
        public IXEP_FreeLayoutsDataCache FreeLayoutData
        {
            get
            {
                return this.m_freeLayoutData;
            }
        }

        /// <summary>
        /// the dta cache for <see cref="IXEP_LongitudinalReinforcementLayoutsDataCache"/> 
        /// </summary>
        public IXEP_LongitudinalReinforcementLayoutsDataCache LongLayoutData
        {
            get
            {
                return this.m_longLayoutData;
            }
        }

        /// <summary>
        /// the dta cache for <see cref="IXEP_ShearReinforcementLayoutsDataCache"/> 
        /// </summary>
        public IXEP_ShearReinforcementLayoutsDataCache ShearLayoutData
        {
            get
            {
                return this.m_shearLayoutData;
            }
        }

        /// <summary>
        /// returns directory for layouts - find it by <see cref="m_dirGetter"/>.
        /// </summary>
        /// <value>
        /// The layouts wd.
        /// </value>
        public DirectoryInfo LayoutsWD
        {
            get // use lazy initialization
            {
                // The getter is only called again while the result is still null, so a missing
                // folder is looked up once more on each access.
                if (m_layoutsWD == null)
                    m_layoutsWD = this.m_dirGetter.GetDirectory(this.m_input.UserDirectory, this.m_input.EsaRootAppDir, this.m_dialogService);
                return m_layoutsWD;
            }
        }

        /****************************************************************************/
        /// <summary>
        /// Sets the deserialized layout as active and prepares its free layout data.
        /// </summary>
        /// <param name="layout">see <see cref="IXEP_ReinforcementLayout"/></param>
        public void Prepare4LayoutFromSerialization(IXEP_ReinforcementLayout layout)
        {                      
            this.ActiveLayout = layout;
            // A clone is used because PrepareKey overwrites the layout names with the empty
            // defaults. Working on a copy keeps the names stored in the deserialized key intact.
            IXEP_LayoutKey key = this.ActiveLayout.Key.Clone() as IXEP_LayoutKey;

 
            this.PrepareKey(key);
            this.PrepareFreeLayoutData(key);         
        }

        /// <summary>
        /// Prepare the layout for work.
        /// Main work is to find right layout for given Key.
        /// </summary>
        /// <param name="key">chars for layout like member type, css </param>
        public void PrepareActiveLayout(IXEP_LayoutKey key)
        {
            // A new layout instance replaces any previous active layout; nothing is carried over
            // from it.
            this.ActiveLayout = this.m_resRectLayout.Resolve();
            this.ActiveLayout.Key = key;
            // The names are saved before PrepareKey overwrites them with the empty defaults.
            // PrepareActualLayoutData then puts them back on the key.
            string longName = key.LongitudinalLayoutName;
            string shearName = key.ShearLayoutName;
            // This must be set before PrepareActualLayoutData, which returns early for free
            // layouts.
            this.ActiveLayout.IsFreeLayoutActive = key.IsFreeLayout();
            this.PrepareKey(key);
            this.PrepareFreeLayoutData(key);
            this.PrepareActualLayoutData(key, longName, shearName);
        }

        /// <summary>
        /// Generates the list of recognizer keys
        /// </summary>
        /// <param name="memberType">The member type.</param>
        /// <param name="cssType">The type of cross section.</param>
        /// <returns>List of recognizer keys</returns>
        public List<IXEP_RecognizeKeyCombination> GenerateRecognizeKeyCombinations(XEP_eMemberType memberType, XEP_eCrossSectionType cssType)
        {
            // Reading data from caches
            List<IXEP_LongitudinalLayoutData> longReinfData = this.m_longLayoutData.Layouts.Items.Values.Where(v => v.CrossSectionType == cssType && v.MemberType == memberType).ToList();
            // This filters only by section and member type, not by name, so every layout of that
            // combination becomes a key candidate.
            List<IXEP_ShearReinforcementLayoutData> shearReinfData = this.m_shearLayoutData.Layouts.Items.Values.Where(v => v.CrossSectionType == cssType && v.MemberType == memberType).ToList();

            // Setting data to recognizer key combinator
            IXEP_RecognizeKeyCombination recCombi = this.m_recCombi.Resolve();
            recCombi.CssType = cssType;
            recCombi.MemberType = memberType;
            recCombi.LongKeys = longReinfData;
            recCombi.ShearKeys = shearReinfData;

            // Return instance with a single item
            List<IXEP_RecognizeKeyCombination> recCombinations = new List<IXEP_RecognizeKeyCombination>();
            // Only one combination is ever produced. The list form lets callers receive several
            // without changing the signature.
            recCombinations.Add(recCombi);
            return recCombinations;
        }

        /// <summary>
        /// Read overall layouts data from xml files.
        /// </summary>
        public void ReadLayouts()
        {
            this.ReadLayoutsInternal();
        }

        /****************************************************************************/

        private void PrepareKey(IXEP_LayoutKey key)
        {
            // the only dependency of IXEP_LayoutKey is CrossSectionType
            switch (key.CrossSectionType) // for basic cross sections only
            {
                // select empty layounts
                case XEP_eCrossSectionType.eUnrecognized: // 0
                    // The same empty name is used for both longitudinal and shear. The shear cache
                    // therefore has to hold layouts named with the "LReinf_" prefix for this
                    // lookup to succeed.
                    key.LongitudinalLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfUnrecognizedEmpty;
                    key.ShearLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfUnrecognizedEmpty;
                    break;
                case XEP_eCrossSectionType.eRectangle: // 1
                    key.LongitudinalLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfRectEmpty;
                    key.ShearLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfRectEmpty;
                    break;
                case XEP_eCrossSectionType.eCircle: // 2
                    key.LongitudinalLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfCircleEmpty;
                    key.ShearLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfCircleEmpty;
                    break;
                case XEP_eCrossSectionType.eTShape: // 3
                    key.LongitudinalLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfTEmpty;
                    key.ShearLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfTEmpty;
                    break;              
                case XEP_eCrossSectionType.eLShape: // 4
                    key.LongitudinalLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfLEmpty;
                    key.ShearLayoutName = XEP_ReinforcementLayoutManger.c_nameLReinfLEmpty;
                    break;
                // eCSST is mapped to the plain T layout; the T-inverted constant is never chosen
                // here. Any other section type throws.
                default:

                    XEP_Exceptions.Throw<NotImplementedException>(Language.NOT_IMPLEMENTED_EXCEPTION);
                    break;
            }
        }

        /// <summary>
        /// The key must already carry the empty default names from PrepareKey. Otherwise the free
        /// data is looked up under the real layout names.
        /// </summary>
        private void PrepareFreeLayoutData(IXEP_LayoutKey key)
        {
            // assign Data for long Free Layout
            this.ActiveLayout.LongData4Free =
              XEP_Exceptions.CheckNullRet<InvalidOperationException, IXEP_LongitudinalLayoutData>(m_errorMesssage + Language.NO_ACTIVELAYOUT_LONGDATA, this.m_longLayoutData.FindLayout(key));

            // assign Data for shear free layout
            this.ActiveLayout.ShearData4Free =
                XEP_Exceptions.CheckNullRet<InvalidOperationException, IXEP_ShearReinforcementLayoutData>(m_errorMesssage + Language.NO_ACTIVELAYOUT_SHEARDATA, this.m_shearLayoutData.FindLayout(key));
        }

        /****************************************************************************/
        /// <summary>
        ///  Assigns the data of the actual (non-free) layout for the given layout names.
        /// </summary>
        /// <param name="key"></param>
        /// <param name="longName"></param>
        /// <param name="shearName"></param>
        private void PrepareActualLayoutData(IXEP_LayoutKey key, string longName, string shearName)
        {

            // Free layouts use only the data from PrepareFreeLayoutData, so the actual data stays
            // unassigned.
            if (this.ActiveLayout.IsFreeLayoutActive)
                return;// NO WORK!

            // assign Data for long ACTUAL Layout
            key.LongitudinalLayoutName = longName;
            key.ShearLayoutName = shearName;

            this.ActiveLayout.LongData4Layout =
              XEP_Exceptions.CheckNullRet<InvalidOperationException, IXEP_LongitudinalLayoutData>(m_errorMesssage + Language.NO_ACTIVELAYOUT_LONGDATA, this.m_longLayoutData.FindLayout(key));

            // CheckBool throws when its condition is true. The longitudinal layout must therefore
            // be rectangular or free.
            XEP_Exceptions.CheckBool<InvalidOperationException>(m_errorMesssage + Language.NO_ACTIVELAYOUT_LONGDATA,
               (this.ActiveLayout.LongData4Layout.LayoutType != XEP_eLayoutType.eLongitudinal &&
               this.ActiveLayout.LongData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout));

            // assign Data for shear ACTUAL layout
            this.ActiveLayout.ShearData4Layout =
                XEP_Exceptions.CheckNullRet<InvalidOperationException, IXEP_ShearReinforcementLayoutData>(m_errorMesssage + Language.NO_ACTIVELAYOUT_SHEARDATA, this.m_shearLayoutData.FindLayout(key));

            // The shear layout must be of shear type or free. Any other type throws with the shear
            // message.
            XEP_Exceptions.CheckBool<InvalidOperationException>(m_errorMesssage + Language.NO_ACTIVELAYOUT_SHEARDATA,
               (this.ActiveLayout.ShearData4Layout.LayoutType != XEP_eLayoutType.eShear &&
               this.ActiveLayout.ShearData4Layout.LayoutType != XEP_eLayoutType.eFreeLayout));
        }

        /// <summary>
        /// Read the layout from Xml files.
        /// </summary>
        private void ReadLayoutsInternal()
        {
            // A missing folder is reported to the user, and then the application is shut down
            // instead of throwing.
            if (this.LayoutsWD == null)
            {
                this.m_dialogService.ShowException(Language.NoLayoutsFiles, OBVOLOR_eDialogImage.Error);
                System.Windows.Application.Current.Shutdown();
                return;
            }

            // All files in the folder are read, not only .xml files. A file that is not valid XML
            // makes XDocument.Load throw.
            FileInfo[] files = this.LayoutsWD.GetFiles();// there must be at least one file for xep and one for user - look service
            // An empty folder throws here, before any cache is touched.
            XEP_Exceptions.CheckBool<InvalidOperationException>(Language.NO_FILE_IN_DIR, files.Count() == 0);
            
            foreach (FileInfo file in files)
            {
                // Each file is checked for all three root names. A file whose root matches none of
                // them adds nothing.
                XDocument doc = XDocument.Load(file.FullName);
                // Read layout cache and store it in layout manager object.
                // Read longitudinal reinforcement in xml format.
                XElement xmlLongCache = doc.Element("LongitudinalReinforcementLayoutsDataCache");
                // Every ReadXmlElement call clears its cache first. When several files hold the
                // same cache type, only the last file read is kept.
                if (xmlLongCache != null)
                    this.m_longLayoutData.ReadXmlElement(xmlLongCache);

                // Read shear reinforcement in xml format.
                XElement xmlShearCache = doc.Element("ShearReinforcementLayoutsDataCache");
                if (xmlShearCache != null)
                    this.m_shearLayoutData.ReadXmlElement(xmlShearCache);


                // Read FREE layouts in xml format.
                XElement xmlFreeCache = doc.Element("FreeLayoutsDataCache");
                if (xmlFreeCache != null)
                    this.m_freeLayoutData.ReadXmlElement(xmlFreeCache);
            }

            // and we are going to add free for all layouts
            foreach (KeyValuePair<int, IXEP_FreeLayoutData> item in this.m_freeLayoutData.Layouts.Items)
            {
                // For each free layout, one longitudinal and one shear entry is added per member
                // type. For example, 2 free layouts and 3 member types add 6 entries to each
                // cache.
                foreach (XEP_eMemberType memType in Enum.GetValues(typeof(XEP_eMemberType)))
                {
                    IXEP_LongitudinalLayoutData longData = this.m_longLayoutData.Layouts.Resolve();
                    longData.CreateFreeLayout(item.Value, memType);
                    // The generated free entries are added at the beginning, ahead of the entries
                    // loaded from file. Because ReadLayouts runs the whole read again, they are
                    // rebuilt after each reload.
                    this.m_longLayoutData.Layouts.Items.AddOnBeginCorrectlyWithID(longData);
                    IXEP_ShearReinforcementLayoutData shearData = this.m_shearLayoutData.Layouts.Resolve();
                    shearData.CreateFreeLayout(item.Value, memType);
                    this.m_shearLayoutData.Layouts.Items.AddOnBeginCorrectlyWithID(shearData);
                }
            }


        }
    }
    /****************************************************************************/

}
