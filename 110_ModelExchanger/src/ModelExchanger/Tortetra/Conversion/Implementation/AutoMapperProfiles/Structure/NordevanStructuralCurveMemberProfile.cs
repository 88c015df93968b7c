/*
 * Maps structural curve members between the analysis data model and the Nordevan model in both
 * directions with AutoMapper. Cross sections and arbitrary definitions are resolved by name
 * through the mapping context rather than copied. Local coordinate system fields are skipped
 * during member mapping and filled afterwards by dedicated converters. Eccentricities are
 * reshaped: the analysis pair per axis collapses to one value, and the structural begin/end values
 * travel with an eccentricity type flag that the reverse map uses to restore equal ends.
 */
using System;
using System.Linq;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Extensions;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Structure
{
    /// <summary>
    /// Registers the forward and reverse maps in its constructor; it keeps no state of its own.
    /// </summary>
    public class NordevanStructuralCurveMemberProfile : AutoMapper.Profile
    {
        public NordevanStructuralCurveMemberProfile()
        {
            // The five LCS members are ignored here because the AfterMap converter writes them
            // from the source's LCSAdjustment. Each analysis eccentricity takes the larger of
            // begin and end in meters, so begin 0.1 and end 0.3 give 0.3.
            CreateMap<StructuralCurveMember, NordevanStructuralCurveMember>()
                .ForMember(x => x.ArbitraryDefinition, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<NordevanStructuralCurveMemberVarying>(source.ArbitraryDefinition?.Name)))
                .ForMember(x => x.CrossSection, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetReferenceObject<NordevanStructuralCrossSection>(source.CrossSection.Name)))

                .ForMember(x => x.LCSType, y => y.Ignore())
                .ForMember(x => x.LCSRotation, y => y.Ignore())
                .ForMember(x => x.LCSVectX, y => y.Ignore())
                .ForMember(x => x.LCSVectY, y => y.Ignore())
                .ForMember(x => x.LCSVectZ, y => y.Ignore())
                .ForMember(instance => instance.EccentricityEy, opt => opt.MapFrom(src => Math.Max(src.AnalysisEccentricityYBegin.Meters, src.AnalysisEccentricityYEnd.Meters)))
                .ForMember(instance => instance.EccentricityEz, opt => opt.MapFrom(src => Math.Max(src.AnalysisEccentricityZBegin.Meters, src.AnalysisEccentricityZEnd.Meters)))
                .ForMember(instance => instance.CadModelEccType, y => y.Ignore())
                .ForMember(instance => instance.CadModelEccBegY, opt => opt.MapFrom(src => src.StructuralEccentricityYBegin))
                .ForMember(instance => instance.CadModelEccBegZ, opt => opt.MapFrom(src => src.StructuralEccentricityZBegin))
                .ForMember(instance => instance.CadModelEccEndY, opt => opt.MapFrom(src => src.StructuralEccentricityYEnd))
                .ForMember(instance => instance.CadModelEccEndZ, opt => opt.MapFrom(src => src.StructuralEccentricityZEnd))

                .AfterMap((source, destination, context) =>
                {
                    if (source is null) return;
                    // When LCSAdjustment is null the general-LCS flag falls back to false and the
                    // null adjustment is still passed to the converter.
                    new LCSAdjustmentToStructuralMemberConverter<CurveLCSType>(source.LCSAdjustment?.LCS.IsGeneral() ?? false).Convert(source.LCSAdjustment, destination);

                    // Runs after member mapping, so the resolved arbitrary definition exists and
                    // can be linked back to this member's Id.
                    if (destination.ArbitraryDefinition != null) destination.ArbitraryDefinition.ParentBeamId = source.Id;

                    // MANUAL is the default, replaced by NONE only when begin equals end on both
                    // the Y and Z axes.
                    destination.CadModelEccType = CadBeamEccTypeTag.MANUAL;
                    if (source.StructuralEccentricityYBegin == source.StructuralEccentricityYEnd && source.StructuralEccentricityZBegin == source.StructuralEccentricityZEnd)
                    {
                        destination.CadModelEccType = CadBeamEccTypeTag.NONE;
                    }
                })
                .AddDestinationItemToDictionary()
                .ReverseMap()

                .ForMember(x => x.ArbitraryDefinition, opt => opt.MapFrom((source, dest, member, ctx) => ctx.SafeGetReferenceObject<StructuralCurveMemberVarying>(source.ArbitraryDefinition?.Name)))
                .ForMember(x => x.CrossSection, opt => opt.MapFrom((source, dest, member, ctx) => ctx.GetDerivedReferenceObject<StructuralCrossSection>(source.CrossSection.Name)))
                .ForMember(x => x.LCSAdjustment, opt => opt.MapFrom((source, dest, member, ctx) => new StructuralMemberToLCSAdjustmentConverter<CurveLCSType>(source?.LCSType.IsGeneral() ?? false).Convert(source, member)))

                .ForMember(instance => instance.AnalysisEccentricityYBegin, opt => opt.MapFrom(src => src.EccentricityEy))
                .ForMember(instance => instance.AnalysisEccentricityYEnd, opt => opt.MapFrom(src => src.EccentricityEy))
                .ForMember(instance => instance.AnalysisEccentricityZBegin, opt => opt.MapFrom(src => src.EccentricityEz))
                .ForMember(instance => instance.AnalysisEccentricityZEnd, opt => opt.MapFrom(src => src.EccentricityEz))
                .ForMember(instance => instance.StructuralEccentricityYBegin, opt => opt.MapFrom(src => src.CadModelEccBegY))
                .ForMember(instance => instance.StructuralEccentricityZBegin, opt => opt.MapFrom(src => src.CadModelEccBegZ))
                .ForMember(instance => instance.StructuralEccentricityYEnd, opt => opt.MapFrom(src => src.CadModelEccEndY))
                .ForMember(instance => instance.StructuralEccentricityZEnd, opt => opt.MapFrom(src => src.CadModelEccEndZ))

                .AfterMap((source, destination, context) =>
                {
                    if (source is null) return;
                    // With NONE the end eccentricities are overwritten with the begin values, read
                    // as meters, whatever the CadModelEccEnd members held.
                    if (source.CadModelEccType == CadBeamEccTypeTag.NONE)
                    {
                        destination.StructuralEccentricityYEnd = Length.From(source.CadModelEccBegY, LengthUnit.Meter);
                        destination.StructuralEccentricityZEnd = Length.From(source.CadModelEccBegZ, LengthUnit.Meter);
                    }
                })
                .AddDestinationItemToDictionary();
        }
    }
}
