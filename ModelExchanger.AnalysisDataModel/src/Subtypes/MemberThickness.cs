/*
 * A surface member's thickness, generic over the point type, so the same class works with model
 * nodes or with free Coordinates.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.Subtypes
{
    /// <summary>
    /// Thickness of a surface member: constant, or varying linearly from ThicknessFirst in PointFirst to
    /// ThicknessSecond in PointSecond.
    /// </summary>
    public class MemberThickness<T> where T : ICoordinate
    {
        public MemberThickness()
        {
        }

        /// <summary>
        /// A constant thickness sets only ThicknessFirst. ThicknessSecond stays null and both
        /// points stay default(T).
        /// </summary>
        public MemberThickness(Length thickness)
        {
            Distribution = SurfaceDistributionVarying.Constant;
            ThicknessFirst = thickness;
        }

        /// <summary>
        /// The distribution is stored as given without being checked against the other arguments,
        /// so passing Constant here still stores second values.
        /// </summary>
        public MemberThickness(SurfaceDistributionVarying distribution, Length thicknessFirst, T pointFirst, Length thicknessSecond, T pointSecond)
        {
            Distribution = distribution;
            ThicknessFirst = thicknessFirst;
            PointFirst = pointFirst;
            ThicknessSecond = thicknessSecond;
            PointSecond = pointSecond;
        }

        public SurfaceDistributionVarying Distribution { get; set; }

        public Length ThicknessFirst { get; set; }

        public T PointFirst { get; set; }

        /// <summary>
        /// Nullable, unlike ThicknessFirst, because a constant thickness has no second value.
        /// </summary>
        public Length? ThicknessSecond { get; set; }

        public T PointSecond { get; set; }
    }
}
