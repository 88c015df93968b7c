/*
 * Kinds of material, Steel (0) first, as StructuralMaterial.Type holds them.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum MaterialType
    {
        Steel,
        Concrete,
        Other,
        User,
        Aluminium,
        Timber,
        Glass,
        Stone
    }
}
