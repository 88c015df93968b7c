/*
 * An AutoMapper profile declaring two-way maps between the core analysis data model and the
 * Nordevan data-access model. A single base map from IAnalysisObject to INordevanObject covers
 * most element, load, library and information types through Include. In both directions it records
 * each mapped destination so that later members can be resolved by name. Curves, member thickness,
 * load-combination data, solids and results are handled by dedicated type converters rather than
 * member-by-member mapping. Maps for types with internal nodes look their nodes up through the
 * mapping context by name, so they depend on the matching point connections being resolvable
 * there.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using GarveNor.Converters;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Interfaces;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Results;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Infrastructure;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Load;
using ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters.Solid3D;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Information;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.DataAccess.Models.Results.TwoD;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.Solid3D;
using Tortetra.Conversion.Implementation.Converters;
using Tortetra.Conversion.Implementation.TypeConverters;
using Coordinate = ModelExchanger.AnalysisDataModel.Subtypes.Coordinate;
using NordevanCoordinateCurve = DataModelDataAccess.Subtypes.NordevanCoordinateCurve;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
	/// <summary>
	/// Sealed AutoMapper profile whose only content is the map declarations made in its
	/// constructor; AutoMapper reads them when the profile is added to a mapper configuration.
	/// </summary>
	public sealed class NordevanMappingProfile : Profile
	{
		/// <summary>
		/// Every map is declared here, so a type pair missing from this constructor has no Nordevan
		/// mapping from this profile.
		/// </summary>
		public NordevanMappingProfile()
		{
			// This base map covers every analysis object type listed here. The Nordevan-side id is
			// ignored because the target format assigns it, and each mapped destination is
			// registered in a dictionary so later maps can resolve references to it by name.
			CreateMap<IAnalysisObject, INordevanObject>()
				.ForMember(q => q.NordevanId, w => w.Ignore())
				.ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
				.Include<StructuralMaterial, NordevanStructuralMaterial>()
				.Include<StructuralCrossSection, NordevanStructuralCrossSection>()
				.Include<StructuralCurveMemberVarying, NordevanStructuralCurveMemberVarying>()
				.Include<StructuralCurveMember, NordevanStructuralCurveMember>()
				.Include<StructuralCurveMemberRib, NordevanStructuralCurveMemberRib>()
				.Include<StructuralPointConnection, NordevanStructuralPointConnection>()
				.Include<StructuralEdgeConnection, NordevanStructuralEdgeConnection>()
				.Include<StructuralPointSupport, NordevanStructuralPointSupportNode>()
				.Include<StructuralCurveConnection, NordevanStructuralCurveConnection>()
				.Include<RelConnectsRigidLink, NordevanRelConnectsRigidLink>()
				.Include<RelConnectsRigidMember, NordevanRelConnectsRigidMember>()
				.Include<RelConnectsRigidCross, NordevanRelConnectsRigidCross>()
				.Include<StructuralSurfaceConnection, NordevanStructuralSurfaceConnection>()
				.Include<StructuralSurfaceMember, NordevanStructuralSurfaceMember>()
				.Include<StructuralSurfaceMemberRegion, NordevanStructuralSurfaceMemberRegion>()
				.Include<StructuralSurfaceMemberOpening, NordevanStructuralSurfaceMemberOpening>()
				.Include<RelConnectsSurfaceEdge, NordevanRelConnectsSurfaceEdge>()
				.Include<RelConnectsStructuralMember, NordevanRelConnectsStructuralMember>()
				.Include<StructuralCurveEdge, NordevanStructuralCurveEdge>()
				.Include<StructuralLoadCombination, NordevanStructuralLoadCombination>()
				.Include<StructuralLoadCase, NordevanStructuralLoadCase>()
				.Include<StructuralLoadGroup, NordevanStructuralLoadGroup>()
				.Include<StructuralPointAction<PointStructuralReferenceOnPoint>, NordevanStructuralPointActionOnNode>()
				.Include<StructuralPointAction<PointStructuralReferenceOnBeam>, NordevanStructuralPointActionOnBeam>()
				.Include<StructuralPointMoment<PointStructuralReferenceOnPoint>, NordevanStructuralPointMomentOnNode>()
				.Include<StructuralPointMoment<PointStructuralReferenceOnBeam>, NordevanStructuralPointMomentOnBeam>()
				.Include<StructuralSurfaceAction, NordevanStructuralSurfaceAction>()
				.Include<StructuralCurveActionFree, NordevanStructuralCurveActionFree>()
				.Include<StructuralSurfaceActionFree, NordevanStructuralSurfaceActionFree>()
				.Include<StructuralCurveAction<CurveStructuralReferenceOnBeam>, NordevanStructuralCurveActionOnBeam>()
				.Include<StructuralCurveAction<CurveStructuralReferenceOnRib>, NordevanStructuralCurveActionOnRib>()
				.Include<StructuralPointActionFree, NordevanStructuralPointActionFree>()
				.Include<StructuralCurveMoment<CurveStructuralReferenceOnBeam>, NordevanStructuralCurveActionMomentOnBeam>()
				.Include<StructuralCurveMoment<CurveStructuralReferenceOnRib>, NordevanStructuralCurveActionMomentOnRib>()
				.Include<StructuralCurveActionAbstract<ActionDirection, UnitsNet.ForcePerLength>, NordevanStructuralCurveActionOnSlabEdge>()
				.Include<StructuralCurveActionAbstract<MomentDirection, UnitsNet.TorquePerLength>, NordevanStructuralCurveActionMomentOnSlabEdge>()
				.Include<StructuralSurfaceActionThermal, NordevanStructuralSurfaceActionThermal>()
				.Include<StructuralCurveActionThermal, NordevanStructuralCurveActionThermal>()
				.Include<StructuralSurfaceActionDistribution, NordevanStructuralSurfaceActionDistribution>()
				.Include<StructuralProxyElement, NordevanStructuralProxyElement>()
				.Include<ModelInformation, NordevanModelInformation>()
				.Include<ProjectInformation, NordevanProjectInformation>()
				.Include<StructuralStorey, NordevanStructuralStorey>()
				.AddDestinationItemToDictionary()
				.ReverseMap()
				.Include<NordevanStructuralGeneratedSurfaceAction, StructuralSurfaceAction>()
				.ForMember(dest => dest.Id, opt => opt.MapFrom(src => src.Id))
				.AddDestinationItemToDictionary();

			// Converts a core curve whose points are point connections into the data-access curve
			// type; the converter instance is created once here and shared by every conversion
			// this configuration performs.
			CreateMap<Curve<StructuralPointConnection>, DataModelDataAccess.Subtypes.Curve>()
				.ConvertUsing(new NordevanCurveTypeConverter());

			// Reverse of the previous map, using a separate converter instance for the
			// data-access-to-core direction.
			CreateMap<DataModelDataAccess.Subtypes.Curve, Curve<StructuralPointConnection>>()
				.ConvertUsing(new NordevanCurveToCoreCurveConverter());

			// Coordinate curves are built from two layers: the curve convertor receives a
			// coordinate convertor of the same direction, and BaseTypeConverter is the object
			// handed to AutoMapper.
			CreateMap<Curve<Coordinate>, NordevanCoordinateCurve>()
				.ConvertUsing(new BaseTypeConverter<Curve<Coordinate>, NordevanCoordinateCurve>(new CoordinateCurveToNordevanConvertor(new CoordinateToNordevanConvertor())));

			// Mirror of the previous map, pairing the core-direction curve convertor with the
			// core-direction coordinate convertor.
			CreateMap<NordevanCoordinateCurve, Curve<Coordinate>>().ConvertUsing(new BaseTypeConverter<NordevanCoordinateCurve, Curve<Coordinate>>(new CoordinateCurveToCoreConvertor(new CoordinateToCoreConvertor())));

			// The generic ConvertUsing form passes a converter type, not an instance, so
			// AutoMapper creates the converter itself. The type arguments give the point type on
			// the source side and then on the target side.
			CreateMap<MemberThickness<StructuralPointConnection>, MemberThickness<NordevanStructuralPointConnection>>()
			.ConvertUsing<MemberThicknessConverter<StructuralPointConnection, NordevanStructuralPointConnection>>();

			// Same converter type with its point type arguments swapped, for the Nordevan-to-core
			// direction.
			CreateMap<MemberThickness<NordevanStructuralPointConnection>, MemberThickness<StructuralPointConnection>>()
			.ConvertUsing<MemberThicknessConverter<NordevanStructuralPointConnection, StructuralPointConnection>>();

			// Single combination entries between core and Nordevan, where the Nordevan form is
			// parameterised by its load-case type.
			CreateMap<StructuralLoadCombinationData, StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>().ConvertUsing<StructuralLoadCombinationDataConverterToNordevan>();
			CreateMap<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, StructuralLoadCombinationData>().ConvertUsing<StructuralLoadCombinationDataConverterToCore>();
			// Sequences of combination entries use a general enumerable converter. Its third type
			// argument is the load-case type on the target side: NordevanStructuralLoadCase here,
			// and StructuralLoadCase in the reverse map below.
			CreateMap<IEnumerable<StructuralLoadCombinationData>, IEnumerable<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>>().ConvertUsing<EnumerableConverterGeneral<StructuralLoadCombinationData, StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, NordevanStructuralLoadCase>>();
			CreateMap<IEnumerable<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>>, IEnumerable<StructuralLoadCombinationData>>().ConvertUsing<EnumerableConverterGeneral<StructuralLoadCombinationDataBase<NordevanStructuralLoadCase>, StructuralLoadCombinationData, StructuralLoadCase>>();
			// Only the Nordevan-to-core direction of a whole load combination has its own converter.
			// The core-to-Nordevan direction is covered by the base map include.
			CreateMap<NordevanStructuralLoadCombination, StructuralLoadCombination>().ConvertUsing<StructuralLoadCombinationToCoreConverter>();


			// Adds node resolution for curve members, ribs and surface members. These three types
			// are also included in the base map, so they get both the base configuration and this
			// InternalNodes mapping. Internal nodes are not copied; the context is asked for
			// Nordevan point connections with the same names. Distinct means a name listed twice
			// produces a single lookup key. A null InternalNodes makes the Select call throw,
			// which fails the mapping.
			CreateMap<IHasInternalNodes, INordevanIHasInternalNodes>()
			.ForMember(q => q.NordevanId, w => w.Ignore())
			.Include<StructuralCurveMember, NordevanStructuralCurveMember>()
			.Include<StructuralCurveMemberRib, NordevanStructuralCurveMemberRib>()
			.Include<StructuralSurfaceMember, NordevanStructuralSurfaceMember>()
			.ForMember(nordevan => nordevan.InternalNodes, opt => opt.MapFrom(
				(core, nordevan, member, ctx)
					=> ctx.GetItemsFor<NordevanStructuralPointConnection>(core.InternalNodes.Select(x => x.Name).Distinct().ToArray())
			))
			.ReverseMap()
			.ForMember(core => core.InternalNodes, opt => opt.MapFrom(
				(nordevan, core, member, ctx)
					=> ctx.GetItemsFor<StructuralPointConnection>(nordevan.InternalNodes.Select(x => x.Name).Distinct().ToArray())
			));

			CreateMap<BoundaryRepresentationGeometry, NordevanSolid3D>().ConvertUsing<Solid3DToNordevanConverter>();
			CreateMap<NordevanSolid3D, BoundaryRepresentationGeometry>().ConvertUsing<Solid3DToCoreConverter>();

			// Results are mapped only from Nordevan to core, and only the 2D edge internal-forces
			// type is included. LoadCombination is ignored, so it is never filled by member
			// mapping here.
			CreateMap<INordevanResult, IResultAnalysisObject>()
			  .Include<NordevanInternalForcesOn2DEdge, ResultAnalysis2DInternalForces>()
			  .ForMember(destination => destination.LoadCombination, options => options.Ignore());
		}
	}
}
