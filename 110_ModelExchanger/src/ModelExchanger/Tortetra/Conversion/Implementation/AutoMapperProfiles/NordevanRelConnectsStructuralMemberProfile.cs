/*
 * Maps structural-member connection relations between the core analysis model and the Nordevan
 * model in both directions with AutoMapper. In each direction the connected member is looked up by
 * name in the mapping context. In the reverse direction only, two zero-valued quantity factories
 * are passed to CheckValuesToCore after mapping.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    public class NordevanRelConnectsStructuralMemberProfile: Profile
    {
        public NordevanRelConnectsStructuralMemberProfile()
        {
            CreateMap<RelConnectsStructuralMember, NordevanRelConnectsStructuralMember>()
                .ForMember(x => x.Member, opt =>
                {
                    // The member is looked up by the source member's Name through the mapping
                    // context, so source.Member must be non-null.
                    opt.MapFrom((source, _, _, ctx) => ctx.GetReferenceObject<NordevanStructuralCurveMember>(source.Member.Name));
                })
                .ReverseMap()
                .ForMember(x => x.Member, opt => 
                {
                    opt.MapFrom((source, _, _, ctx) => ctx.GetReferenceObject<StructuralCurveMember>(source.Member.Name));
                })
                .AfterMap((source, destination, context) =>
                {
                    // This AfterMap follows ReverseMap, so it runs only when mapping toward the
                    // core RelConnectsStructuralMember, after every member has been assigned.
                    destination.CheckValuesToCore(() => new ForcePerLength(0, ForcePerLengthUnit.NewtonPerMeter));
                    destination.CheckValuesToCore(() => new RotationalStiffness(0, RotationalStiffnessUnit.NewtonMeterPerRadian));
                });
        }
    }
}
