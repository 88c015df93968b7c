/*
 * Registers two-way AutoMapper maps between the free surface load subtypes of the analysis data
 * model and their shared generic forms over NordevanCoordinate.
 */
using AutoMapper;

using DataModelDataAccess.Subtypes;

using ModelExchanger.AnalysisDataModel.Subtypes.Load;
using ModelExchanger.Shared.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    /// <summary>
    /// Maps free surface loads to and from the shared generic form, with NordevanCoordinate as the
    /// coordinate type.
    /// </summary>
    public sealed class NordevanSurfaceActionFreeLoadProfile : Profile
    {
        public NordevanSurfaceActionFreeLoadProfile()
        {
            // The map on the interface lists each concrete pair with Include, so mapping through
            // IStructuralSurfaceActionFreeLoad uses the map for the object's runtime type. The
            // three concrete maps below supply those pairs, and ReverseMap gives the same dispatch
            // from the shared forms back to the subtypes.
            CreateMap<IStructuralSurfaceActionFreeLoad, StructuralSurfaceActionFreeLoadShared<NordevanCoordinate>>()
            .Include<StructuralSurfaceActionFreeLoadUniform, StructuralSurfaceActionFreeLoadSharedUniform<NordevanCoordinate>>()
            .Include<StructuralSurfaceActionFreeLoadOneDirection, StructuralSurfaceActionFreeLoadSharedOneDirection<NordevanCoordinate>>()
            .Include<StructuralSurfaceActionFreeLoadTwoDirections, StructuralSurfaceActionFreeLoadSharedTwoDirections<NordevanCoordinate>>()
            .ReverseMap();

            CreateMap<StructuralSurfaceActionFreeLoadUniform, StructuralSurfaceActionFreeLoadSharedUniform<NordevanCoordinate>>().ReverseMap();

            CreateMap<StructuralSurfaceActionFreeLoadOneDirection, StructuralSurfaceActionFreeLoadSharedOneDirection<NordevanCoordinate>>().ReverseMap();

            CreateMap<StructuralSurfaceActionFreeLoadTwoDirections, StructuralSurfaceActionFreeLoadSharedTwoDirections<NordevanCoordinate>>().ReverseMap();
        }
    }
}
