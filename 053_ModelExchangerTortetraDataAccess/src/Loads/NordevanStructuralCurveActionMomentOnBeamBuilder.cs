/*
 * Builds a NordevanStructuralCurveActionMomentOnBeam test object tied to a curve member and a load
 * case. Both can be replaced through the With methods and are otherwise created once per builder.
 * CreateModel fills the remaining properties with fixed values: a uniform wind-auto moment about
 * X, placed between absolute points measured from the start. Value1 is not assigned here, so only
 * Value2 carries a magnitude.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralCurveActionMomentOnBeamBuilder : BuilderBase<NordevanStructuralCurveActionMomentOnBeam, NordevanStructuralCurveActionMomentOnBeamBuilder>
    {
        /// <summary>
        /// The default member is built when the builder is constructed; WithReference replaces it,
        /// and every later model shares whichever instance is held.
        /// </summary>
        private NordevanStructuralCurveMember referenceMember = new NordevanStructuralCurveMemberBuilder().Build();
        private NordevanStructuralLoadCase referenceLoadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override NordevanStructuralCurveActionMomentOnBeam CreateModel()
        {
            var model = new NordevanStructuralCurveActionMomentOnBeam
            {
                Id = Id,
                Name = Name,
                ReferenceMember = referenceMember,
                LoadCase = referenceLoadCase,
                Type = ActionLoadType.WindAuto,
                Direction = MomentDirection.X,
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
        /// Only the load case changes; the member reference stays as set or as defaulted.
        /// </summary>
        public NordevanStructuralCurveActionMomentOnBeamBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            referenceLoadCase = data;
            return this;
        }

        public NordevanStructuralCurveActionMomentOnBeamBuilder WithReference(NordevanStructuralCurveMember data)
        {
            referenceMember = data;
            return this;
        }

        protected override string NamePrefix { get; } = "LM1";
    }
}
