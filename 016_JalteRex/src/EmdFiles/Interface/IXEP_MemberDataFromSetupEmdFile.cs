/*
 * Contract for reading member data taken from setup. It covers the member type as an int,
 * longitudinal and stirrup reinforcement with their material references keyed by member type name,
 * corrosion, concreting, creep, design working life and one combined data object.
 */
using JalteRex.EmdData.Inputs;
using JalteRex.EmdData.Inputs.Concrete;
using JalteRex.EmdData.Interface;

namespace JalteRex.EmdFiles.Interface
{
    public interface IXEP_MemberDataFromSetupEmdFile : IXEP_BaseEmdFile
    {
        int GetMemberType();

        IXEP_LongitudinalIO GetLongitudinal(string memberTypeName);

        /// <summary>
        /// This is the only setter here, and it takes the same member type name key as
        /// GetLongitudinal.
        /// </summary>
        void SetLongitudinal(IXEP_LongitudinalIO cover, string memberTypeName);

        string GetLongitudinalMaterialRef(string memberTypeName);

        IXEP_StirrupsIO GetStirrups(string memberTypeName);

        string GetStirrupsMaterialRef(string memberTypeName);

        double GetBeamStirrupsAlpha();

        IXEP_CorrosionAttack GetCorrosionAttack(bool column, bool upper);

        IXEP_Concreting GetConcreting();

        IXEP_CreepSetupData GetCreepSetupData();

        int GetDesignWorkingLife();

        IXEP_MemberDataFromSetupData GetMemberDataFromSetupData();
    }
}
