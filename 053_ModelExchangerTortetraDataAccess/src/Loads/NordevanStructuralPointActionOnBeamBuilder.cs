/*
 * Builds NordevanStructuralPointActionOnBeam models attached to a curve member and a load case,
 * both of which can be replaced. Everything else is fixed in CreateModel: value 5.0, Position 0.0,
 * Repeat 3, DeltaX 0.2, whole-beam extent, coordinate definition and GCS. These fixed values match
 * NordevanStructuralPointMomentOnBeamBuilder, except that this builder uses an ActionDirection.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralPointActionOnBeamBuilder : BuilderBase<NordevanStructuralPointActionOnBeam, NordevanStructuralPointActionOnBeamBuilder>
    {
        /// <summary>
        /// The default reference member and load case are created by nested builders once, when
        /// this builder is constructed. Every model from this instance shares them.
        /// </summary>
        private NordevanStructuralCurveMember _ref = new NordevanStructuralCurveMemberBuilder().Build();
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override string NamePrefix { get; } = "BF";

        protected override NordevanStructuralPointActionOnBeam CreateModel()
        {
            NordevanStructuralPointActionOnBeam structuralPointActionOnBeam = new NordevanStructuralPointActionOnBeam();
            // Type is never assigned in this method, so it stays at whatever the model class
            // starts with.
            structuralPointActionOnBeam.Id = Id;
            structuralPointActionOnBeam.Name = Name;
            structuralPointActionOnBeam.ReferenceMember = _ref;
            structuralPointActionOnBeam.LoadCase = _loadCase;
            structuralPointActionOnBeam.Extent = ExtentOfForceOnBeam.WholeBeam;
            structuralPointActionOnBeam.Direction = ActionDirection.PX;
            structuralPointActionOnBeam.CoordinateDefinition = CoordinateDefinition.Coordinate;
            structuralPointActionOnBeam.Value = 5.0;
            structuralPointActionOnBeam.Position = 0.0;
            structuralPointActionOnBeam.Repeat = 3;
            structuralPointActionOnBeam.DeltaX = 0.2;
            structuralPointActionOnBeam.CoordinateSystem = CoordinateSystem.GCS;
            return structuralPointActionOnBeam;
        }

        public NordevanStructuralPointActionOnBeamBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }

        public NordevanStructuralPointActionOnBeamBuilder WithReference(NordevanStructuralCurveMember data)
        {
            // Only the reference member changes; the load case field is untouched, and null is
            // stored as given.
            _ref = data;
            return this;
        }
    }
}
