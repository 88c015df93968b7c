/*
 * Builds NordevanStructuralSurfaceActionFree models, each a load over a boundary given as
 * coordinate curves and tied to a load case. The load case, the curves and the load definition can
 * be replaced. Type Variable, direction PX, LCS, location and the partial validity range 1.1 to
 * 56.89 are fixed in CreateModel. Each model receives the very objects the builder holds in its
 * fields; no copies are made here.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using UnitsNet;
using UnitsNet.Units;
using ModelExchanger.Shared.Models.Loads;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralSurfaceActionFreeBuilder : BuilderBase<NordevanStructuralSurfaceActionFree, NordevanStructuralSurfaceActionFreeBuilder>
    {
        /// <summary>
        /// Built when this builder is constructed and assigned to every model it builds until
        /// WithLoadCase replaces it.
        /// </summary>
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();
        /// <summary>
        /// The default boundary is a single curve from NordevanCoordinateCurveBuilder. The array is
        /// shared by every model this builder produces.
        /// </summary>
        private IEnumerable<NordevanCoordinateCurve> _edges = new[] { new NordevanCoordinateCurveBuilder().Build() };
        /// <summary>
        /// The default load is uniform, 15 kN/m² expressed as a UnitsNet Pressure. Like the other
        /// defaults, it is one object per builder instance, handed to each model.
        /// </summary>
        private StructuralSurfaceActionFreeLoadShared<NordevanCoordinate> load = new StructuralSurfaceActionFreeLoadSharedUniform<NordevanCoordinate>(new Pressure(15, PressureUnit.KilonewtonPerSquareMeter));

        protected override string NamePrefix { get; } = "SFF";

        protected override NordevanStructuralSurfaceActionFree CreateModel()
        {
            NordevanStructuralSurfaceActionFree structuralSurfaceActionFree = new NordevanStructuralSurfaceActionFree();
            structuralSurfaceActionFree.Id = Id;
            structuralSurfaceActionFree.Name = Name;
            structuralSurfaceActionFree.LoadCase = _loadCase;
            structuralSurfaceActionFree.Type = ActionLoadType.Variable;
            structuralSurfaceActionFree.Direction = ActionDirection.PX;
            structuralSurfaceActionFree.CoordinateSystem = CoordinateSystem.LCS;
            structuralSurfaceActionFree.Location = Location.TO_DISTRIBUTION_FROM_A_TO_B;
            structuralSurfaceActionFree.Validity = Validity.Partly;
            structuralSurfaceActionFree.ValidityFrom = 1.1;
            structuralSurfaceActionFree.ValidityTo = 56.89;
            structuralSurfaceActionFree.LoadDefinition = load;
            structuralSurfaceActionFree.Curves = _edges;
            return structuralSurfaceActionFree;
        }

        public NordevanStructuralSurfaceActionFreeBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            this._loadCase = data;
            return this;
        }

        /// <summary>
        /// The sequence is stored as given, with no copy, count check or null check. An empty or
        /// null argument reaches the model's Curves unchanged, and a lazy sequence is not
        /// enumerated here.
        /// </summary>
        public NordevanStructuralSurfaceActionFreeBuilder WithCurves(IEnumerable<NordevanCoordinateCurve> edges)
        {
            _edges = edges;
            return this;
        }

        /// <summary>
        /// Accepts any shared load definition over NordevanCoordinate, not just the uniform default.
        /// </summary>
        public NordevanStructuralSurfaceActionFreeBuilder WithLoad(StructuralSurfaceActionFreeLoadShared<NordevanCoordinate> load)
        {
            this.load = load;
            return this;
        }
    }
}
