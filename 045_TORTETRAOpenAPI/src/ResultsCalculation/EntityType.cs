/*
 * Classifies element types as point-like for the calculation code. Is0DEntity returns true for
 * nodes, point supports on lines and point supports on points, and false for every other type.
 */
using Results64Enums;

namespace TORTETRA.OpenAPI.ResultsCalculation
{
    class EntityType
    {
        /// <summary>
        /// Method returns whether entity type belongs to node, lineSupportPoint or pointSupportPoint.
        /// </summary>
        public static bool Is0DEntity(eDsElementType entityType)
        {
            switch (entityType)
            {
                case eDsElementType.eDsElementType_Node:
                case eDsElementType.eDsElementType_PointSupportLine:
                case eDsElementType.eDsElementType_PointSupportPoint:
                    {
                        return true;
                    }
                default:
                    {
                        // Line, slab, beam and case types all land here.
                        return false;
                    }
            }
        }
    }
}
