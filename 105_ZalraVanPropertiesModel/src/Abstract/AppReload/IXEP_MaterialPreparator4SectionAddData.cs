/*
 * Contract for checking layout materials against a materials file. The shown implementation
 * returns a change report, or null when nothing changed.
 */
using ZalraVanProperties.Model.Abstract.Layouts;
using JalteRex.Infrastructure;
using JalteRex.EmdFiles.Interface;

namespace ZalraVanProperties.Model.Abstract.AppReload
{
    public interface IXEP_MaterialPreparator4SectionAddData
    {
        string Run(IXEP_MaterialsEmdFile materialFileEmd, IXEP_ReinforcementLayout actLayout, string baseSteelMaterial);
    }
}
