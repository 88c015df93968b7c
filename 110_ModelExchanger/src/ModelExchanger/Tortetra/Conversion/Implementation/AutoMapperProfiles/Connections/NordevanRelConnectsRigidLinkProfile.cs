/*
 * Defines AutoMapper maps in both directions between NordevanRelConnectsRigidLink and
 * RelConnectsRigidLink. In the reverse direction, the link's nodes are rebuilt from their names by
 * looking up StructuralPointConnection items through the mapping context.
 */
using System.Linq;
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Connections
{
    /// <summary>
    /// In the end it's getting all point connections
    /// </summary>
    /// <seealso cref="AutoMapper.Profile" />
    public class NordevanRelConnectsRigidLinkProfile : Profile
    {
        /// <summary>
        /// AutoMapper reads these maps when the profile is registered, so every map this class adds
        /// is declared in the constructor.
        /// </summary>
        public NordevanRelConnectsRigidLinkProfile()
        {
            // The forward map leaves Master and Slave unset. The ForMember calls after ReverseMap
            // apply to the reverse map. That map skips translations, rotations and Type, and it
            // fills Nodes from distinct names. For example, nodes named N1, N2, N1 send only the
            // names N1 and N2 to GetItemsFor.
            CreateMap<RelConnectsRigidLink, NordevanRelConnectsRigidLink>()
                .ForMember(dest => dest.Master, opt => opt.Ignore())
                .ForMember(dest => dest.Slave, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(dest => dest.TranslationX, opt => opt.Ignore())
                .ForMember(dest => dest.TranslationY, opt => opt.Ignore())
                .ForMember(dest => dest.TranslationZ, opt => opt.Ignore())
                .ForMember(dest => dest.RotationX, opt => opt.Ignore())
                .ForMember(dest => dest.RotationY, opt => opt.Ignore())
                .ForMember(dest => dest.RotationZ, opt => opt.Ignore())
                .ForMember(dest => dest.Type, opt => opt.Ignore())
                .ForMember(dest => dest.Nodes, opt => opt.MapFrom((source, dest, member, ctx) =>
                        ctx.GetItemsFor<StructuralPointConnection>(source.Nodes.Select(x => x.Name).Distinct().ToArray())
                    )
                );
        }
    }
}
