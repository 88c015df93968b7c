/*
 * Fills model data from a properties manager, and separately fills four selection objects: point,
 * free stirrup, layer and stirrup-layout selection.
 */
namespace ZalraVanProperties.Model.Abstract.ModelSetter
{
    using Shared;
    using ZalraVan.Model.Abstract.Selection;


    public interface IZalraVanModelSetter
    {
        void FillSelection(IXEP_SelectionPoint pointSelection, IXEP_FreeStirrupSelection stirrupSelection, IXEP_LayerSelection layerSelection, IXEP_StirrupLayoutSelection layoutStirrupSelection);
        void FillModelData(IZalraVanPropertiesManager propertiesModelManager);
    }
}
