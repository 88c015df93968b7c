/*
 * Contracts for elements built from curves. IHasCoordinateCurves holds coordinate curves as a
 * property, while IHasCurvesAutoCreation reads and writes curves through methods; both report
 * whether the curves are auto-created and of which AutoCreation kind. The file also holds
 * contracts for a set of edges and for a named point with X, Y and Z.
 */
using GarveNor;
using GarveNor.CodeContracts;
using System.Collections.Generic;

namespace DataModelDataAccess.Subtypes
{
    public interface IHasCoordinateCurves
    {
        IEnumerable<NordevanCoordinateCurve> Curves { get; set; }

        bool IsAutoCreation();

        AutoCreation CreationType();
    }

    public enum AutoCreation
    {
        Curve1D = 0,
        Loop2D,
        Slab2D
    }

    public interface IHasCurvesAutoCreation
    {
        AutoCreation CreationType();

        bool IsAutoCreation();

        IEnumerable<Curve> GetCurves();

        void SetCurves(IEnumerable<Curve> curves);
    }

    public interface IHasEdges
    {
        IEnumerable<Curve> Edges { get; set; }
    }

    public interface INordevanPoint : IHasName
    {
        double X { get; set; }

        double Y { get; set; }

        double Z { get; set; }
    }
}
