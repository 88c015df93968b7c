/*
 * Provides AutoMapper helpers for mapping between Nordevan objects and analysis-model objects.
 * MapConstraint configures a member to be built from two source accessors. The two
 * GetMaterialReferenceObject overloads, one per direction, translate a material name through
 * IMaterialNameService and look the translated name up as a reference object in the current
 * resolution context.
 */
using System;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.Conversion.Implementation.Services;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Subtypes;
using AutoMapper;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;

namespace ModelExchanger.Tortetra.Conversion.Implementation.Extensions
{
    public static class NordevanAutoMapperExtensions
    {
        /// <summary>
        /// Maps to constraint.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="getConstraintTypeFunc">Gets the constraint type from the source.</param>
        /// <param name="getStiffnessFunc">Gets the stiffness from the source.</param>
        public static void MapConstraint<TSource, TDestination, TMember, TUnit>(
            this IMemberConfigurationExpression<TSource, TDestination, TMember> options,
            Func<TSource, ConstraintType> getConstraintTypeFunc, Func<TSource, TUnit> getStiffnessFunc
        )
            where TSource : INordevanObject
            where TDestination : IAnalysisObject
            where TMember : Constraint<TUnit>
        {
            // The destination object and its current member value are not used; every mapping
            // creates a new Constraint from the type and stiffness read from the source.
            options.MapFrom((TSource src, TDestination dest, TMember member, ResolutionContext ctx) =>
            {
                ConstraintType constraintType = getConstraintTypeFunc(src);
                TUnit stiffness = getStiffnessFunc(src);
                var constraint = new Constraint<TUnit>(constraintType, stiffness);
                return constraint;
            });
        }

        /// <summary>
        /// Gets the material reference object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="material">The material.</param>
        /// <returns></returns>
        public static NordevanStructuralMaterial GetMaterialReferenceObject(this ResolutionContext context,
            StructuralMaterial material, IMaterialNameService materialNameService)
        {
            // The ADM side passes both name and quality to the name service, while the reverse
            // overload passes only the Nordevan name. A null material throws here, because Name is
            // read before any lookup.
            string nordevanMaterialName =
                materialNameService.GetNordevanMaterialNameFromAdmMaterial(material.Name, material.Quality);
            // The translated name is the lookup key, so the matching material must already be
            // known to the context under that name; the same holds for the reverse overload below.
            return context.GetReferenceObject<NordevanStructuralMaterial>(nordevanMaterialName);
        }
        
        /// <summary>
        /// Gets the material reference object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="material">The material.</param>
        /// <returns></returns>
        public static StructuralMaterial GetMaterialReferenceObject(this ResolutionContext context,
            NordevanStructuralMaterial material, IMaterialNameService materialNameService)
        {
            string admMaterialName = materialNameService.GetAdmMaterialNameFromNordevanMaterialName(material.Name);
            return context.GetReferenceObject<StructuralMaterial>(admMaterialName);
        }
    }
}
