/*
 * Copies rib widths from a source that stores a shared width plus side widths into a destination
 * that holds only left and right widths, and can mirror a rib by swapping its sides. Convert first
 * zeroes every destination width through Reset. The source's EffectiveWidth then picks which
 * family gets values: meter-based Length widths or plain numbers, with the other family set to
 * null. Position decides which sides are written and whether the shared width is split. The two
 * switch methods change a rib object directly and never call Convert.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Structure
{
    public class RibWidthsToCoreConvertor
    {
        /// <summary>
        /// Factor applied to the shared width for Center ribs, so each side gets half: a check
        /// width of 3 becomes 1.5 on the left and 1.5 on the right.
        /// </summary>
        public double TsymCoef { get; } = 0.5;

        /// <summary>
        /// Mirrors the rib in place: Left and Right positions trade places, and every left/right
        /// width pair is exchanged in both families. Other positions keep their value, and calling
        /// this twice restores the rib. A null rib is ignored.
        /// </summary>
        public void SwitchLeftRigthAndBottomTop(StructuralCurveMemberRib destination)
        {
            if (destination == null) return;

            SwitchSide(destination);

            // Left and right value is also switched
            var widthLeftForCheck = destination.WidthLeftForCheck;
            destination.WidthLeftForCheck = destination.WidthRightForCheck;
            destination.WidthRightForCheck = widthLeftForCheck;
            var widthLeftForForces = destination.WidthLeftForForces;
            destination.WidthLeftForForces = destination.WidthRightForForces;
            destination.WidthRightForForces = widthLeftForForces;

            var widthLeftForCheckLength = destination.WidthLeftForCheckLength;
            destination.WidthLeftForCheckLength = destination.WidthRightForCheckLength;
            destination.WidthRightForCheckLength = widthLeftForCheckLength;
            var widthLeftForForcesLength = destination.WidthLeftForForcesLength;
            destination.WidthLeftForForcesLength = destination.WidthRightForForcesLength;
            destination.WidthRightForForcesLength = widthLeftForForcesLength;
        }

        /// <summary>
        /// Only Left and Right are flipped, and every other position passes unchanged. There is no
        /// null check, so a null rib raises NullReferenceException when Position is read.
        /// </summary>
        public static void SwitchSide(StructuralCurveMemberRib destination)
        {
            if (destination.Position == RibShape.Left) destination.Position = RibShape.Right;
            else if (destination.Position == RibShape.Right) destination.Position = RibShape.Left;
        }

        /// <summary>
        /// Reads a source holding a shared width plus explicit left and right widths, and writes
        /// only the destination's left and right widths.
        /// </summary>
        public void Convert(IHasNordevanRibWidth source, IHasRibWidth destination)
        {
            if (source == null || destination == null) return;

            // Zeroing first means any side the chosen case does not write ends as zero rather than
            // keeping data from an earlier call; for Right, the left widths stay 0. An unknown
            // Position throws after this reset, so the destination is left zeroed.
            Reset(destination);

            // EffectiveWidth fills the Length family, taking values as meters, and clears the
            // numeric family to null; any other setting fills the numeric family and clears the
            // Length family.
            if (source.EffectiveWidth == RibWidth.EffectiveWidth)
            {
                switch (source.Position)
                {
                    case RibShape.All:
                        destination.WidthLeftForCheckLength = Length.FromMeters(source.WidthForCheckLength);
                        destination.WidthLeftForForcesLength = Length.FromMeters(source.WidthForForcesLength);
                        destination.WidthRightForCheckLength = Length.FromMeters(source.WidthForCheckLength);
                        destination.WidthRightForForcesLength = Length.FromMeters(source.WidthForForcesLength);
                        break;

                    // Center splits the shared width evenly: with TsymCoef 0.5, a
                    // WidthForCheckLength of 2 gives 1 m on each side.
                    case RibShape.Center:
                        destination.WidthLeftForCheckLength = Length.FromMeters(TsymCoef * source.WidthForCheckLength);
                        destination.WidthLeftForForcesLength = Length.FromMeters(TsymCoef * source.WidthForForcesLength);
                        destination.WidthRightForCheckLength = Length.FromMeters(TsymCoef * source.WidthForCheckLength);
                        destination.WidthRightForForcesLength = Length.FromMeters(TsymCoef * source.WidthForForcesLength);
                        break;

                    // Right uses the shared width, while Left and LeftRight read the source's
                    // side-specific widths.
                    case RibShape.Right:
                        destination.WidthRightForCheckLength = Length.FromMeters(source.WidthForCheckLength);
                        destination.WidthRightForForcesLength = Length.FromMeters(source.WidthForForcesLength);
                        break;

                    case RibShape.Left:
                        destination.WidthLeftForCheckLength = Length.FromMeters(source.WidthLeftForCheckLength);
                        destination.WidthLeftForForcesLength = Length.FromMeters(source.WidthLeftForForcesLength);
                        break;

                    case RibShape.LeftRight:
                        destination.WidthLeftForCheckLength = Length.FromMeters(source.WidthLeftForCheckLength);
                        destination.WidthLeftForForcesLength = Length.FromMeters(source.WidthLeftForForcesLength);
                        destination.WidthRightForCheckLength = Length.FromMeters(source.WidthRightForCheckLength);
                        destination.WidthRightForForcesLength = Length.FromMeters(source.WidthRightForForcesLength);
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
                // Null, not zero, marks the numeric family as unused and overwrites the zeros
                // Reset placed there.
                destination.WidthLeftForCheck = null;
                destination.WidthRightForCheck = null;
                destination.WidthLeftForForces = null;
                destination.WidthRightForForces = null;
            }
            else
            {
                switch (source.Position)
                {
                    case RibShape.All:
                        destination.WidthLeftForCheck = source.WidthForCheck;
                        destination.WidthLeftForForces = source.WidthForForces;
                        destination.WidthRightForCheck = source.WidthForCheck;
                        destination.WidthRightForForces = source.WidthForForces;
                        break;

                    case RibShape.Center:
                        destination.WidthLeftForCheck = TsymCoef * source.WidthForCheck;
                        destination.WidthLeftForForces = TsymCoef * source.WidthForForces;
                        destination.WidthRightForCheck = TsymCoef * source.WidthForCheck;
                        destination.WidthRightForForces = TsymCoef * source.WidthForForces;
                        break;

                    case RibShape.Right:
                        destination.WidthRightForCheck = source.WidthForCheck;
                        destination.WidthRightForForces = source.WidthForForces;
                        break;

                    case RibShape.Left:
                        destination.WidthLeftForCheck = source.WidthLeftForCheck;
                        destination.WidthLeftForForces = source.WidthLeftForForces;
                        break;

                    case RibShape.LeftRight:
                        destination.WidthLeftForCheck = source.WidthLeftForCheck;
                        destination.WidthLeftForForces = source.WidthLeftForForces;
                        destination.WidthRightForCheck = source.WidthRightForCheck;
                        destination.WidthRightForForces = source.WidthRightForForces;
                        break;

                    default:
                        throw new ArgumentOutOfRangeException();
                }
                // Same clearing as the other branch: the Length family becomes null when numeric
                // widths are in use.
                destination.WidthLeftForCheckLength = null;
                destination.WidthRightForCheckLength = null;
                destination.WidthLeftForForcesLength = null;
                destination.WidthRightForForcesLength = null;
            }
        }

        /// <summary>
        /// Sets both families on both sides to zero, so only the fields the chosen case writes end
        /// up non-zero before one family is nulled.
        /// </summary>
        private void Reset(IHasRibWidth destination)
        {
            destination.WidthLeftForCheckLength = new Length(0, LengthUnit.Meter);
            destination.WidthLeftForForcesLength = new Length(0, LengthUnit.Meter);
            destination.WidthLeftForCheck = 0;
            destination.WidthLeftForForces = 0;
            destination.WidthRightForCheckLength = new Length(0, LengthUnit.Meter);
            destination.WidthRightForForcesLength = new Length(0, LengthUnit.Meter);
            destination.WidthRightForCheck = 0;
            destination.WidthRightForForces = 0;
        }
    }
}
