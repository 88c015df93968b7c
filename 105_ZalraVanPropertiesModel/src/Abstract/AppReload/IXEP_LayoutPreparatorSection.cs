/*
 * Contract for building the active layout from a serialized layout file and a data file. The
 * layout is handed back through the out parameter.
 */
using ZalraVanProperties.Model.Abstract.Layouts;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_LayoutPreparatorSection
    {
        /// <returns> true if layout is free</returns>
        bool Run(string reinfLayoutSerializationFilePath, string emdFilePath,
            out IXEP_ReinforcementLayout actualLayout);
    }
}
