/*
 * Converts rigid cross-links between two curve members from the core analysis model
 * (RelConnectsRigidCross) to NordevanRelConnectsRigidCross and back, using a single AutoMapper map
 * with ReverseMap. Going forward, a note on lost constraint types is attached first. Each of the
 * six core constraints is then split into a stiffness-type enum and a plain double stiffness, and
 * the boundary condition becomes a cross-link type. Going back, the six constraints are rebuilt
 * from the hinge type, the per-axis stiffness type and the double. In both directions, the two
 * members are found by passing their names to the context's SafeGetReferenceObject. The public
 * static helpers hold all value conversions and can be called on their own.
 */
using AutoMapper;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using System;
using System.Linq.Expressions;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.Conversion.Implementation.AutoMapperProfiles.Connections
{
    public class NordevanRelConnectsRigidCrossProfile : Profile
    {
        public NordevanRelConnectsRigidCrossProfile()
        {

            // In the forward map, HingeType is ignored, so the destination keeps whatever
            // HingeType it already has. In the reverse map, Type is ignored, so the boundary
            // condition is not restored when converting back. When a source member is null, the
            // ?.Name lookup passes null to SafeGetReferenceObject. In the reverse direction,
            // HingeType takes precedence over the per-axis stiffness types: a Hinge turns all six
            // constraints Free.
            CreateMap<RelConnectsRigidCross, NordevanRelConnectsRigidCross>()
                .BeforeMap((source, destination, context) =>
                {
                    // The note is built from the source before the members map. It lists each
                    // constraint type that the default branch of ToNordevanConstraintType turns into
                    // Free.
                    destination.SetConversionMsg(ToNordevanMsg(source));
                })
                .ForMember(dest => dest.Member1DMaster,
                    opt => opt.MapFrom<NordevanStructuralCurveMember>((src, dest, member, ctx) =>
                        ctx.SafeGetReferenceObject<NordevanStructuralCurveMember>(src.Member1DMaster?.Name)))
                .ForMember(dest => dest.Member1DSlave,
                    opt => opt.MapFrom<NordevanStructuralCurveMember>((src, dest, member, ctx) =>
                        ctx.SafeGetReferenceObject<NordevanStructuralCurveMember>(src.Member1DSlave?.Name)))
                .ForMember(dest => dest.Type,
                    opt => opt.MapFrom(src => ToNordevanCrossLinkType(src.Type)))
                .ForMember(dest => dest.HingeType,
                    opt => opt.Ignore())
                .ForMember(dest => dest.TranslationTypeX,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.TranslationX.Type)))
                .ForMember(dest => dest.TranslationTypeY,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.TranslationY.Type)))
                .ForMember(dest => dest.TranslationTypeZ,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.TranslationZ.Type)))
                .ForMember(dest => dest.RotationTypeX,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.RotationX.Type)))
                .ForMember(dest => dest.RotationTypeY,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.RotationY.Type)))
                .ForMember(dest => dest.RotationTypeZ,
                    opt => opt.MapFrom(src => ToNordevanConstraintType(src.RotationZ.Type)))
                .ForMember(dest => dest.TranslationX,
                    opt => opt.MapFrom(src => ToNordevanTranslation(src.TranslationX)))
                .ForMember(dest => dest.TranslationY,
                    opt => opt.MapFrom(src => ToNordevanTranslation(src.TranslationY)))
                .ForMember(dest => dest.TranslationZ,
                    opt => opt.MapFrom(src => ToNordevanTranslation(src.TranslationZ)))
                .ForMember(dest => dest.RotationX,
                    opt => opt.MapFrom(src => ToNordevanRotation(src.RotationX)))
                .ForMember(dest => dest.RotationY,
                    opt => opt.MapFrom(src => ToNordevanRotation(src.RotationY)))
                .ForMember(dest => dest.RotationZ,
                    opt => opt.MapFrom(src => ToNordevanRotation(src.RotationZ)))
                .ReverseMap()
                .ForMember(dest => dest.Member1DMaster,
                    opt => opt.MapFrom<StructuralCurveMember>((src, dest, member, ctx) =>
                        ctx.SafeGetReferenceObject<StructuralCurveMember>(src.Member1DMaster?.Name)))
                .ForMember(dest => dest.Member1DSlave,
                    opt => opt.MapFrom<StructuralCurveMember>((src, dest, member, ctx) =>
                        ctx.SafeGetReferenceObject<StructuralCurveMember>(src.Member1DSlave?.Name)))
                .ForMember(dest => dest.Type,
                    opt => opt.Ignore())
                .ForMember(dest => dest.TranslationX,
                    opt => opt.MapFrom(src =>
                        ToCoreTranslation(src.HingeType, src.TranslationTypeX, src.TranslationX)))
                .ForMember(dest => dest.TranslationY,
                    opt => opt.MapFrom(src =>
                        ToCoreTranslation(src.HingeType, src.TranslationTypeY, src.TranslationY)))
                .ForMember(dest => dest.TranslationZ,
                    opt => opt.MapFrom(src =>
                        ToCoreTranslation(src.HingeType, src.TranslationTypeZ, src.TranslationZ)))
                .ForMember(dest => dest.RotationX,
                    opt => opt.MapFrom(src =>
                        ToCoreRotation(src.HingeType, src.RotationTypeX, src.RotationX)))
                .ForMember(dest => dest.RotationY,
                    opt => opt.MapFrom(src =>
                        ToCoreRotation(src.HingeType, src.RotationTypeY, src.RotationY)))
                .ForMember(dest => dest.RotationZ,
                    opt => opt.MapFrom(src =>
                        ToCoreRotation(src.HingeType, src.RotationTypeZ, src.RotationZ)));
        }

        /// <summary>
        /// Returns an empty string for a null input, or when all six constraint types are Locked,
        /// Flexible or Free. Otherwise it returns a header naming the cross-link, followed by one
        /// line per unsupported axis. The labels follow axis order: X is "member 1", Y is "member
        /// 2" and Z is "member cross-link", with "u" for translations and "fi" for rotations. For
        /// example, if only RotationX is unsupported, the text is the header, a newline and one
        /// line ending in "constrain fi member 1 is set to Free.".
        /// </summary>
        public static string ToNordevanMsg(RelConnectsRigidCross core)
        {
            var result = string.Empty;
            if (core == null)
                return result;

            result += ConstraintTypeMsgToNordevan(core.TranslationX.Type, "u member 1");
            result += ConstraintTypeMsgToNordevan(core.TranslationY.Type, "u member 2");
            result += ConstraintTypeMsgToNordevan(core.TranslationZ.Type, "u member cross-link");
            
            result += ConstraintTypeMsgToNordevan(core.RotationX.Type, "fi member 1");
            result += ConstraintTypeMsgToNordevan(core.RotationY.Type, "fi member 2");
            result += ConstraintTypeMsgToNordevan(core.RotationZ.Type, "fi member cross-link");
            
            // Each part is either empty or a full line, so any non-blank result means at least one
            // axis was reported.
            if (!string.IsNullOrWhiteSpace(result))
            {
                return $"RelConnectsRigidCross(Cross-link) {core.Name} is imported with following notes: {Environment.NewLine}{result}";
            }
            return result;
        }

        /// <summary>
        /// Each returned line ends in Environment.NewLine, so ToNordevanMsg can append the results
        /// one after another and get one note per line.
        /// </summary>
        public static string ConstraintTypeMsgToNordevan(ConstraintType type, string propName)
        {
            // These three are the only types ToNordevanConstraintType keeps. Adding a case there
            // without adding it here would report a type as unsupported even though it is kept.
            if (type == ConstraintType.Flexible ||
                type == ConstraintType.Locked ||
                type == ConstraintType.Free)
                return string.Empty;
            // The text says Free because ToNordevanConstraintType's default branch maps every other
            // type to Free.
            return $"{type} is not supported for import, constrain {propName} is set to {ConstraintType.Free}.{Environment.NewLine}";
        }

        /// <summary>
        /// LastNodeModifiable maps to Hinged_v21 and BothNodesNonModifiable maps to Hinged_v22.
        /// Every other condition, including any added to the enum later, falls through to
        /// Both_no_size_change_v22. The reverse map ignores Type, so this conversion is not undone.
        /// </summary>
        public static CrossLinkType ToNordevanCrossLinkType(BoundaryNodeCondition type)
        {
            if (type == BoundaryNodeCondition.LastNodeModifiable)
                return CrossLinkType.Hinged_v21;
            else if (type == BoundaryNodeCondition.BothNodesNonModifiable)
                return CrossLinkType.Hinged_v22;
            else
                return CrossLinkType.Both_no_size_change_v22;
        }

        /// <summary>
        /// A stiffness is written only for Flexible constraints, in newtons per metre; every other
        /// type gives 0. A Flexible constraint with a null stiffness also gives 0. For example,
        /// Flexible at 5 kN/m gives 5000.
        /// </summary>
        public static double ToNordevanTranslation(Constraint<ForcePerLength?, Force?> translation)
        {
            return translation.Type == ConstraintType.Flexible ? translation.Stiffness?.NewtonsPerMeter ?? 0 : 0;
        }

        /// <summary>
        /// Same rule as ToNordevanTranslation, for rotations in newton-metres per radian: Flexible
        /// at 2 kN·m/rad gives 2000, and any other type gives 0.
        /// </summary>
        public static double ToNordevanRotation(Constraint<RotationalStiffness?, Torque?> rotation)
        {
            return rotation.Type == ConstraintType.Flexible ? rotation.Stiffness?.NewtonMetersPerRadian ?? 0 : 0;
        }

        /// <summary>
        /// A Hinge hinge type ignores both type and value and yields Free with zero stiffness.
        /// Otherwise, value is read as newtons per metre, but only when the converted type is
        /// Flexible; Locked or Free keep zero stiffness and drop value. The Force part is always
        /// set to zero, since the Nordevan side carries no value for it. For example, a non-Hinge
        /// link with Flexible and 2500 gives Flexible at 2500 N/m.
        /// </summary>
        public static Constraint<ForcePerLength?, Force?> ToCoreTranslation(CrossLinkLibType hingeType, CrossLinkStiffType type, double value)
        {
            if (hingeType == CrossLinkLibType.Hinge)
            {
                return new Constraint<ForcePerLength?, Force?>(ConstraintType.Free, ForcePerLength.Zero, Force.Zero);
            }
            var coreType = ToCoreConstraintType(type);
            return new Constraint<ForcePerLength?, Force?>(coreType, coreType == ConstraintType.Flexible ? ForcePerLength.FromNewtonsPerMeter(value) : ForcePerLength.Zero, Force.Zero);
        }

        /// <summary>
        /// Mirrors ToCoreTranslation for rotations. Hinge gives Free with zero stiffness.
        /// Otherwise, value becomes N·m/rad only for Flexible, and the Torque part is always zero.
        /// </summary>
        public static Constraint<RotationalStiffness?, Torque?> ToCoreRotation(CrossLinkLibType hingeType, CrossLinkStiffType type, double value)
        {
            if (hingeType == CrossLinkLibType.Hinge)
            {
                return new Constraint<RotationalStiffness?, Torque?>(ConstraintType.Free, RotationalStiffness.Zero, Torque.Zero);
            }
            var coreType = ToCoreConstraintType(type);
            return new Constraint<RotationalStiffness?, Torque?>(coreType, coreType == ConstraintType.Flexible ? RotationalStiffness.From(value, RotationalStiffnessUnit.NewtonMeterPerRadian) : RotationalStiffness.Zero, Torque.Zero);
        }

        /// <summary>
        /// Any type other than Locked or Flexible becomes Free. This loses information, so ToNordevanMsg
        /// reports those cases.
        /// </summary>
        public static CrossLinkStiffType ToNordevanConstraintType(ConstraintType type)
        {
            switch (type)
            {
                case ConstraintType.Locked:
                    return CrossLinkStiffType.Locked;
                case ConstraintType.Flexible:
                    return CrossLinkStiffType.Flexible;
                default:
                    return CrossLinkStiffType.Free;
            }
        }

        /// <summary>
        /// Inverse of ToNordevanConstraintType for Locked and Flexible. Any other
        /// CrossLinkStiffType becomes Free, so these three values survive a round trip unchanged.
        /// </summary>
        public static ConstraintType ToCoreConstraintType(CrossLinkStiffType type)
        {
            switch (type)
            {
                case CrossLinkStiffType.Locked:
                    return ConstraintType.Locked;
                case CrossLinkStiffType.Flexible:
                    return ConstraintType.Flexible;
                default:
                    return ConstraintType.Free;
            }
        }
    }
}
