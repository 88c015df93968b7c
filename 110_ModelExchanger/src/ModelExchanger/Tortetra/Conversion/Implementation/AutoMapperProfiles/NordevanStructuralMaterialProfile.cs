namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles
{
#region

using AnalysisDataModel.Libraries;
using GarveNor.CodeContracts;

using AutoMapper;

using global::ModelExchanger.AnalysisDataModel.Libraries;
using global::ModelExchanger.Tortetra.DataAccess.Models.Libraries;

using Tortetra.Conversion.Implementation.Services;

using static GarveNor.CodeContracts.Guard;
using static GarveNor.Extensions.AutoMapperExtensions;

#endregion

    /// <summary>
    /// AutoMapper profile mapping structural materials in both directions between the shared
    /// analysis model and the Nordevan format, converting UnitsNet quantities to plain SI numbers and
    /// back.
    /// </summary>
    public class NordevanStructuralMaterialProfile : Profile
    {
        #region Fields

        private readonly IMaterialNameService materialNameService;

        #endregion

        #region Constructors

        public NordevanStructuralMaterialProfile(IMaterialNameService materialNameService)
        {
            // The name service is required because both maps translate names through it; a null
            // service fails here rather than at mapping time.
            this.materialNameService = Guard.IsNotNull(materialNameService, nameof(materialNameService));
            // Outgoing map: density leaves as kilograms per cubic metre and both moduli as
            // pascals, so the Nordevan side always holds SI values.
            IMappingExpression<StructuralMaterial, NordevanStructuralMaterial> source = this.CreateMap<StructuralMaterial, NordevanStructuralMaterial>()
                .ForMember(
                    x => x.UnitMass,
                    x => x.MapFrom(o => o.UnitMass.KilogramsPerCubicMeter))
                .ForMember(
                    x => x.EModulus,
                    x => x.MapFrom(o => o.EModulus.Pascals))
                .ForMember(
                    x => x.GModulus,
                    x => x.MapFrom(o => o.GModulus.Pascals))
                .ForMember(
                    x => x.Name,
                    opt => opt.MapFrom(src => this.materialNameService.GetNordevanMaterialNameFromAdmMaterial(src.Name, src.Quality)));

            // Registers the destination type with the extension's dictionary, passing null as its
            // argument.
            source.AddDestinationItemToDictionary(null);
            
            // Incoming map: the Nordevan name alone yields both the name and the quality, since the
            // outgoing map merged them into one name.
            IMappingExpression<NordevanStructuralMaterial, StructuralMaterial> other = this.CreateMap<NordevanStructuralMaterial, StructuralMaterial>()
                .ForMember(
                    x => x.UnitMass,
                    x => x.MapFrom(o => new UnitsNet.Density(o.UnitMass, UnitsNet.Units.DensityUnit.KilogramPerCubicMeter)))
                .ForMember(
                    x => x.EModulus,
                    x => x.MapFrom(o => new UnitsNet.Pressure(o.EModulus, UnitsNet.Units.PressureUnit.Pascal)))
                .ForMember(
                    x => x.GModulus,
                    x => x.MapFrom(o => new UnitsNet.Pressure(o.GModulus, UnitsNet.Units.PressureUnit.Pascal)))
                .ForMember(
                    m => m.Quality,
                    opt => opt.MapFrom(
                        src => this.materialNameService.GetAdmMaterialQualityFromNordevanMaterialName(
                            src.Name)))
                .ForMember(
                    m => m.Name,
                    opt => opt.MapFrom(
                        src => this.materialNameService.GetAdmMaterialNameFromNordevanMaterialName(
                            src.Name)))
                .ForMember(
                    m => m.Subtype,
                    opt => opt.Ignore());

            // Registers the reverse direction with the extension's dictionary in the same way as
            // the outgoing map.
            other.AddDestinationItemToDictionary(null);
        }

        #endregion
    }
}
