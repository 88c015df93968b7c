/*
 * Registers AutoMapper maps between the analysis model's 1D results, their magnitudes and sections
 * and the Nordevan counterparts, working in both directions. The base-type maps list each derived
 * pair with Include, so mapping a Result1DBase or IMagnitude1D picks the concrete map from the
 * runtime type of the source. Each included pair also gets its own CreateMap further down. In this
 * file only deformation magnitudes get member-level unit conversions, and their two directions are
 * declared as separate maps.
 */
namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Results
{
    using ModelExchanger.AnalysisDataModel.Results.OneD;
    using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
    using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;
    using UnitsNet;

    /// <summary>
    /// Maps 1D results and their magnitudes in both directions between the shared analysis model
    /// and the Nordevan models.
    /// </summary>
    public class NordevanResults1DProfile : AutoMapper.Profile
    {
        public NordevanResults1DProfile()
        {
            // 1D Results
            this.CreateMap<Result1DBase, NordevanResult1DBase>()
                .Include<InternalForces1D, NordevanInternalForces1D>()
                .Include<Deformation1D, NordevanDeformation1D>()
                .Include<ReinforcementDesign1D, NordevanReinforcementDesign1D>()
                .ReverseMap();

            // Each Include above only names a pair; these maps define how the concrete results
            // convert, member by member by name.
            this.CreateMap<InternalForces1D, NordevanInternalForces1D>().ReverseMap();
            this.CreateMap<Deformation1D, NordevanDeformation1D>().ReverseMap();
            this.CreateMap<ReinforcementDesign1D, NordevanReinforcementDesign1D>().ReverseMap();

            // 1D Magnitudes
            this.CreateMap<IMagnitude1D, INordevanMagnitude1D>()
                .Include<InternalForcesMagnitude1D, NordevanInternalForcesMagnitude1D>()
                .Include<DeformationMagnitude1D, NordevanDeformationMagnitude1D>()
                .Include<ReinforcementDesignMagnitude1D, NordevanReinforcementDesignMagnitude1D>()
                .ReverseMap();

            this.CreateMap<InternalForcesMagnitude1D, NordevanInternalForcesMagnitude1D>().ReverseMap();
            // The Nordevan side holds plain numbers, so lengths leave as millimetres and angles as
            // milliradians; a 0.0125 m displacement becomes 12.5.
            this.CreateMap<DeformationMagnitude1D, NordevanDeformationMagnitude1D>()
                .ForMember(x => x.Ux, opt => opt.MapFrom(x => x.Ux.Millimeters))
                .ForMember(x => x.Uy, opt => opt.MapFrom(x => x.Uy.Millimeters))
                .ForMember(x => x.Uz, opt => opt.MapFrom(x => x.Uz.Millimeters))
                .ForMember(x => x.UTotal, opt => opt.MapFrom(x => x.UTotal.Millimeters))
                .ForMember(x => x.Fix, opt => opt.MapFrom(x => x.Fix.Milliradians))
                .ForMember(x => x.Fiy, opt => opt.MapFrom(x => x.Fiy.Milliradians))
                .ForMember(x => x.Fiz, opt => opt.MapFrom(x => x.Fiz.Milliradians));
            // The forward map carries no ReverseMap, so this map supplies the opposite direction
            // and rebuilds the unit quantities: a stored 12.5 becomes
            // Length.FromMillimeters(12.5), which is 0.0125 m, and a stored 3 becomes an Angle of
            // 3 milliradians.
            this.CreateMap<NordevanDeformationMagnitude1D, DeformationMagnitude1D>()
                .ForMember(x => x.Ux, opt => opt.MapFrom<Length>(x => Length.FromMillimeters(x.Ux)))
                .ForMember(x => x.Uy, opt => opt.MapFrom<Length>(x => Length.FromMillimeters(x.Uy)))
                .ForMember(x => x.Uz, opt => opt.MapFrom<Length>(x => Length.FromMillimeters(x.Uz)))
                .ForMember(x => x.UTotal, opt => opt.MapFrom<Length>(x => Length.FromMillimeters(x.UTotal)))
                .ForMember(x => x.Fix, opt => opt.MapFrom<Angle>(x => Angle.FromMilliradians(x.Fix)))
                .ForMember(x => x.Fiy, opt => opt.MapFrom<Angle>(x => Angle.FromMilliradians(x.Fiy)))
                .ForMember(x => x.Fiz, opt => opt.MapFrom<Angle>(x => Angle.FromMilliradians(x.Fiz)));
            this.CreateMap<ReinforcementDesignMagnitude1D, NordevanReinforcementDesignMagnitude1D>().ReverseMap();

            // Sections are mapped by member names in both directions, with no unit conversion
            // applied to them here.
            this.CreateMap<Section, NordevanSection>().ReverseMap();
        }
    }
}
