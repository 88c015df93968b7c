/*
 * Fills free-layout data for the active layout from an EMD directory.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using JalteRex.EmdDirectory.Interface;
    using ZalraVanProperties.Model.Abstract.Layouts;


    public interface IXEP_FreeLayoutModelSetter
    {
        void FillFreeData(IXEP_EmdDirectory emdDir, IXEP_ReinforcementLayout activeLayout);


    }
}
