/*
 * Maps structural cross-sections and their cross-sectional properties in both directions between
 * the analysis data model and the Nordevan exchange model, using AutoMapper. On export, the base
 * StructuralCrossSection map uses its Include calls to send each concrete section type to its own
 * map, and that map sets CrossSectionType. On import, the reverse base map picks the concrete core
 * type from CrossSectionType in ConstructCrossSection and then applies the shared Material rule.
 * Both base maps resolve Material through the resolution context and the injected material name
 * service.
 */
using AutoMapper;
using GarveNor.CodeContracts;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.Conversion.Implementation.Extensions;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;
using System;
using System.Text;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Libraries
{
    /// <summary>
    /// AutoMapperProfile for NORDEVAN StructuralStructuralCrossSection
    /// </summary>
    public sealed class NordevanStructuralStructuralCrossSectionProfile : Profile
    {
        /// <summary>
        /// This field is kept for the lifetime of the profile because the Material lambdas read it
        /// every time a map runs, not only while the constructor registers the maps.
        /// </summary>
        private readonly IMaterialNameService materialNameService;
        /// <summary>
        /// This one converter instance is shared by the manufactured and combination reverse maps
        /// to turn the exchange model's string DescriptionId back into the core DescriptionId.
        /// </summary>
        private readonly NordevanDescriptionIdToCoreDescriptionIdConverter idConverter = new NordevanDescriptionIdToCoreDescriptionIdConverter();

        /// <summary>
        /// Initializes a new instance of the <see cref="NordevanStructuralStructuralCrossSectionProfile"/> class.
        /// </summary>
        /// <param name="materialNameService">The material name service.</param>
        public NordevanStructuralStructuralCrossSectionProfile(IMaterialNameService materialNameService)
        {
            // The service goes through Guard before any map is created, because the Material
            // lambdas below capture it.
            this.materialNameService = Guard.IsNotNull(materialNameService, nameof(materialNameService));

            // This is the export base map. Validating against the destination means every Nordevan
            // member must be mapped or ignored, so GeneralCssDefinitionName, which no core type
            // supplies, is ignored. The Include calls let AutoMapper use the map for the runtime
            // source type while that map keeps this map's Material rule.
            CreateMap<StructuralCrossSection, NordevanStructuralCrossSection>()
                .ValidateMemberList(MemberList.Destination)
                .Include<StructuralParametricCrossSection, NordevanStructuralCrossSection>()
                .Include<StructuralCompoundCrossSection, NordevanStructuralCrossSection>()
                .Include<StructuralManufacturedCrossSection, NordevanStructuralCrossSection>()
                .Include<StructuralCombinationCrossSection, NordevanStructuralCrossSection>()
                .Include<StructuralGeneralCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.Material, opt => opt.MapFrom((source, destination, member, context) => context.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .AddDestinationItemToDictionary();

            // This is the import base map. Every Include target shares one source type, so
            // AutoMapper cannot choose a map by source, and ConstructUsing picks the concrete
            // destination instead.
            CreateMap<NordevanStructuralCrossSection, StructuralCrossSection>()
                .ValidateMemberList(MemberList.Destination)
                .Include<NordevanStructuralCrossSection, StructuralParametricCrossSection>()
                .Include<NordevanStructuralCrossSection, StructuralCompoundCrossSection>()
                .Include<NordevanStructuralCrossSection, StructuralManufacturedCrossSection>()
                .Include<NordevanStructuralCrossSection, StructuralCombinationCrossSection>()
                .Include<NordevanStructuralCrossSection, StructuralGeneralCrossSection>()
                .ForMember(dest => dest.Material, opt => opt.MapFrom((source, destination, member, context) => context.GetMaterialReferenceObject(source.Material, this.materialNameService)))
                .ConstructUsing(ConstructCrossSection)
                .AddDestinationItemToDictionary();

            // Each kind of section gives the exchange model's CrossSectionType, by which it is built again on the way
            // back. Parametric sections keep Shape and Parameters. The after-map converter then adds
            // general-section data to the result, so it runs only after the member mapping is
            // done.
            CreateMap<StructuralParametricCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.CrossSectionType, opt => opt.MapFrom(source => ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.PARAMETRIC))
                .ForMember(dest => dest.FormCode, opt => opt.Ignore())
                .ForMember(dest => dest.DescriptionId, opt => opt.Ignore())
                .ForMember(dest => dest.Profile, opt => opt.Ignore())
                .ForMember(dest => dest.Definition, opt => opt.Ignore())
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .AfterMap<ParametricToGeneralCrossSectionConverter>()
                .ReverseMap();

            // On export, compound sections ignore FormCode, DescriptionId and Definition. They
            // leave Shape, Parameters and Profile to be matched by name.
            CreateMap<StructuralCompoundCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.CrossSectionType, opt => opt.MapFrom(source => ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.COMPOUND))
                .ForMember(dest => dest.FormCode, opt => opt.Ignore())
                .ForMember(dest => dest.DescriptionId, opt => opt.Ignore())
                .ForMember(dest => dest.Definition, opt => opt.Ignore())
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .ReverseMap();

            // Manufactured sections write DescriptionId as its ToString text. The reverse map
            // reads that text back through idConverter with DescriptionId.DEFAULT as the second
            // argument, so a round trip relies on the converter accepting what ToString produced.
            CreateMap<StructuralManufacturedCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.CrossSectionType, opt => opt.MapFrom(source => ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.MANUFACTURED))
                .ForMember(dest => dest.Shape, opt => opt.Ignore())
                .ForMember(dest => dest.Parameters, opt => opt.Ignore())
                .ForMember(dest => dest.DescriptionId, opt => opt.MapFrom(x => x.DescriptionId.ToString()))
                .ForMember(dest => dest.Definition, opt => opt.Ignore())
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(dest => dest.DescriptionId, opt => opt.MapFrom(source => idConverter.Convert(source.DescriptionId, DescriptionId.DEFAULT)));

            // Combination sections handle DescriptionId the same way as manufactured ones. Unlike
            // manufactured sections, they keep Parameters and ignore only Shape, Definition and
            // GeneralCssDefinitionName.
            CreateMap<StructuralCombinationCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.CrossSectionType, opt => opt.MapFrom(source => ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.COMBINATION))
                .ForMember(dest => dest.Shape, opt => opt.Ignore())
                .ForMember(dest => dest.DescriptionId, opt => opt.MapFrom(x => x.DescriptionId.ToString()))
                .ForMember(dest => dest.Definition, opt => opt.Ignore())
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .ReverseMap()
                .ForMember(dest => dest.DescriptionId, opt => opt.MapFrom(source => idConverter.Convert(source.DescriptionId, DescriptionId.DEFAULT)));

            // General sections are the only kind here that maps Definition. They ignore FormCode,
            // DescriptionId, Shape and Parameters.
            CreateMap<StructuralGeneralCrossSection, NordevanStructuralCrossSection>()
                .ForMember(dest => dest.CrossSectionType, opt => opt.MapFrom(source => ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.GENERAL))
                .ForMember(dest => dest.FormCode, opt => opt.Ignore())
                .ForMember(dest => dest.DescriptionId, opt => opt.Ignore())
                .ForMember(dest => dest.Shape, opt => opt.Ignore())
                .ForMember(dest => dest.Parameters, opt => opt.Ignore())
                .ForMember(dest => dest.GeneralCssDefinitionName, opt => opt.Ignore())
                .ReverseMap();

            // Core A is a UnitsNet Area, while Nordevan A is a nullable double in square meters.
            // For example, 0.0125 becomes Area.FromSquareMeters(0.0125), and an Area of 125 cm²
            // goes back as 0.0125. A missing value stays null in both directions rather than
            // becoming zero.
            CreateMap<NordevanCrossSectionalProperties, CrossSectionalProperties>()
                .ForMember(x => x.A, x => x.MapFrom(src => src.A.HasValue ? Area.FromSquareMeters(src.A.Value) : (Area?)null))
                .ReverseMap()
                .ForMember(dest => dest.A, opt => opt.MapFrom(src => src.A.HasValue ? src.A.Value.SquareMeters : default(double?)));
        }

        /// <summary>
        /// The import base map calls this to create its destination. It maps the same source again
        /// with a concrete target type, which runs that kind's reversed map, including Material
        /// through the Include. The base map then maps its own members onto the object returned
        /// here.
        /// </summary>
        private StructuralCrossSection ConstructCrossSection(NordevanStructuralCrossSection crossSection, ResolutionContext context)
        {
            StructuralCrossSection crossSectionResult = null;

            // The switch has no default, so a CrossSectionType value without a case leaves
            // crossSectionResult null.
            switch (crossSection.CrossSectionType)
            {
                case ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.PARAMETRIC:
                    // Parametric import builds a StructuralParametricCrossSection through the
                    // reversed parametric map.
                    crossSectionResult = context.Mapper.Map<StructuralParametricCrossSection>(crossSection);
                    break;

                case ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.MANUFACTURED:
                    // Manufactured import goes through the reverse map that converts DescriptionId
                    // with idConverter.
                    crossSectionResult = context.Mapper.Map<StructuralManufacturedCrossSection>(crossSection);
                    break;

                case ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.COMBINATION:
                    // Combination import uses the same DescriptionId conversion as manufactured
                    // import.
                    crossSectionResult = context.Mapper.Map<StructuralCombinationCrossSection>(crossSection);
                    break;

                case ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.GENERAL:
                    // General import builds a StructuralGeneralCrossSection, which takes
                    // Definition from the exchange model.
                    crossSectionResult = context.Mapper.Map<StructuralGeneralCrossSection>(crossSection);
                    break;

                case ModelExchanger.AnalysisDataModel.Enums.CrossSectionType.COMPOUND:
                    // Compound import builds a StructuralCompoundCrossSection from the reversed
                    // compound map.
                    crossSectionResult = context.Mapper.Map<StructuralCompoundCrossSection>(crossSection);

                    break;
            }

            // This is reached only when no case matched. Throwing here stops an unknown type from
            // producing a null section that the base map would then try to fill.
            if (crossSectionResult == null)
            {
                // The message includes the unmatched enum value so the failing section type can be
                // seen.
                throw new NotSupportedException($"Cross section type '{crossSection.CrossSectionType}' is not supported");
            }

            // When this line is reached, the result is one of the five concrete section types.
            return crossSectionResult;
        }
    }
}
