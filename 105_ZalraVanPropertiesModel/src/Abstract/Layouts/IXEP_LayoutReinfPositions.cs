/*
 * Holds computed positions for bars and stirrups. A second stirrup set is kept without rounding
 * next to the rounded one.
 */
namespace ZalraVanProperties.Model.Abstract.Layouts
{
    using ZalraVanProperties.Model.Abstract.ReinfPositions;

    public interface IXEP_LayoutReinfPositions
    {
        IXEP_BarPositions BarsPositions { get; set; }
        IXEP_StirrupPositions StirrupsPositions { get; set; }
        IXEP_StirrupPositions StirrupsPositionsNoRounding { get; set; }
    }
}
