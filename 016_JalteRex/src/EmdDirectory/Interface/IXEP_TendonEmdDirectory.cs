/*
 * Declares a directory for tendon data. It holds five tendon-related files plus the load, setup,
 * national annex setup, check settings, material and member info file types that IXEP_EmdDirectory
 * also exposes. Load, LoadParallel, LoadSetups and PrepareDirectory have the same signatures as
 * there, but no Save is declared.
 */
using JalteRex.EmdFiles.Interface;

namespace JalteRex.EmdDirectory.Interface
{
    public interface IXEP_TendonEmdDirectory
    {
        bool IsApplicationPreStart { get; set; }

        IXEP_PlacesEmdFile PlaceFile { get; }//PLACES.EMD
        IXEP_TendonGeomEmdFile TendonGeomFile { get; }//TENDONGEOM.EMD
        IXEP_BeamMappingEmdFile BeamMappingFile { get; }//BEAMMAPPING.EMD
        IXEP_TendonStressesEmdFile TendonStressesFile { get; }//TENDONSTRESSES.EMD
        IXEP_TendonLossesEmdFile TendonLossesFile { get; }//TENDONLOSSES.EMD

        IXEP_LoadEmdFile LoadFile { get; }
        IXEP_SetupEmdFile SetupFile { get; }
        IXEP_SetupNAEmdFile SetupNAFile { get; }
        IXEP_CheckSettingsEmdFile CheckSettingsFile { get; }
        IXEP_MaterialsEmdFile MaterialEmdFile { get; }
        IXEP_MemberInfoEmdFile MemberInfoFile { get; }

        void Load(string emdDirPath);
        void LoadParallel(string emdDirPath);
        void LoadSetups(string emdDirPath);
        void PrepareDirectory(int sectionID);
    }
}
