using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
	/// <summary>
	/// Maps free surface actions between the analysis model and the Tortetra model in both
	/// directions, linking each to its load case by name.
	/// </summary>
	public class NordevanStructuralSurfaceActionFreeProfile : Profile
	{
		public NordevanStructuralSurfaceActionFreeProfile()
		{
			// Distribution is ignored toward Tortetra, and the load case must already be converted
			// or the lookup by name fails.
			CreateMap<StructuralSurfaceActionFree, NordevanStructuralSurfaceActionFree>()
				.ForMember( destination => destination.LoadCase,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.GetReferenceObject<NordevanStructuralLoadCase>( source.LoadCase.Name ) ) )
				.ForMember(destination => destination.Distribution,
					options => options.Ignore())
				.ReverseMap()
				.ForMember( x => x.LoadCase,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.GetReferenceObject<StructuralLoadCase>( source.LoadCase.Name ) ) );
		}
	}
}
