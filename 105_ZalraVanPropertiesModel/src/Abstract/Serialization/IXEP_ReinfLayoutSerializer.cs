/*
 * Saves a layout to a named file, and loads a file into an existing layout object, with Load
 * reporting success as a boolean.
 */
namespace ZalraVanProperties.Model.Abstract.Serialization
{
    using System;
    using ZalraVanProperties.Model.Abstract.Layouts;


    public interface IXEP_ReinfLayoutSerializer
    {
        void Save(IXEP_ReinforcementLayout layout, String fileName);
        Boolean Load(IXEP_ReinforcementLayout layout, String fileName);
    }
}
