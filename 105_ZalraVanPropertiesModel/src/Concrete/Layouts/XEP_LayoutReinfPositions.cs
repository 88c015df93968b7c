/*
 * Holds the bar and stirrup positions of one layout: bar positions are injected directly, while
 * StirrupsPositions and StirrupsPositionsNoRounding are each set from a separate Resolve call on
 * the stirrup positions resolver.
 */
namespace ZalraVanProperties.Model.Concrete.Layouts
{
    using ZalraVanProperties.Model.Abstract.Layouts;
    using ZalraVanProperties.Model.Abstract.ReinfPositions;
    using XEP_Prism.Interfaces;

    internal class XEP_LayoutReinfPositions : IXEP_LayoutReinfPositions
    {
        public XEP_LayoutReinfPositions(IXEP_BarPositions barPositions, IXEP_Resolver<IXEP_StirrupPositions> res)
        {
            this.BarsPositions = barPositions;
            this.StirrupsPositions = res.Resolve();
            this.StirrupsPositionsNoRounding = res.Resolve();
        }

        public IXEP_BarPositions BarsPositions { get; set; }

        public IXEP_StirrupPositions StirrupsPositions { get; set; }

        public IXEP_StirrupPositions StirrupsPositionsNoRounding { get; set; }
    }
}
