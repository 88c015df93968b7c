/*
 * Replaces a surface's edges with line curves built through an ordered list of nodes. The surface
 * is changed in place and the same instance is returned.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    public sealed class StructuralSurfaceMemberUpdateService : IStructuralSurfaceMemberUpdateService
    {
        private readonly ILineCurvesCreator curveCreator;
        
        public StructuralSurfaceMemberUpdateService(ILineCurvesCreator curveCreator)
        {
           this.curveCreator = curveCreator; 
        }

        public StructuralSurfaceMember Update(StructuralSurfaceMember originalSurface, IReadOnlyList<StructuralPointConnection> surfaceNodes)
        {
            // At least three nodes are required, the fewest that enclose a surface; the Guard
            // rejects shorter lists before any edge is built.
            Guard.HasAtLeastNElements(surfaceNodes, 3);
            var edges = curveCreator.Create(surfaceNodes);
            originalSurface.Edges = edges;
            return originalSurface;
        }
    }
}
