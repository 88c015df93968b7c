/*
 * Declares one object that exposes each EMD file of a directory as a typed property and loads or
 * saves them by directory path. Every file property has only a getter, so callers cannot replace a
 * file object through this interface. Load and LoadParallel take the whole directory path.
 * Separate loaders take the same path for setups, the construction stages library, units and
 * reinforcement. PrepareDirectory and its WithoutFileModifications variant take a section id
 * instead of a path. IsApplicationPreStart is the only settable property.
 */
using PrideLor;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdDirectory.Interface
{
    public interface IXEP_EmdDirectory
    {
        bool IsApplicationPreStart { get; set; }
        void CheckReinforcementFile(string emdDirPath);
        IXEP_PlacesEmdFile PlaceFile { get; }
        IXEP_1DMemberInfoEmdFile MemberInfo1DFile { get; }
        IXEP_CrossSectionEmdFile CrossSectionFile { get; }
        IXEP_ReinforcementEmdFile ReinforcementFile { get; }
        IXEP_BasicReinfEmdFile BasicReinfFile { get; }
        IXEP_TendonEmdFile TendonFile { get; }
        IXEP_LoadEmdFile LoadFile { get; }
        IXEP_InternalForcesEmdFile InternalForcesFile { get; }
        IXEP_SLSInternalForcesEmdFile SLSInternalForcesFile { get; }
        IXEP_SectionCheckEmdFile SectionCheckFile { get; }
        IXEP_MemberDataFromSetupEmdFile MemberDataFromSetupFile { get; }
        IXEP_SetupEmdFile SetupFile { get; }
        IXEP_SetupNAEmdFile SetupNAFile { get; }
        IXEP_SetupNA23EmdFile SetupNA23File { get; }
        IXEP_CheckSettingsEmdFile CheckSettingsFile { get; }
        IXEP_MaterialsEmdFile MaterialEmdFile { get; }
        IXEP_MemberInfoEmdFile MemberInfoFile { get; }
        IXEP_ConStagesEmdFile ConStagesFile { get; }
        IXEP_BucklingSystemEmdFile BucklingSystemFile { get; }
        IXEP_BucklingDataEmdFile BucklingDataFile { get; }
        IXEP_ListOfLoadCasesEmdFile ListOfLoadCasesFile { get; }
        IXEP_DeformationsEmdFile DeformationsFile { get; }
        IXEP_RelativeDeformationsEmdFile RelativeDeformationsFile { get; }
        IXEP_SLSDeformationsEmdFile SLSDeformationsFile { get; }
        IXEP_SLSRelativeDeformationsEmdFile SLSRelativeDeformationsFile { get; }
        IXEP_UnitsEmdFile UnitsFile { get; }

        void Load(string emdDirPath);
        void LoadParallel(string emdDirPath);
        void LoadSetups(string emdDirPath);
        void LoadConStagesLibrary(string emdDirPath); 
        void LoadUnitsFile(string emdDirPath);
        void LoadReinforcementFile(string emdDirPath);
        void Save(string emdDirPath);
        void PrepareDirectory(int sectionID);
        void PrepareDirectoryWithoutFileModifications(int sectionID);
        void ClearSectionCheckFile(string emdDirPath);
    }
}
