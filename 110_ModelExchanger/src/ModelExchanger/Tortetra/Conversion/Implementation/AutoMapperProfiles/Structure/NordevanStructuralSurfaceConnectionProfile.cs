/*
 * Configures a two-way map between StructuralSurfaceConnection and
 * NordevanStructuralSurfaceConnection in which the subsoil, the 2D member and the optional member
 * region are not copied. Instead they are replaced with objects found through the mapping context,
 * by subsoil UniqueName and by member or region Name. Calls after ReverseMap set up the reverse
 * direction with the same keys. Each direction ends by passing its result to
 * AddDestinationItemToDictionary.
 */
using AutoMapper;
using GarveNor;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.Conversion.Implementation.ReferenceFinders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    public partial class NordevanStructuralSurfaceConnectionProfile:Profile
    {
        private readonly NordevanStructuralReferenceFinder _referenceFinder = new NordevanStructuralReferenceFinder();
        public NordevanStructuralSurfaceConnectionProfile()
        {
            CreateMap<StructuralSurfaceConnection, NordevanStructuralSurfaceConnection>()
                    .ForMember(x => x.Subsoil, opt => opt.MapFrom((source, dest, member, ctx) =>
                    {
                        // Subsoil and Member2D are dereferenced without a null check, so a
                        // connection lacking either one throws.
                        return ctx.GetReferenceObject<NordevanSubsoil>(source.Subsoil.UniqueName);
                    }))
                    .ForMember(x => x.Member2D, opt => opt.MapFrom((source, dest, member, ctx) =>
                    {
                        return ctx.GetReferenceObject<NordevanStructuralSurfaceMember>(source.Member2D.Name);
                    }))
                    .ForMember(x => x.Member2DRegion, opt => opt.MapFrom((source, dest, member, ctx) =>
                    {
                        // The region is optional: a missing region yields a null name, which goes
                        // to SafeGetReferenceObject rather than GetReferenceObject.
                        return ctx.SafeGetReferenceObject<NordevanStructuralSurfaceMemberRegion>(source.Member2DRegion?.Name);
                    }))
                .AddDestinationItemToDictionary()
                .ReverseMap()
                    .ForMember(x => x.Member2D, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralSurfaceMember>(source.Member2D.Name)))
                    .ForMember(x => x.Subsoil, opt => opt.MapFrom((source, dest, member, ctx) =>
                    {
                        // The reverse lookups use the same keys as the forward ones, so names must
                        // match across both models.
                        return ctx.GetReferenceObject<Subsoil>(source.Subsoil.UniqueName);
                    }))
                    .ForMember(x => x.Member2DRegion, opt => opt.MapFrom((source, dest, member, ctx) =>
                    {
                        return ctx.SafeGetReferenceObject<StructuralSurfaceMemberRegion>(source.Member2DRegion?.Name);
                    }))
                .AddDestinationItemToDictionary();
        }
    }
}
