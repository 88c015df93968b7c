/*
 * Fills model data for the active layout from an EMD input settings path passed as a string.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using System;
    using ZalraVanProperties.Model.Abstract.Layouts;

    public interface IXEP_EmdDataSetter
    {
        void FillModelData(IXEP_ReinforcementLayout activelayout, String emdInputSettingBeamPath);
    }
}
