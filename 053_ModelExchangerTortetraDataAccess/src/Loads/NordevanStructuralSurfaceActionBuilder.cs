/*
 * Builds NordevanStructuralSurfaceAction models that attach a fixed load (Variable, PX, value
 * 32.0, LCS, TO_DISTRIBUTION_FROM_A_TO_B) to a surface member, a surface region or a surface
 * action distribution. WithSurface, WithRegion and WithDistribution each keep their own reference
 * and set the other two to null, so whichever of them is called last decides the target. Before
 * any of them is called, the surface and distribution defaults are both set and region is null.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralSurfaceActionBuilder : BuilderBase<NordevanStructuralSurfaceAction, NordevanStructuralSurfaceActionBuilder>
    {
        private NordevanStructuralSurfaceMember surface = NordevanStructuralSurfaceMemberBuilder.Create();
        private NordevanStructuralLoadCase loadCase = NordevanStructuralLoadCaseBuilder.Create();
        /// <summary>
        /// Starts null, and only WithRegion sets it to a non-null value.
        /// </summary>
        private NordevanStructuralSurfaceMemberRegion region;
        private NordevanStructuralSurfaceActionDistribution distribution = NordevanStructuralSurfaceActionDistributionBuilder.Create();

        protected override string NamePrefix { get; } = "SF";

        protected override NordevanStructuralSurfaceAction CreateModel()
        {
            NordevanStructuralSurfaceAction structuralSurfaceAction = new NordevanStructuralSurfaceAction();
            structuralSurfaceAction.Id = Id;
            structuralSurfaceAction.Name = Name;
            structuralSurfaceAction.Member2DReference = surface;
            structuralSurfaceAction.LoadCase = loadCase;
            structuralSurfaceAction.Type = ActionLoadType.Variable;
            structuralSurfaceAction.Direction = ActionDirection.PX;
            structuralSurfaceAction.Value = 32.0;
            structuralSurfaceAction.CoordinateSystem = CoordinateSystem.LCS;
            structuralSurfaceAction.Location = Location.TO_DISTRIBUTION_FROM_A_TO_B;
            // Null fields are passed straight through. After WithRegion(r), for example, the model
            // has a region but null Member2DReference and Member2DDistributionReference.
            structuralSurfaceAction.Member2DRegionReference = region;
            structuralSurfaceAction.Member2DDistributionReference = distribution;
            return structuralSurfaceAction;
        }

        public NordevanStructuralSurfaceActionBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            this.loadCase = data;
            return this;
        }

        /// <summary>
        /// Example: WithRegion(r).WithSurface(s) leaves surface s with region and distribution
        /// null. The load case is not affected by any of the three target setters.
        /// </summary>
        public NordevanStructuralSurfaceActionBuilder WithSurface(NordevanStructuralSurfaceMember data)
        {
            this.surface = data;
            this.distribution = null;
            this.region = null;
            return this;
        }

        public NordevanStructuralSurfaceActionBuilder WithRegion(NordevanStructuralSurfaceMemberRegion value)
        {
            region = value;
            surface = null;
            distribution = null;
            return this;
        }

        public NordevanStructuralSurfaceActionBuilder WithDistribution(NordevanStructuralSurfaceActionDistribution value)
        {
            distribution = value;
            region = null;
            surface = null;
            return this;
        }
    }
}
