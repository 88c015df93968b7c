/*
 * An AutoMapper converter that carries a member thickness between two coordinate types. Each end
 * point is looked up among all items known to the resolution context, so named points have to be
 * mapped before the thickness for the lookup to find them.
 */
using AutoMapper;
using System.Linq;
using GarveNor;
using GarveNor.Extensions;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;

namespace ModelExchanger.Tortetra.Conversion.Implementation.TypeConverters
{
    public class MemberThicknessConverter<TSource,TDestination>
        : ITypeConverter<MemberThickness<TSource>, MemberThickness<TDestination>>
        where TSource : ICoordinate
        where TDestination : ICoordinate
    {
        /// <summary>
        /// Copies the thickness; its points are the already converted point connections of the same names.
        /// </summary>
        public MemberThickness<TDestination> Convert(MemberThickness<TSource> source, MemberThickness<TDestination> destination, ResolutionContext context)
        {
            // A null thickness maps to null rather than to an empty thickness.
            if (source == null)
            {
                return null;
            }

            return new MemberThickness<TDestination>
            {
                Distribution = source.Distribution,
                ThicknessFirst = source.ThicknessFirst,
                PointFirst = FindPoint(source.PointFirst, context),
                ThicknessSecond = source.ThicknessSecond,
                PointSecond = FindPoint(source.PointSecond, context)
            };
        }

        /// <summary>
        /// A point that does not implement IHasName, or whose name matches no destination item,
        /// yields the default value, which is null for reference types; when several items share
        /// the name, the first one wins.
        /// </summary>
        private static TDestination FindPoint(TSource point, ResolutionContext context)
        {
            return point is IHasName named ? context.GetAllItems().OfType<TDestination>().FirstOrDefault(x => ((IHasName)x).Name == named.Name) : default(TDestination);
        }
    }
}
