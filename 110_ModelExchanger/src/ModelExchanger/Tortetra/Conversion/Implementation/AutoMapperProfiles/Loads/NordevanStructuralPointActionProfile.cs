/*
 * Defines a two-way AutoMapper mapping between an analysis-model point action on a point reference
 * and a Nordevan point action on a node. In both directions the structural reference and the load
 * case are not mapped as nested objects. They are looked up by name through the mapping context,
 * so the matching connection and load case must already be resolvable there. The load angle
 * members are set by a converter after the map runs, and each mapped result goes through
 * AddDestinationItemToDictionary.
 */
using System;
using System.Linq.Expressions;
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    public class NordevanStructuralPointActionProfile : Profile
    {
        public NordevanStructuralPointActionProfile()
        {
            // The forward map looks up the node connection by the name of the source's reference
            // node and the load case by the source load case's name.
            CreateMap<StructuralPointAction<PointStructuralReferenceOnPoint>, NordevanStructuralPointActionOnNode>()
                .ForMember(x => x.StructuralReference,
                    opt => opt.MapFrom<NordevanStructuralPointConnection>((source, dest, member, ctx) =>
                        ctx.GetReferenceObject<NordevanStructuralPointConnection>(source.StructuralReference.ReferenceNode.Name))
                )
                .ForMember(x => x.LoadCase,
                    opt => opt.MapFrom<NordevanStructuralLoadCase>((source, dest, member, ctx) =>
                        ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name))
                )
                .ForMember(destination => destination.LoadAngle, o => o.Ignore())
                .ForMember(destination => destination.LoadAngleExport, o => o.Ignore())
                .ForMember(destination => destination.LoadAngleImport, o => o.Ignore())
                .AfterMap((source, destination, context) =>
                {
                    // The three load angle members skipped above are filled only here, once the
                    // other members have been mapped.
                    new NordevanStructuralLoadAngledConverter().Convert(source, destination);
                })
                .AddDestinationItemToDictionary()
                .ReverseMap()
                .ForMember(x => x.ForceAction, opt => opt.MapFrom(source => PointForceAction.Fixed))
                .ForMember(x => x.StructuralReference,
                    opt => opt.MapFrom((source, dest, member, ctx) => new PointStructuralReferenceOnPoint(
                        ctx.GetReferenceObject<ModelExchanger.AnalysisDataModel.StructuralElements.StructuralPointConnection>(
                            source.StructuralReference.Name)))
                )
                .ForMember(x => x.LoadCase,
                    opt => opt.MapFrom((source, dest, member, ctx) =>
                        ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name))
                )
                .AfterMap((source, destination, context) =>
                {
                    // In the reverse map, ForceAction is always set to Fixed whatever the source
                    // holds. The reference wraps the connection found by the source reference's
                    // name.
                    var converter = new NordevanStructuralLoadAngledConverter();
                    converter.Convert<PointStructuralReferenceOnPoint>(source, destination);
                })
                .AddDestinationItemToDictionary();
        }
    }
}
