/*
 * Defines a two-way AutoMapper mapping between Subsoil, which holds UnitsNet quantities, and
 * NordevanSubsoil, which holds plain doubles. Going forward, C1X, C1Y and Stiffness are read in
 * newtons per cubic metre, and C2X and C2Y in newtons per metre. Going back, the same units are
 * used, so a round trip keeps the values. Both directions pass UniqueName to
 * AddDestinationItemToDictionary.
 */
using ModelExchanger.AnalysisDataModel.Subtypes;
using AutoMapper;
using GarveNor.Extensions;
using UnitsNet;
using UnitsNet.Units;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
    /// <summary>
    /// AutoMapper profile for subsoil supports: the exchange model holds UnitsNet quantities,
    /// NordevanSubsoil holds plain doubles in SI units, and the mapping runs both ways.
    /// </summary>
    public class NordevanSubsoilProfile:Profile
    {
        public NordevanSubsoilProfile()
        {
            // NordevanId and Id are ignored, so the mapper leaves them unset. Example: a C2X of 5
            // kN/m maps to 5000, and mapping back gives ForcePerLength 5000 N/m.
            CreateMap<Subsoil, NordevanSubsoil>()
                .ForMember(q => q.NordevanId, w => w.Ignore())
                .ForMember(dest => dest.Id, w => w.Ignore())
                .ForMember(dest => dest.C1X, opt => opt.MapFrom(src => src.C1X.NewtonsPerCubicMeter))
                .ForMember(dest => dest.C1Y, opt => opt.MapFrom(src => src.C1Y.NewtonsPerCubicMeter))
                .ForMember(dest => dest.Stiffness, opt => opt.MapFrom(src => src.Stiffness.NewtonsPerCubicMeter))
                .ForMember(dest => dest.C2X, opt => opt.MapFrom(src => src.C2X.NewtonsPerMeter))
                .ForMember(dest => dest.C2Y, opt => opt.MapFrom(src => src.C2Y.NewtonsPerMeter))
                .AddDestinationItemToDictionary(x=>x.UniqueName)
            .ReverseMap()
                .ForMember(x => x.C1X, x => x.MapFrom(o => new SpecificWeight(o.C1X,SpecificWeightUnit.NewtonPerCubicMeter)))
                .ForMember(x => x.C1Y, x => x.MapFrom(o => new SpecificWeight(o.C1Y, SpecificWeightUnit.NewtonPerCubicMeter)))
                .ForMember(x => x.Stiffness, x => x.MapFrom(o => new SpecificWeight(o.Stiffness, SpecificWeightUnit.NewtonPerCubicMeter)))
                .ForMember(x => x.C2X, x => x.MapFrom(o => new ForcePerLength(o.C2X, ForcePerLengthUnit.NewtonPerMeter)))
                .ForMember(x => x.C2Y, x => x.MapFrom(o => new ForcePerLength(o.C2Y, ForcePerLengthUnit.NewtonPerMeter)))
                    .AddDestinationItemToDictionary(x=>x.UniqueName);
        }
    }
}
