/*
 * Mirrors a rib member identically on import and export. It reverses the member's curves and
 * nodes, then swaps everything tied to the left or right side, since reversing the direction turns
 * left into right. Each step is its own inverse, so applying the transformation twice restores the
 * rib.
 */
using System;

using ModelExchanger.AnalysisDataModel.Enums;

using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public sealed class NordevanStructuralCurveMemberRibTransformation : NordevanStructuralCurveMemberBaseTransformation<NordevanStructuralCurveMemberRib>
    {
        protected override void TransformForImport(NordevanStructuralCurveMemberRib instance)
        {
            ApplyTransformation(instance);
        }

        protected override void TransformForExport(NordevanStructuralCurveMemberRib instance)
        {
            ApplyTransformation(instance);
        }

        private void ApplyTransformation(NordevanStructuralCurveMemberRib instance)
        {
            ReverseNodes(instance);
            // Runs after ReverseNodes, so an unknown Position throws here with the nodes already
            // reversed.
            AdjustPosition(instance);
            SwapWidths(instance);
        }

        private void AdjustPosition(NordevanStructuralCurveMemberRib rib)
        {
            switch (rib.Position)
            {
                // Centre positions have no left or right side to trade, so they stay unchanged.
                case RibShape.Center:
                case RibShape.CenterBellied:
                case RibShape.CenterString:
                    break;
                case RibShape.Left:
                    rib.Position = RibShape.Right;
                    break;
                case RibShape.Right:
                    rib.Position = RibShape.Left;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void SwapWidths(NordevanStructuralCurveMemberRib rib)
        {
            (rib.WidthLeftForCheck, rib.WidthRightForCheck) = (rib.WidthRightForCheck, rib.WidthLeftForCheck);
            (rib.WidthLeftForCheckLength, rib.WidthRightForCheckLength) = (rib.WidthRightForCheckLength, rib.WidthLeftForCheckLength);
            (rib.WidthLeftForForces, rib.WidthRightForForces) = (rib.WidthRightForForces, rib.WidthLeftForForces);
            (rib.WidthLeftForForcesLength, rib.WidthRightForForcesLength) = (rib.WidthRightForForcesLength, rib.WidthLeftForForcesLength);
        }
    }
}
