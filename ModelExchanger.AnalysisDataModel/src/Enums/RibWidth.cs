/*
 * Rib width modes, held in IHasRibWidth.EffectiveWidth; OneAndHalf is 0.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum RibWidth
    {
        OneAndHalf,
        WithoutWidth,
        WithWidth,
        RwLeft,
        RwRight,
        EffectiveWidth,
        WidthAtTransparentStage
    }
}
