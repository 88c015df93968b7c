/*
 * Copies rib widths from a left/right-only layout into one that also stores a shared width, and
 * can mirror such ribs by swapping sides. Convert reads values through two GetValue overloads, so
 * exactly one value family carries data and the other gets zeros, depending on EffectiveWidth.
 * Position then decides how the values are spread. Four shapes copy one check/force pair into
 * every slot via SetAllLength and SetAllNonLength, while LeftRight keeps the sides distinct.
 * Nothing is reset first and no field is set to null.
 */
using System;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Converters.Structure
{
    public class RibWidthsToNordevanConvertor
    {
        /// <summary>
        /// Multiplier that rebuilds a full width from one Center side: a left check width of 1.5
        /// becomes 3, the inverse of the 0.5 split the other converter applies.
        /// </summary>
        public double TsymCoef { get; } = 2;

        /// <summary>
        /// Mirrors the rib in place, and a null rib is ignored. For LeftRight the shared width is
        /// first refreshed from the right-side values. In that case Convert sets the shared width
        /// equal to the left side, and the right side becomes the left after the swap.
        /// </summary>
        public void SwitchLeftRigthAndBottomTop(NordevanStructuralCurveMemberRib destination)
        {
            if (destination == null) return;

            switch (destination.Position)
            {
                case RibShape.LeftRight:
                    destination.WidthForCheckLength = destination.WidthRightForCheckLength;
                    destination.WidthForForcesLength = destination.WidthRightForForcesLength;
                    destination.WidthForCheck = destination.WidthRightForCheck;
                    destination.WidthForForces = destination.WidthRightForForces;
                    break;
            }

            // After the position flip, each left/right pair is exchanged in both the Length-named
            // and numeric slots, with one temporary reused for each swap.
            SwitchSide(destination);

            var widthRightForCheck = destination.WidthRightForCheckLength;
            destination.WidthRightForCheckLength = destination.WidthLeftForCheckLength;
            destination.WidthLeftForCheckLength = widthRightForCheck;
            var widthRightForForces = destination.WidthRightForForcesLength;
            destination.WidthRightForForcesLength = destination.WidthLeftForForcesLength;
            destination.WidthLeftForForcesLength = widthRightForForces;
            widthRightForCheck = destination.WidthRightForCheck;
            destination.WidthRightForCheck = destination.WidthLeftForCheck;
            destination.WidthLeftForCheck = widthRightForCheck;
            widthRightForForces = destination.WidthRightForForces;
            destination.WidthRightForForces = destination.WidthLeftForForces;
            destination.WidthLeftForForces = widthRightForForces;
        }

        /// <summary>
        /// Flips only Left and Right positions and leaves the rest alone. Position is read without
        /// a null check, so a null argument throws NullReferenceException.
        /// </summary>
        public static void SwitchSide(NordevanStructuralCurveMemberRib destination)
        {
            if (destination.Position == RibShape.Left) destination.Position = RibShape.Right;
            else if (destination.Position == RibShape.Right) destination.Position = RibShape.Left;
        }
        
        /// <summary>
        /// A null source or destination does nothing. For an unsupported Position the default
        /// branch throws before any field is written, so the destination stays as it was.
        /// </summary>
        public void Convert(IHasRibWidth source, IHasNordevanRibWidth destination)
        {
            if (source == null || destination == null) return;

            switch (source.Position)
            {
                case RibShape.All:
                    // All and Left both take the left-side widths. Example: with EffectiveWidth at
                    // WidthAtTransparentStage and WidthLeftForCheck 0.8, every numeric check slot
                    // becomes 0.8 and every Length-named check slot becomes 0.
                    SetAllLength(destination, GetValue(source.WidthLeftForCheckLength, source.EffectiveWidth), GetValue(source.WidthLeftForForcesLength, source.EffectiveWidth));
                    SetAllNonLength(destination, GetValue(source.WidthLeftForCheck, source.EffectiveWidth), GetValue(source.WidthLeftForForces, source.EffectiveWidth));
                    break;

                case RibShape.Center:
                    SetAllLength(destination, TsymCoef * GetValue(source.WidthLeftForCheckLength, source.EffectiveWidth), TsymCoef * GetValue(source.WidthLeftForForcesLength, source.EffectiveWidth));
                    SetAllNonLength(destination, TsymCoef * GetValue(source.WidthLeftForCheck, source.EffectiveWidth), TsymCoef * GetValue(source.WidthLeftForForces, source.EffectiveWidth));
                    break;

                case RibShape.Left:
                    SetAllLength(destination, GetValue(source.WidthLeftForCheckLength, source.EffectiveWidth), GetValue(source.WidthLeftForForcesLength, source.EffectiveWidth));
                    SetAllNonLength(destination, GetValue(source.WidthLeftForCheck, source.EffectiveWidth), GetValue(source.WidthLeftForForces, source.EffectiveWidth));
                    break;

                // Right reads the right-side widths and writes them to all slots, including the
                // left ones.
                case RibShape.Right:
                    SetAllLength(destination, GetValue(source.WidthRightForCheckLength, source.EffectiveWidth), GetValue(source.WidthRightForForcesLength, source.EffectiveWidth));
                    SetAllNonLength(destination, GetValue(source.WidthRightForCheck, source.EffectiveWidth), GetValue(source.WidthRightForForces, source.EffectiveWidth));
                    break;

                // LeftRight keeps the sides separate, and the shared width copies the left side,
                // which SwitchLeftRigthAndBottomTop relies on.
                case RibShape.LeftRight:
                    destination.WidthForCheckLength = GetValue(source.WidthLeftForCheckLength, source.EffectiveWidth);
                    destination.WidthForForcesLength = GetValue(source.WidthLeftForForcesLength, source.EffectiveWidth);
                    destination.WidthRightForCheckLength = GetValue(source.WidthRightForCheckLength, source.EffectiveWidth);
                    destination.WidthRightForForcesLength = GetValue(source.WidthRightForForcesLength, source.EffectiveWidth);
                    destination.WidthLeftForCheckLength = GetValue(source.WidthLeftForCheckLength, source.EffectiveWidth);
                    destination.WidthLeftForForcesLength = GetValue(source.WidthLeftForForcesLength, source.EffectiveWidth);
                    destination.WidthForCheck = GetValue(source.WidthLeftForCheck, source.EffectiveWidth);
                    destination.WidthForForces = GetValue(source.WidthLeftForForces, source.EffectiveWidth);
                    destination.WidthRightForCheck = GetValue(source.WidthRightForCheck, source.EffectiveWidth);
                    destination.WidthRightForForces = GetValue(source.WidthRightForForces, source.EffectiveWidth);
                    destination.WidthLeftForCheck = GetValue(source.WidthLeftForCheck, source.EffectiveWidth);
                    destination.WidthLeftForForces = GetValue(source.WidthLeftForForces, source.EffectiveWidth);
                    break;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Numeric widths count only when the rib uses the transparent-stage width; otherwise, or
        /// when null, they become 0.
        /// </summary>
        private double GetValue(double? value, RibWidth effectiveWidth)
        {
            if (value == null || effectiveWidth != RibWidth.WidthAtTransparentStage) return 0;
            else return (double)value;
        }

        /// <summary>
        /// Opposite rule to the numeric overload: Length widths are taken in meters for every
        /// setting except the transparent stage, and null gives 0.
        /// </summary>
        private double GetValue(Length? value, RibWidth effectiveWidth)
        {
            if (value == null || effectiveWidth == RibWidth.WidthAtTransparentStage) return 0;
            else return ((Length)value).Meters;
        }

        /// <summary>
        /// Writes one check value and one force value to the shared, left and right numeric slots
        /// alike.
        /// </summary>
        private void SetAllNonLength(IHasNordevanRibWidth destination, double checkValue, double forceValue)
        {
            destination.WidthForCheck = checkValue;
            destination.WidthForForces = forceValue;
            destination.WidthLeftForCheck = checkValue;
            destination.WidthLeftForForces = forceValue;
            destination.WidthRightForCheck = checkValue;
            destination.WidthRightForForces = forceValue;
        }

        /// <summary>
        /// Spreads values the same way over the Length-named slots, which take plain meter numbers
        /// here.
        /// </summary>
        private void SetAllLength(IHasNordevanRibWidth destination, double checkValue, double forceValue)
        {
            destination.WidthForCheckLength = checkValue;
            destination.WidthForForcesLength = forceValue;
            destination.WidthLeftForCheckLength = checkValue;
            destination.WidthLeftForForcesLength = forceValue;
            destination.WidthRightForCheckLength = checkValue;
            destination.WidthRightForForcesLength = forceValue;
        }
    }
}
