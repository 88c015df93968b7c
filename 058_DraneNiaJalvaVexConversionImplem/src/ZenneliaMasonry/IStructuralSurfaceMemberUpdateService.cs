/*
 * Declares an update that takes an existing StructuralSurfaceMember and a read-only list of nodes,
 * and returns a StructuralSurfaceMember.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="StructuralSurfaceMemberUpdateService"/>.
    /// </summary>
    public interface IStructuralSurfaceMemberUpdateService
    {
        /// <summary>
        /// Callers must take the returned member; the signature does not say whether it is
        /// originalSurface itself.
        /// </summary>
        StructuralSurfaceMember Update(StructuralSurfaceMember originalSurface, IReadOnlyList<StructuralPointConnection> surfaceNodes);
    }
}
