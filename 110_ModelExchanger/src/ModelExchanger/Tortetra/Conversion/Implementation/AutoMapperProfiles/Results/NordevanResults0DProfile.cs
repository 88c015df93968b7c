/*
 * Registers AutoMapper maps between zero-dimensional displacement results of the analysis model
 * and their Nordevan counterparts, in both directions. The base-type maps include the displacement
 * maps, so a value held as its base type is mapped by its runtime type. Toward Nordevan, UnitsNet
 * quantities become plain numbers.
 */
using AutoMapper;
using ModelExchanger.AnalysisDataModel.Results.ZeroD;
using ModelExchanger.AnalysisDataModel.Results.ZeroD.Magnitudes;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.ZeroD.Magnitudes;
using UnitsNet;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Results
{
	public class NordevanResults0DProfile : Profile
	{
		public NordevanResults0DProfile()
		{
			#region Displacements

			// Include sends a Result0DBase that is really a DisplacementInNodes0D to the derived
			// map below, and ReverseMap sets up the same dispatch in the other direction.
			CreateMap<Result0DBase, NordevanResult0DBase>()
				.Include<DisplacementInNodes0D, NordevanDisplacementInNodes0D>().ReverseMap();
			CreateMap<DisplacementInNodes0D, NordevanDisplacementInNodes0D>().ReverseMap();
			CreateMap<IMagnitude0D, INordevanMagnitude0D>().Include<DisplacementMagnitude0D, NordevanDisplacementMagnitude0D>().ReverseMap();
			// Lengths are written in millimeters and rotations in milliradians, so a Ux of 0.002 m
			// becomes 2.
			CreateMap<DisplacementMagnitude0D, NordevanDisplacementMagnitude0D>()
				.ForMember(x => x.Ux, opt => opt.MapFrom(x => x.Ux.Millimeters))
				.ForMember(x => x.Uy, opt => opt.MapFrom(x => x.Uy.Millimeters))
				.ForMember(x => x.Uz, opt => opt.MapFrom(x => x.Uz.Millimeters))
				.ForMember(x => x.UTotal, opt => opt.MapFrom(x => x.UTotal.Millimeters))
				.ForMember(x => x.Fix, opt => opt.MapFrom(x => x.Fix.Milliradians))
				.ForMember(x => x.Fiy, opt => opt.MapFrom(x => x.Fiy.Milliradians))
				.ForMember(x => x.Fiz, opt => opt.MapFrom(x => x.Fiz.Milliradians));

			// Every quantity member is ignored, so mapping back leaves them unassigned instead of
			// turning the numbers back into units.
			CreateMap<NordevanDisplacementMagnitude0D, DisplacementMagnitude0D>()
				.ForMember(x => x.Ux, opt => opt.Ignore())
				.ForMember(x => x.Uy, opt => opt.Ignore())
				.ForMember(x => x.Uz, opt => opt.Ignore())
				.ForMember(x => x.UTotal, opt => opt.Ignore())
				.ForMember(x => x.Fix, opt => opt.Ignore())
				.ForMember(x => x.Fiy, opt => opt.Ignore())
				.ForMember(x => x.Fiz, opt => opt.Ignore());
			#endregion
		}
	}
}
