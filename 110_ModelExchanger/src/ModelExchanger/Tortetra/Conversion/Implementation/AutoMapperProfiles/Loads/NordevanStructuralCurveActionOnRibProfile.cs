/*
 * Maps curve actions on ribs in both directions between the analysis model and Tortetra. Going to
 * Tortetra, the load case and the rib are looked up by name in the mapping context, and start and
 * end points are chosen by the coordinate definition. The load angle members are skipped by member
 * mapping and filled in afterwards by the angle converter. Going back, the load case and rib
 * reference are rebuilt from names, and after-map converters finish the destination.
 */
using System;
using System.Linq;
using System.Text;
using static GarveNor.Extensions.AutoMapperExtensions;
using AnalysisDataModel = ModelExchanger.AnalysisDataModel;
using TORTETRA = ModelExchanger.Tortetra.DataAccess.Models;
using TORTETRALoads = ModelExchanger.Tortetra.DataAccess.Models.Loads;
using AutoMapper;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    /// <summary>
    /// Two-way AutoMapper profile between the analysis model's curve action on a rib and the
    /// Tortetra rib line load. Both directions register their destination items so later mappings
    /// can resolve them.
    /// </summary>
    public class NordevanStructuralCurveActionOnRibProfile : Profile
	{
        /// <summary>
        /// Both maps are built here, so they are configured once when AutoMapper loads the profile.
        /// </summary>
        public NordevanStructuralCurveActionOnRibProfile()
        {
            // A CoordinateDefinition of 0 takes the relative value, for example StartPointRelative
            // 0.25 gives StartPoint 0.25. Any other value takes the absolute point in meters, for
            // example 3 m gives 3. A missing rib passes a null name to the reference lookup.
            var mappingExpr = CreateMap<AnalysisDataModel.Loads.StructuralCurveAction<AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnRib>, TORTETRALoads.NordevanStructuralCurveActionOnRib>()
                .ForMember(x => x.LoadCase, option => option.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<TORTETRALoads.NordevanStructuralLoadCase>(source.LoadCase.Name)))
                .ForMember(x => x.ReferenceMember, option => option.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<TORTETRA.Model.NordevanStructuralCurveMemberRib>(source.StructuralReference.ReferenceMember?.Name)))
                .ForMember(x => x.StartPoint,
                           opt => opt.MapFrom(x => x.CoordinateDefinition == 0 ? x.StartPointRelative : x.StartPointAbsolute.Value.Meters))
                .ForMember(x => x.EndPoint,
                           opt => opt.MapFrom(x => x.CoordinateDefinition == 0 ? x.EndPointRelative : x.EndPointAbsolute.Value.Meters))
                .ForMember(x => x.LoadAngle, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleExport1st, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleExport2nd, options => options.Ignore())
                .ForMember(destination => destination.LoadAngleImport, options => options.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // convert the 1st and 2nd load direction from a unit vector to lather identifier of degree number.
                    var loadAngleConverter = new NordevanStructuralLoadAngledConverter();
                    // This runs after the member mappings, so the converter alone sets the ignored
                    // angle members from the source.
                    loadAngleConverter.Convert(source, destination);
                })
                .AddDestinationItemToDictionary();

            // The reverse map starts with default member matching, and the overrides below replace
            // members that cannot be inverted by name.
            var reverseMappingExpr = mappingExpr.ReverseMap();

            // The source is cast to the base action type to read the load case name. The name is
            // then resolved against analysis load cases, so those must already be registered in
            // the context.
            reverseMappingExpr = reverseMappingExpr
                .ForMember(x => x.LoadCase, option => option.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<AnalysisDataModel.Loads.StructuralLoadCase>(((TORTETRALoads.NordevanStructuralCurveActionBase)source).LoadCase.Name)))
                .ForMember(x => x.StructuralReference, option => option.MapFrom((source, dest, member, ctx) => new AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnRib(ctx.GetReferenceObject<AnalysisDataModel.StructuralElements.StructuralCurveMemberRib>(source.ReferenceMember?.Name))));

            // ForceAction is always GlobalY, whatever the Tortetra values are.
            reverseMappingExpr
                .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => AnalysisDataModel.Enums.CurveForceAction.GlobalY))
                .AfterMap((source, destination, context) =>
                {
                    // The coordinate-definition converter runs before the angle converter, and
                    // both work on the already mapped destination.
                    new global::Tortetra.Conversion.Implementation.Converters.NordevanIHasCoordinateDefinitionToCoreConverter().Convert(source, destination);
                    var loadAngleConverter = new NordevanStructuralLoadAngledConverter();
                    loadAngleConverter.Convert<AnalysisDataModel.StructuralReferences.Curves.CurveStructuralReferenceOnRib>(source, destination);
                })
                .AddDestinationItemToDictionary();
		}
    }
}
