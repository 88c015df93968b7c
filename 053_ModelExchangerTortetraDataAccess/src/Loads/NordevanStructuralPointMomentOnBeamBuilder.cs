/*
 * Builds NordevanStructuralPointMomentOnBeam models for a replaceable curve member and load case,
 * with a moment about MY of 5.0 and every other setting fixed in CreateModel. The fixed settings
 * match NordevanStructuralPointActionOnBeamBuilder, except that the direction is a MomentDirection
 * rather than an ActionDirection. Like that builder, this one never assigns Type.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralPointMomentOnBeamBuilder : BuilderBase<NordevanStructuralPointMomentOnBeam, NordevanStructuralPointMomentOnBeamBuilder>
    {
        /// <summary>
        /// Both defaults are built once, when this builder is constructed, so models built from one
        /// instance share the same member and load case objects.
        /// </summary>
        private NordevanStructuralCurveMember _ref = new NordevanStructuralCurveMemberBuilder().Build();
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        /// <summary>
        /// "PM" is also the prefix of NordevanStructuralPointMomentOnNodeBuilder, so names alone do not
        /// tell node moments from beam moments.
        /// </summary>
        protected override string NamePrefix { get; } = "PM";

        protected override NordevanStructuralPointMomentOnBeam CreateModel()
        {
            NordevanStructuralPointMomentOnBeam structuralPointMomentOnBeam = new NordevanStructuralPointMomentOnBeam();
            structuralPointMomentOnBeam.Id = Id;
            structuralPointMomentOnBeam.Name = Name;
            structuralPointMomentOnBeam.ReferenceMember = _ref;
            structuralPointMomentOnBeam.LoadCase = _loadCase;
            structuralPointMomentOnBeam.Extent = ExtentOfForceOnBeam.WholeBeam;
            structuralPointMomentOnBeam.Direction = MomentDirection.MY;
            structuralPointMomentOnBeam.CoordinateDefinition = CoordinateDefinition.Coordinate;
            structuralPointMomentOnBeam.Value = 5.0;
            structuralPointMomentOnBeam.Position = 0.0;
            // Position 0.0, Repeat 3 and DeltaX 0.2 are written together, and this builder has no
            // setter for any of them.
            structuralPointMomentOnBeam.Repeat = 3;
            structuralPointMomentOnBeam.DeltaX = 0.2;
            structuralPointMomentOnBeam.CoordinateSystem = CoordinateSystem.GCS;
            return structuralPointMomentOnBeam;
        }

        public NordevanStructuralPointMomentOnBeamBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }

        /// <summary>
        /// Replacing the reference member leaves the load case untouched, because each setter
        /// changes only its own field.
        /// </summary>
        public NordevanStructuralPointMomentOnBeamBuilder WithReference(NordevanStructuralCurveMember data)
        {
            _ref = data;
            return this;
        }
    }
}
