/*
 * Names of the EMD files as compile-time string constants; the class is internal, so only this
 * assembly can refer to them. Each value is a bare file name ending in .emd, with no directory
 * part. Changing a value changes the file that every user of that constant refers to.
 */
namespace JalteRex.Infrastructure
{
    static class XEP_EmdFileNames
    {
        public const string c_reinforcementEmdFileName = "Reinforcement.emd";
        public const string c_basicReinfEmdFileName = "BasicReinf.emd";
        public const string c_tendonEmdFileName        = "Tendons.emd";
        public const string c_tendonGeomEmdFileName    = "TendonGeom.emd";
        public const string c_beamMappingEmdFileName    = "BeamMapping.emd";
        public const string c_tendonStressesEmdFileName = "TendonStresses.emd";
        public const string c_tendonLossesEmdFileName   = "TendonLosses.emd";
        public const string c_crossSectionEmdFileName   = "CrossSection.emd";
        public const string c_materialsEmdFileName      = "Materials.emd";
        public const string c_placesEmdFileName         = "Places.emd";
        public const string c_1DMemberInfoEmdFileName   = "1DMemberInfo.emd";
        public const string c_loadEmdFileName           = "Load.emd";
        public const string c_internalForcesEmdFileName = "InternalForces.emd";
        /// <summary>
        /// Several files come in plain and SLS variants whose names differ only by the SLS prefix,
        /// as here and with the deformation files below.
        /// </summary>
        public const string c_SLSinternalForcesEmdFileName = "SLSInternalForces.emd";
        public const string c_sectionCheckEmdFileName   = "SectionChecks.emd";
        public const string c_memberDataFromSetupEmdFileName = "MemberDataFromSetup.emd";
        public const string c_memberInfoEmdFileName = "MemberInfo.emd";
        public const string c_BucklingSystemEmdFileName = "BucklingSystem.emd";
        public const string c_BucklingDataEmdFileName = "BucklingData.emd";
        public const string c_listOfLoadCasesEmdFileName = "ListOfLoadCases.emd";
        public const string c_SetupEmdFileName          = "Setup.emd";
        public const string c_SetupNAEmdFileName        = "SetupNA.emd";
        /// <summary>
        /// Its value is SetupNA2ndGen.emd, so the constant name and the file name differ.
        /// </summary>
        public const string c_SetupNA23EmdFileName      = "SetupNA2ndGen.emd";
        public const string c_CheckSettingsEmdFileName  = "CheckSettings.emd";
        public const string c_ConStagesEmdFileName      = "ConStages.emd";
        public const string c_unitsEmdFileName          = "Units.emd";
        public const string c_deformationsEmdFileName    = "Deformations.emd";
        /// <summary>
        /// Relative deformation data has its own file, separate from Deformations.emd, and the SLS
        /// pair below is split the same way.
        /// </summary>
        public const string c_relativeDeformationsEmdFileName    = "RelativeDeformations.emd";
        public const string c_SLSdeformationsEmdFileName = "SLSDeformations.emd";
        public const string c_SLSrelativeDeformationsEmdFileName = "SLSRelativeDeformations.emd";

    }
}
