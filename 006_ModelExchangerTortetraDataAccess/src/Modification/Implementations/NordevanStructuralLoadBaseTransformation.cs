/*
 * Base for load transformations, where InvertValue decides from the coordinate system and an
 * integer direction whether a load value keeps or flips its sign.
 */
using System;

using ModelExchanger.AnalysisDataModel.Enums;

using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations
{
    public abstract class NordevanStructuralLoadBaseTransformation<T> : NordevanObjectBaseTransformation<T> 
        where T : class, INordevanStructuralLoadElement, INordevanObject
    {
        protected enum UnifiedLoadDirection
        {
            X = 0,
            Y = 1,
            Z = 2
        }

        /// <summary>
        /// The cast does not validate, so a direction outside 0 to 2 becomes an unnamed value that
        /// InvertValue rejects; callers' enums must number X, Y, Z as 0, 1, 2.
        /// </summary>
        protected UnifiedLoadDirection UnifyDirection(int direction)
        {
            return (UnifiedLoadDirection) direction;
        }

        protected double InvertValue(CoordinateSystem coordinateSystem, double value, int direction)
        {
            if (coordinateSystem != CoordinateSystem.Local)
            {
                return value;
            }

            var unifiedDirection = UnifyDirection(direction);

            // Local X and Y flip sign, Z stays: value 10 in local direction 1 gives -10, and
            // applying it again gives 10.
            switch (unifiedDirection)
            {
                case UnifiedLoadDirection.X:
                case UnifiedLoadDirection.Y:
                    return value * -1;
                case UnifiedLoadDirection.Z:
                    return value;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
    }
}
