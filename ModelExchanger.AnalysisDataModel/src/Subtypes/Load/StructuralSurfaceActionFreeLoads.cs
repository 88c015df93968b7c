/*
 * Fixes the shared free surface load shapes from ModelExchanger.Shared to Coordinate points and
 * marks each of the three with IStructuralSurfaceActionFreeLoad. This lets a free load hold any of
 * them behind one interface. None of these classes declares Distribution, so it has to come from
 * the shared base classes.
 */
using ModelExchanger.Shared.Models.Enums;
using ModelExchanger.Shared.Models.Loads;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes.Load
{
    /// <summary>
    /// The load definition of a free surface load.
    /// </summary>
    public interface IStructuralSurfaceActionFreeLoad
    {
        SurfaceDistribution Distribution { get; }
    }

    public class StructuralSurfaceActionFreeLoadUniform : StructuralSurfaceActionFreeLoadSharedUniform<Coordinate>, IStructuralSurfaceActionFreeLoad
    {
        public StructuralSurfaceActionFreeLoadUniform()
        {
        }

        /// <summary>
        /// The uniform Pressure is handed to the shared base class.
        /// </summary>
        public StructuralSurfaceActionFreeLoadUniform(Pressure value) : base(value)
        {
        }
    }

    public class StructuralSurfaceActionFreeLoadOneDirection : StructuralSurfaceActionFreeLoadSharedOneDirection<Coordinate>, IStructuralSurfaceActionFreeLoad
    {
    }

    public class StructuralSurfaceActionFreeLoadTwoDirections : StructuralSurfaceActionFreeLoadSharedTwoDirections<Coordinate>, IStructuralSurfaceActionFreeLoad
    {
    }
}
