using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Shared.Models.Interfaces;
using UnitsNet;

namespace ModelExchanger.AnalysisDataModel.DataBuilders.SubTypes
{
    /// <summary>
    /// Builds a member thickness: 200 mm constant unless a WithThickness call sets it.
    /// </summary>
    public class MemberThicknessBuilder<T> : BuilderBase<MemberThickness<T>, MemberThicknessBuilder<T>> where T : ICoordinate
    {
        private MemberThickness<T> thickness = new MemberThickness<T>(Length.FromMillimeters(200));

        protected override string NamePrefix => "TH";

        protected override MemberThickness<T> CreateModel() => new MemberThickness<T>(thickness.Distribution, thickness.ThicknessFirst, thickness.PointFirst, thickness.ThicknessSecond ?? thickness.ThicknessFirst, thickness.PointSecond);

        public MemberThicknessBuilder<T> WithThickness(Length value)
        {
            thickness = new MemberThickness<T>(value);
            return this;
        }

        /// <summary>
        /// A thickness varying from thicknessFirst in pointFirst to thicknessSecond in pointSecond, both in millimetres.
        /// </summary>
        public MemberThicknessBuilder<T> WithThickness(SurfaceDistributionVarying distribution, double thicknessFirst, T pointFirst, double thicknessSecond, T pointSecond)
        {
            thickness = new MemberThickness<T>(distribution, Length.FromMillimeters(thicknessFirst), pointFirst, Length.FromMillimeters(thicknessSecond), pointSecond);
            return this;
        }
    }
}
