/*
 * Declares one contract whose single method returns a material name as a string, given a position,
 * a layer position, layer data, a material file and a default name.
 */
using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
using ZalraVanProperties.Model.Infrastructure;
using ZalraVanProperties.Model.Module;
using XEP_DrawFramework.Shared.Infrastructure;
using JalteRex.EmdFiles.Interface;

namespace ZalraVanProperties.Model.Concrete.Recognizer.Helpers
{
    public interface IXEP_LayerMaterialGetter
    {
        string Run(int position, XEP_eLayerPosition layerPos, IXEP_LayersData layers, IXEP_MaterialsEmdFile materialFileMed, string defaultMatName);
    }
}
