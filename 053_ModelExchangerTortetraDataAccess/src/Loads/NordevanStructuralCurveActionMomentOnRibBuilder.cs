/*
 * Builds a NordevanStructuralCurveActionMomentOnRib test object that references a rib and a load
 * case, each defaulted from its own builder when this builder is created. Apart from the rib
 * reference type and a moment direction about Y, CreateModel uses the same fixed values as the
 * beam builder, such as Value2 7.3 and points 6.3 and 5 measured absolutely from the start.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralCurveActionMomentOnRibBuilder : BuilderBase<NordevanStructuralCurveActionMomentOnRib, NordevanStructuralCurveActionMomentOnRibBuilder>
    {
        /// <summary>
        /// Only a NordevanStructuralCurveMemberRib is accepted here, so WithReference cannot take a
        /// plain curve member.
        /// </summary>
        private NordevanStructuralCurveMemberRib rib = new NordevanStructuralCurveMemberRibBuilder().Build();
        private NordevanStructuralLoadCase loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override NordevanStructuralCurveActionMomentOnRib CreateModel()
        {
            var model = new NordevanStructuralCurveActionMomentOnRib
            {
                Id = Id,
                Name = Name,
                ReferenceMember = rib,
                LoadCase = loadCase,
                Type = ActionLoadType.WindAuto,
                Direction = MomentDirection.Y,
                Distribution = CurveDistribution.Uniform,
                Value2 = 7.3,
                CoordinateSystem = CoordinateSystem.Gcs,
                Location = Location.OnNegSide,
                CoordinateDefinition = CoordinateDefinition.Absolute,
                Origin = Origin.Start,
                StartPoint = 6.3,
                EndPoint = 5,
                EccentricityEy = 5.3,
                EccentricityEz = 9.3,
            };

            return model;
        }

        /// <summary>
        /// Returning this lets calls chain, for example
        /// WithLoadCase(lc).WithReference(rib).Build().
        /// </summary>
        public NordevanStructuralCurveActionMomentOnRibBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            loadCase = data;
            return this;
        }

        public NordevanStructuralCurveActionMomentOnRibBuilder WithReference(NordevanStructuralCurveMemberRib data)
        {
            rib = data;
            return this;
        }

        protected override string NamePrefix { get; } = "LF";
    }
}
