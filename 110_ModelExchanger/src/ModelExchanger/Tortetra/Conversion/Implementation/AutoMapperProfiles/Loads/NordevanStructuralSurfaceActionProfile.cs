/*
 * Converts surface actions between the analysis model and the Tortetra model in both directions.
 * Each direction swaps the surface member, region, distribution and load case references for
 * objects already held in the mapping context, looked up by name. It then passes the new object to
 * AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
	public class NordevanStructuralSurfaceActionProfile : Profile
	{
		/// <summary>
		/// ReverseMap does not carry over custom MapFrom resolvers, so the reverse direction
		/// restates every reference lookup with the analysis-model types.
		/// </summary>
		public NordevanStructuralSurfaceActionProfile()
		{
			// The three member references use a null-conditional name and the Safe lookup. The
			// load case name is read directly, so an action with a null LoadCase throws
			// NullReferenceException in either direction.
			CreateMap<AnalysisDataModel.Loads.StructuralSurfaceAction, NordevanStructuralSurfaceAction>()
				.ForMember( x => x.Member2DReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMember>( source.Member2DReference?.Name ) ) )
				.ForMember( x => x.Member2DRegionReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMemberRegion>( source.Member2DRegionReference?.Name ) ) )
				.ForMember( x => x.Member2DDistributionReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<NordevanStructuralSurfaceActionDistribution>( source.Member2DDistributionReference?.Name ) ) )
				.ForMember( x => x.LoadCase,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.GetReferenceObject<NordevanStructuralLoadCase>( source.LoadCase.Name ) ) )
				.AddDestinationItemToDictionary()
				.ReverseMap()
				.ForMember( x => x.Member2DReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<StructuralSurfaceMember>( source.Member2DReference?.Name ) ) )
				.ForMember( x => x.Member2DRegionReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<StructuralSurfaceMemberRegion>( source.Member2DRegionReference?.Name ) ) )
				.ForMember( x => x.Member2DDistributionReference,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.SafeGetReferenceObject<StructuralSurfaceActionDistribution>( source.Member2DDistributionReference?.Name ) ) )
				.ForMember( x => x.LoadCase,
					opt => opt.MapFrom( ( source, dest, member, ctx ) =>
						ctx.GetReferenceObject<StructuralLoadCase>( source.LoadCase.Name ) ) )
				.AddDestinationItemToDictionary();
		}
	}
}
