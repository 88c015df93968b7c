/*
 * Holds one object for each EMD file, created through XEP_EmdFactory, and fills them from a
 * directory, either one file after another or on parallel tasks. The setup, settings,
 * construction-stage and units files are read from the parent of that directory instead. Most
 * getters and operations first call XEP_Exceptions.CheckBool on IsApplicationPreStart. PrepareDir
 * points the reinforcement, force, cross-section and deformation files at one section ID and
 * remembers that ID in m_currentSectionID, so a repeated request for the same section does
 * nothing. Any full or reinforcement reload clears that remembered ID. Save writes three files,
 * runs the directory check and then has the section check file save itself.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;
using PrideLor.Exceptions;
using JalteRex.EmdDirectory.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.General.Impl;
using JalteRex.Infrastructure;

namespace JalteRex.EmdDirectory.Impl
{
    /// <summary>
    /// Each getter hands out the same readonly instance that the load methods fill, so a reference
    /// a caller already holds is the object that later loads and prepares act on.
    /// </summary>
    internal class XEP_EmdDirectory : IXEP_EmdDirectory
    {
        /// <summary>
        /// Validates the directory before loading and after saving, and edits the member list file
        /// when the section check file is cleared.
        /// </summary>
        private readonly IXEP_CheckEmdFileInDirectory m_dirChecker;

        /// <summary>
        /// Created once in the constructor and never reassigned. Load, LoadParallel, LoadSetups and
        /// the other loaders all read into these objects rather than replacing them.
        /// </summary>
        private readonly IXEP_CrossSectionEmdFile    m_crossSectionFile;
        private readonly IXEP_ReinforcementEmdFile   m_reinforcementFile;
        private readonly IXEP_BasicReinfEmdFile      m_basicReinfFile;
        private readonly IXEP_TendonEmdFile          m_tendonFile;
        private readonly IXEP_PlacesEmdFile          m_placeFile;
        private readonly IXEP_1DMemberInfoEmdFile    m_memberInfo1DFile;
        private readonly IXEP_LoadEmdFile            m_loadFile;
        private readonly IXEP_InternalForcesEmdFile  m_internalForcesFile;
        private readonly IXEP_SLSInternalForcesEmdFile m_SLSinternalForcesFile;
        private readonly IXEP_SectionCheckEmdFile    m_sectionCheckFile;
        private readonly IXEP_MemberDataFromSetupEmdFile m_memberDataFromSetupFile;
        private readonly IXEP_MaterialsEmdFile       m_materialEmdFile;
        private readonly IXEP_MemberInfoEmdFile      m_memberInfoFile;
        private readonly IXEP_CheckSettingsEmdFile   m_checkSettingsFile;
        private readonly IXEP_SetupEmdFile           m_setupFile;
        private readonly IXEP_SetupNAEmdFile         m_setupNAFile;
        private readonly IXEP_SetupNA23EmdFile       m_setupNA23File;
        private readonly IXEP_ConStagesEmdFile       m_ConStagesFile;
        private readonly IXEP_BucklingSystemEmdFile  m_BucklingSystemFile;
        private readonly IXEP_BucklingDataEmdFile    m_BucklingDataFile;
        private readonly IXEP_ListOfLoadCasesEmdFile m_listOfLoadCasesFile;
        private readonly IXEP_DeformationsEmdFile    m_deformationsFile;
        private readonly IXEP_RelativeDeformationsEmdFile m_relativeDeformationsFile;
        private readonly IXEP_SLSDeformationsEmdFile m_SLSdeformationsFile;
        private readonly IXEP_SLSRelativeDeformationsEmdFile m_SLSrelativeDeformationsFile;
        private readonly IXEP_UnitsEmdFile           m_unitsFile;

        /// <summary>
        /// Section ID that PrepareDir last completed for. A value of -1 means no section is
        /// prepared, and it is the value after construction, Load, LoadParallel and
        /// LoadReinforcementFile.
        /// </summary>
        private int m_currentSectionID;

        /// <summary>
        /// Every EMD file object is created here, even those whose file may never be loaded
        /// (ConStages, Units). Their getters therefore return a constructed instance, not null,
        /// whether or not the matching file existed on disk.
        /// </summary>
        public XEP_EmdDirectory()
        {
            m_crossSectionFile    = XEP_EmdFactory.CreateCrossSectionEmdFile();
            m_reinforcementFile   = XEP_EmdFactory.CreateReinforcementEmdFile();
            m_basicReinfFile      = XEP_EmdFactory.CreateBasicReinfEmdFile();
            m_tendonFile          = XEP_EmdFactory.CreateTendonEmdFile();
            m_materialEmdFile     = XEP_EmdFactory.CreateMaterialsEmdFile();
            m_placeFile           = XEP_EmdFactory.CreatePlacesEmdFile();
            m_memberInfo1DFile    = XEP_EmdFactory.Create1DMemberInfoEmdFile();
            m_loadFile            = XEP_EmdFactory.CreateLoadEmdFile();
            m_internalForcesFile  = XEP_EmdFactory.CreateInternalForcesEmdFile();
            m_SLSinternalForcesFile = XEP_EmdFactory.CreateSLSInternalForcesEmdFile();
            m_dirChecker          = XEP_EmdFactory.CreateCheckEmdFileInDirectory();
            m_sectionCheckFile    = XEP_EmdFactory.CreateSectionCheckEmdFile();
            m_memberDataFromSetupFile = XEP_EmdFactory.CreateMemberDataFromSetupEmdFile();
            m_checkSettingsFile   = XEP_EmdFactory.CreateCheckSettingsEmdFile();
            m_setupFile           = XEP_EmdFactory.CreateSetupEmdFile();
            m_setupNAFile         = XEP_EmdFactory.CreateSetupNAEmdFile();
            m_setupNA23File       = XEP_EmdFactory.CreateSetupNA23EmdFile();
            m_memberInfoFile      = XEP_EmdFactory.CreateMemberInfo();
            m_ConStagesFile       = XEP_EmdFactory.CreateConStagesEmdFile();
            m_BucklingSystemFile  = XEP_EmdFactory.CreateBucklingSystemEmdFile();
            m_BucklingDataFile    = XEP_EmdFactory.CreateBucklingDataEmdFile();
            m_listOfLoadCasesFile = XEP_EmdFactory.CreateListOfLoadCasesEmdFile();
            m_deformationsFile    = XEP_EmdFactory.CreateDeformationsEmdFile();
            m_relativeDeformationsFile = XEP_EmdFactory.CreateRelativeDeformationsEmdFile();
            m_SLSdeformationsFile = XEP_EmdFactory.CreateSLSDeformationsEmdFile();
            m_SLSrelativeDeformationsFile = XEP_EmdFactory.CreateSLSRelativeDeformationsEmdFile();
            m_unitsFile           = XEP_EmdFactory.CreateUnitsEmdFile();

            // Starts false. Every getter except MemberInfo1DFile, and most methods, pass this flag
            // to CheckBool with InvalidOperationException as the exception type.
            IsApplicationPreStart = false;

            // -1 makes the first PrepareDir call for any section other than -1 run its full
            // preparation.
            m_currentSectionID = -1;
        }

        /// <summary>
        /// Flag read by the CheckBool guards throughout the class. It is publicly settable, so the
        /// guards reflect whatever state a caller last set.
        /// </summary>
        public bool IsApplicationPreStart { get; set; }

        /// <summary>
        /// The getters below follow one pattern: a CheckBool call on IsApplicationPreStart, then
        /// the instance from the constructor. MemberInfo1DFile is the only one without the guard.
        /// </summary>
        public IXEP_CrossSectionEmdFile CrossSectionFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_crossSectionFile;
            }
        }

        public IXEP_ReinforcementEmdFile ReinforcementFile
        {
            get
            {
                XEP_Exceptions.CheckBool < InvalidOperationException > (IsApplicationPreStart);
                return m_reinforcementFile;
            }
        }

        public IXEP_BasicReinfEmdFile BasicReinfFile
        {
            get
            {
                XEP_Exceptions.CheckBool < InvalidOperationException > (IsApplicationPreStart);
                return m_basicReinfFile;
            }
        }

        public IXEP_TendonEmdFile TendonFile
        {
            get
            {
                XEP_Exceptions.CheckBool < InvalidOperationException > (IsApplicationPreStart);
                return m_tendonFile;
            }
        }

        public IXEP_PlacesEmdFile PlaceFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_placeFile;
            }
        }

        public IXEP_1DMemberInfoEmdFile MemberInfo1DFile
        {
            get
            {
                // This is called by UI prior to opening the ESA project
                // so just return the emd file instance
                return m_memberInfo1DFile;
            }
        }

        public IXEP_LoadEmdFile LoadFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_loadFile;
            }
        }

        public IXEP_InternalForcesEmdFile InternalForcesFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_internalForcesFile;
            }
        }

        public IXEP_SLSInternalForcesEmdFile SLSInternalForcesFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_SLSinternalForcesFile;
            }
        }

        public IXEP_SectionCheckEmdFile SectionCheckFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_sectionCheckFile;
            }
        }

        public IXEP_MemberDataFromSetupEmdFile MemberDataFromSetupFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_memberDataFromSetupFile;
            }
        }

        public IXEP_CheckSettingsEmdFile CheckSettingsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_checkSettingsFile;
            }
        }

        /// <summary>
        /// Filled by LoadSetups from the parent directory, not by Load or LoadParallel. Until
        /// LoadSetups has run, this returns the freshly constructed instance.
        /// </summary>
        public IXEP_SetupEmdFile SetupFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_setupFile;
            }
        }

        public IXEP_SetupNAEmdFile SetupNAFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_setupNAFile;
            }
        }

        public IXEP_SetupNA23EmdFile SetupNA23File
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_setupNA23File;
            }
        }

        public IXEP_MaterialsEmdFile MaterialEmdFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_materialEmdFile;
            }
        }

        public IXEP_MemberInfoEmdFile MemberInfoFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_memberInfoFile;
            }
        }

        /// <summary>
        /// Filled only by LoadConStagesLibrary, and only when ConStages.emd exists in the parent
        /// directory.
        /// </summary>
        public IXEP_ConStagesEmdFile ConStagesFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_ConStagesFile;
            }
        }

        public IXEP_BucklingSystemEmdFile BucklingSystemFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_BucklingSystemFile;
            }
        }

        public IXEP_BucklingDataEmdFile BucklingDataFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_BucklingDataFile;
            }
        }

        public IXEP_ListOfLoadCasesEmdFile ListOfLoadCasesFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_listOfLoadCasesFile;
            }
        }

        public IXEP_DeformationsEmdFile DeformationsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_deformationsFile;
            }
        }

        public IXEP_RelativeDeformationsEmdFile RelativeDeformationsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_relativeDeformationsFile;
            }
        }

        public IXEP_SLSDeformationsEmdFile SLSDeformationsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_SLSdeformationsFile;
            }
        }

        public IXEP_SLSRelativeDeformationsEmdFile SLSRelativeDeformationsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_SLSrelativeDeformationsFile;
            }
        }

        /// <summary>
        /// Filled only by LoadUnitsFile when Units.emd exists in the parent directory. Otherwise
        /// the object stays as the factory created it.
        /// </summary>
        public IXEP_UnitsEmdFile UnitsFile
        {
            get
            {
                XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
                return m_unitsFile;
            }
        }

        /// <summary>
        /// Reads twenty files from emdDirPath in a fixed order, each into its own field. A failure
        /// in any OpenAndLoadFile call stops the sequence, leaving earlier files loaded and later
        /// ones untouched. Setup, ConStages and Units files are not part of this set.
        /// </summary>
        public void Load(string emdDirPath)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);

            // Cleared before any file is read, so a prepared section is never treated as current
            // over freshly loaded data, even if loading fails part way.
            m_currentSectionID = -1;

            // The directory check runs before any file is opened, so if it throws, no file object
            // is touched.
            m_dirChecker.CheckDirectoryLoad(emdDirPath);

            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "CrossSection.emd",    m_crossSectionFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Reinforcement.emd",    m_reinforcementFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BasicReinf.emd",      m_basicReinfFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Tendons.emd",          m_tendonFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Materials.emd",        m_materialEmdFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Places.emd",           m_placeFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "1DMemberInfo.emd",     m_memberInfo1DFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Load.emd",              m_loadFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "InternalForces.emd",   m_internalForcesFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SectionChecks.emd",     m_sectionCheckFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "MemberDataFromSetup.emd", m_memberDataFromSetupFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "MemberInfo.emd",       m_memberInfoFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSInternalForces.emd", m_SLSinternalForcesFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BucklingSystem.emd",   m_BucklingSystemFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BucklingData.emd",     m_BucklingDataFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "ListOfLoadCases.emd", m_listOfLoadCasesFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Deformations.emd",      m_deformationsFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "RelativeDeformations.emd", m_relativeDeformationsFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSDeformations.emd",   m_SLSdeformationsFile);
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSRelativeDeformations.emd", m_SLSrelativeDeformationsFile);
        }

        /// <summary>
        /// Loads the same twenty files as Load, but starts each OpenAndLoadFile on its own task.
        /// Every task writes to a different field object, so no two tasks fill the same instance.
        /// </summary>
        public void LoadParallel(string emdDirPath)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);

            m_currentSectionID = -1;

            m_dirChecker.CheckDirectoryLoad(emdDirPath);

            // Task.Factory.StartNew queues each lambda at once, so loading is already under way
            // while later tasks are still being added.
            List<Task> fileOpeningTasks = new List<Task>();
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "CrossSection.emd", m_crossSectionFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Reinforcement.emd", m_reinforcementFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BasicReinf.emd", m_basicReinfFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Tendons.emd", m_tendonFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Materials.emd", m_materialEmdFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Places.emd", m_placeFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "1DMemberInfo.emd", m_memberInfo1DFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Load.emd", m_loadFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "InternalForces.emd", m_internalForcesFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SectionChecks.emd", m_sectionCheckFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "MemberDataFromSetup.emd", m_memberDataFromSetupFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "MemberInfo.emd", m_memberInfoFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSInternalForces.emd", m_SLSinternalForcesFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BucklingSystem.emd", m_BucklingSystemFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "BucklingData.emd", m_BucklingDataFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "ListOfLoadCases.emd", m_listOfLoadCasesFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Deformations.emd", m_deformationsFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "RelativeDeformations.emd", m_relativeDeformationsFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSDeformations.emd", m_SLSdeformationsFile)));
            fileOpeningTasks.Add(Task.Factory.StartNew(() => XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "SLSRelativeDeformations.emd", m_SLSrelativeDeformationsFile)));

            try
            {
                // WaitAll returns only after every task has finished. If any task faults, it
                // throws one AggregateException that holds all the failures, not just the first.
                Task.WaitAll(fileOpeningTasks.ToArray());
            }
            catch (AggregateException ex)
            {
                // Flatten merges nested AggregateExceptions into one that lists every inner
                // exception at a single level. That flattened exception is what the caller
                // receives.
                throw ex.Flatten();
            }
        }

        /// <summary>
        /// Reads Setup, SetupNA, SetupNA2ndGen and CheckSettings from the parent of emdDirPath,
        /// without File.Exists checks and without a CheckBool call on IsApplicationPreStart.
        /// </summary>
        public void LoadSetups(string emdDirPath)
        {
            // Directory.GetParent strips the last path segment: "Project/Emd" gives "Project".
            // With a trailing separator, as in "Project/Emd/", it returns "Project/Emd" itself.
            // For a root path it returns null, and FullName then throws NullReferenceException.
            DirectoryInfo currentDir = Directory.GetParent(emdDirPath);

            XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "Setup.emd",         m_setupFile);
            XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "SetupNA.emd",      m_setupNAFile);
            XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "SetupNA2ndGen.emd",    m_setupNA23File);
            XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "CheckSettings.emd", m_checkSettingsFile);
        }

        /// <summary>
        /// Optional file: when ConStages.emd is absent from the parent directory, the method
        /// returns without touching m_ConStagesFile.
        /// </summary>
        public void LoadConStagesLibrary(string emdDirPath)
        {
            DirectoryInfo currentDir = Directory.GetParent(emdDirPath);

            if (File.Exists(Path.Combine(currentDir.FullName, "ConStages.emd")))
            {
                XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "ConStages.emd", m_ConStagesFile);
            }
        }

        /// <summary>
        /// Units.emd, like ConStages.emd, is read from the parent directory only when it exists.
        /// Otherwise m_unitsFile keeps its current state.
        /// </summary>
        public void LoadUnitsFile(string emdDirPath)
        {
            DirectoryInfo currentDir = Directory.GetParent(emdDirPath);

            if (File.Exists(Path.Combine(currentDir.FullName, "Units.emd")))
            {
                XEP_FileManipulator.OpenAndLoadFile(currentDir.FullName, "Units.emd", m_unitsFile);
            }
        }

        /// <summary>
        /// Reloads only the reinforcement file from emdDirPath. The stored section ID is reset,
        /// so a later PrepareDirectory call with the same ID prepares the reloaded data.
        /// </summary>
        public void LoadReinforcementFile(string emdDirPath)
        {
            m_currentSectionID = -1;
            XEP_FileManipulator.OpenAndLoadFile(emdDirPath, "Reinforcement.emd",    m_reinforcementFile);
        }

        /// <summary>
        /// Writes only CrossSection, Reinforcement and MemberDataFromSetup through
        /// XEP_FileManipulator. The other loaded files are not written back here.
        /// </summary>
        public void Save(string emdDirPath)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);

            XEP_FileManipulator.SaveFile(emdDirPath, "CrossSection.emd",    m_crossSectionFile);
            XEP_FileManipulator.SaveFile(emdDirPath, "Reinforcement.emd",    m_reinforcementFile);
            XEP_FileManipulator.SaveFile(emdDirPath, "MemberDataFromSetup.emd", m_memberDataFromSetupFile);
            // Runs after Reinforcement.emd has been written. It passes the current
            // IsReinforcementInputed result so the checker can act on the directory in light of
            // whether reinforcement was entered.
            m_dirChecker.CheckDirectorySave(emdDirPath, m_reinforcementFile.IsReinforcementInputed());
            // Save the section check file, so XEP can be considered the last modifier
            m_sectionCheckFile.SaveFile(emdDirPath);
        }

        /// <summary>
        /// Runs the same directory check as the end of Save, with the same reinforcement flag, but
        /// writes no files.
        /// </summary>
        public void CheckReinforcementFile(string emdDirPath)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
            m_dirChecker.CheckDirectorySave(emdDirPath, m_reinforcementFile.IsReinforcementInputed());
        }

        /// <summary>
        /// Prepares the section with file modifications enabled. That flag reaches only the
        /// reinforcement section input built in PrepareDir.
        /// </summary>
        public void PrepareDirectory(int sectionID)
        {
            PrepareDir(sectionID, true);
        }

        /// <summary>
        /// Same preparation and the same section caching as PrepareDirectory. The only difference
        /// is that false is passed on to the reinforcement section input.
        /// </summary>
        public void PrepareDirectoryWithoutFileModifications(int sectionID)
        {
            PrepareDir(sectionID, false);
        }

        public void ClearSectionCheckFile(string emdDirPath)
        {
            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);
            // Check if directory contains this file, if so, remove it from file  
            m_dirChecker.CheckAndRemoveFromMemberListFile(emdDirPath, "SectionChecks.emd");
        }

        /// <summary>
        /// Example: PrepareDirectory(5) runs every step and stores 5. A second call with 5 returns
        /// at once. After Load, the stored value is -1, so 5 is prepared again. A sectionID of -1
        /// matches the reset value and returns without preparing anything.
        /// </summary>
        private void PrepareDir(int sectionID, bool enableFileModifications)
        {
            // This comparison comes before the CheckBool call, so a request for the already
            // prepared section returns without consulting IsApplicationPreStart.
            if (sectionID == m_currentSectionID)
            {
                return;
            }

            // The ID is cleared here and stored only after every prepare step has finished.
            m_currentSectionID = -1;

            XEP_Exceptions.CheckBool<InvalidOperationException>(IsApplicationPreStart);

            // A new input object is built on every preparation, so nothing from an earlier section
            // carries over through it.
            IXEP_ReinfSectionPrepInput reinfSectionInput = XEP_EmdFactory.CreateReinfSectionInput();

            // Reads cross section, materials, places and 1D member info for the section. This
            // happens before m_crossSectionFile.PrepareDocument runs for this ID, so the input
            // sees the cross-section file as it was before that call.
            reinfSectionInput.Prepare(sectionID, m_crossSectionFile, m_materialEmdFile, m_placeFile, m_memberInfo1DFile, enableFileModifications);

            // The reinforcement file is prepared from the built input. The remaining files receive
            // only the section ID.
            m_reinforcementFile.PrepareDocument(reinfSectionInput);
            m_internalForcesFile.PrepareDocument(sectionID);
            m_SLSinternalForcesFile.PrepareDocument(sectionID);
            m_crossSectionFile.PrepareDocument(sectionID);
            m_deformationsFile.PrepareDocument(sectionID);
            m_relativeDeformationsFile.PrepareDocument(sectionID);
            m_SLSdeformationsFile.PrepareDocument(sectionID);
            m_SLSrelativeDeformationsFile.PrepareDocument(sectionID);

            // Reached only if every step above returned. If any step throws, the ID stays -1 and
            // the next call for the same section repeats the whole preparation.
            m_currentSectionID = sectionID;
        }
    }
}
