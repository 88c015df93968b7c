/*
 * Runs one setting step against the active layout, taking no further input and returning nothing.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using ZalraVanProperties.Model.Abstract.Layouts; 
    public interface IXEP_EmdItemSetter
    {
        void Run(IXEP_ReinforcementLayout activeLayout);

    }
}
