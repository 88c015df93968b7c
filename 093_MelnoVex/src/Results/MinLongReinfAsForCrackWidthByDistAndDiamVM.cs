/*
 * Result line for the crack-width minimum reinforcement check judged by bar diameter and spacing;
 * it keeps the layer's diameter and spacing with their limits.
 */
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class MinLongReinfAsForCrackWidthByDistAndDiamVM :OneDetailingRulesLineVM
    {
        /// <summary>
        /// Value and limit go to the base as 0, so the four stored quantities and checkValue carry
        /// the result.
        /// </summary>
        public MinLongReinfAsForCrackWidthByDistAndDiamVM(
            double checkValue,
            double layerDiameter,
            double minDiameter,
            double layerBarsDistance,
            double maxDistance,
            DetailingItemVM itemVM)
            : base(0,
                   0,
                   checkValue,
                   EDetailingRuleCheckType.eMinLongReinfAsCrackWidthByDistAndDiam,
                   itemVM)
        {
            LayerDiameter = layerDiameter;
            MinDiameter = minDiameter;
            LayerBarsDistance = layerBarsDistance;
            MaxDistance = maxDistance;
        }

        public double LayerDiameter { get; private set; }
        public double MinDiameter { get; private set; }
        public double LayerBarsDistance { get; private set; }
        public double MaxDistance { get; private set; }
    }
}
