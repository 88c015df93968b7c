using ModelExchanger.Shared.Models.Enums;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.Shared.Models.Loads
{
    /// <summary>
    /// The load definition of a free surface load; the subclass tells how it is distributed.
    /// </summary>
    public abstract class StructuralSurfaceActionFreeLoadShared<TCoordinate> where TCoordinate : ICoordinate
    {
        public abstract SurfaceDistribution Distribution { get; }
    }

    /// <summary>
    /// The same value over the whole area.
    /// </summary>
    public class StructuralSurfaceActionFreeLoadSharedUniform<TCoordinate> : StructuralSurfaceActionFreeLoadShared<TCoordinate> where TCoordinate : ICoordinate
    {
        public StructuralSurfaceActionFreeLoadSharedUniform()
        {
        }

        public StructuralSurfaceActionFreeLoadSharedUniform(Pressure value)
        {
            Value = value;
        }

        public override SurfaceDistribution Distribution => SurfaceDistribution.Uniform;

        public Pressure Value { get; set; }
    }

    /// <summary>
    /// Varies linearly between the values given in two points.
    /// </summary>
    public class StructuralSurfaceActionFreeLoadSharedOneDirection<TCoordinate> : StructuralSurfaceActionFreeLoadShared<TCoordinate> where TCoordinate : ICoordinate
    {
        public override SurfaceDistribution Distribution => SurfaceDistribution.OneDirection;

        public LoadInPointShared<TCoordinate> Point1 { get; set; }

        public LoadInPointShared<TCoordinate> Point2 { get; set; }
    }

    /// <summary>
    /// Varies linearly over the plane through the values given in three points.
    /// </summary>
    public class StructuralSurfaceActionFreeLoadSharedTwoDirections<TCoordinate> : StructuralSurfaceActionFreeLoadSharedOneDirection<TCoordinate> where TCoordinate : ICoordinate
    {
        public override SurfaceDistribution Distribution => SurfaceDistribution.TwoDirections;

        public LoadInPointShared<TCoordinate> Point3 { get; set; }
    }
}
