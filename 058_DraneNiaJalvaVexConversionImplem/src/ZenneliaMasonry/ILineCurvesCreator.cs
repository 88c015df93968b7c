/*
 * Declares turning a read-only list of surface nodes into a read-only list of curves whose points
 * are StructuralPointConnection.
 */
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;

namespace DraneNia.JalvaVex.Conversion.Implementation.ZenneliaMasonry
{
    /// <summary>
    /// The contract of <see cref="LineCurvesCreator"/>.
    /// </summary>
    public interface ILineCurvesCreator
    {
        IReadOnlyList<Curve<StructuralPointConnection>> Create(IReadOnlyList<StructuralPointConnection> surfaceNodes);
    }
}
