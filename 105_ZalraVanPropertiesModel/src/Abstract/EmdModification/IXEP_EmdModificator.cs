/*
 * Contract for applying a data file at the given path to a layout.
 */
using ZalraVanProperties.Model.Abstract.Layouts;

namespace ZalraVanProperties.Model.Abstract.EmdModification
{
    public interface IXEP_EmdModificator
    {
        void Run(IXEP_ReinforcementLayout layout, string emdInputSettingBeamPath);
    }
}
