namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Loads
{
    using AutoMapper;

    using GarveNor.Extensions;

    using ModelExchanger.AnalysisDataModel.Enums;
    using ModelExchanger.AnalysisDataModel.Loads;
    using ModelExchanger.AnalysisDataModel.StructuralElements;
    using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
    using ModelExchanger.Tortetra.DataAccess.Models.Loads;
    using ModelExchanger.Tortetra.DataAccess.Models.Model;

    /// <summary>
    /// Class NordevanStructuralPointMomentProfile.
    /// </summary>
    /// <seealso cref="AutoMapper.Profile" />
    public class NordevanStructuralPointMomentProfile : Profile
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanStructuralPointMomentProfile"/> class.
        /// </summary>
        public NordevanStructuralPointMomentProfile() 
            => this
               .CreateMap<StructuralPointMoment<PointStructuralReferenceOnPoint>, NordevanStructuralPointMomentOnNode>()
               .ForMember(x => x.StructuralReference, opt => opt.MapFrom<NordevanStructuralPointConnection>((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralPointConnection>(source.StructuralReference.ReferenceNode.Name)))
               .ForMember(x => x.LoadCase, opt => opt.MapFrom<NordevanStructuralLoadCase>((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralLoadCase>(source.LoadCase.Name)))
               .AddDestinationItemToDictionary()
               .ReverseMap()
               .ForMember(x => x.ForceAction, opt => opt.MapFrom<PointForceAction>(source => PointForceAction.Free))
               .ForMember(dest => dest.StructuralReference, opt => opt.MapFrom<PointStructuralReferenceOnPoint>((source, dest, member, ctx) => new PointStructuralReferenceOnPoint(ctx.GetReferenceObject<StructuralPointConnection>(source.StructuralReference.Name))))
               .ForMember(dest => dest.LoadCase, opt => opt.MapFrom<StructuralLoadCase>((source, dest, member, ctx) => ctx.GetReferenceObject<StructuralLoadCase>(source.LoadCase.Name)))
               .AddDestinationItemToDictionary();
    }
}
