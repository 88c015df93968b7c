/*
 * Builds a NordevanStructuralCurveActionFree test object in which only the load case and the curve
 * list can be swapped, while CreateModel sets every other property to a fixed value. Id and Name
 * come from the base builder. The two fields start as defaults built when the builder is created,
 * and each model receives them by reference.
 */
using System.Collections.Generic;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using DataModelDataAccess.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralCurveActionFreeBuilder : BuilderBase<NordevanStructuralCurveActionFree, NordevanStructuralCurveActionFreeBuilder>
    {
        /// <summary>
        /// Built once per builder instance, so every model from the same builder points at this
        /// same load case object until WithLoadCase replaces it.
        /// </summary>
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();
        /// <summary>
        /// The default list holds exactly one default curve; WithCurves swaps the whole sequence,
        /// and the model receives that same sequence rather than a copy.
        /// </summary>
        private IEnumerable<NordevanCoordinateCurve> _edges = new[] { new NordevanCoordinateCurveBuilder().Build() };

        protected override NordevanStructuralCurveActionFree CreateModel()
        {
            var model = new NordevanStructuralCurveActionFree
            {
                Id = Id,
                Name = Name,
                LoadCase = _loadCase,
                Type = ActionLoadType.Dead,
                Direction = ActionDirection.X,
                CoordinateSystem = CoordinateSystem.Gcs,
                Location = Location.OnProjected,
                Value1 = 32.4,
                Value2 = 62.6,
                Validity = Validity.Between,
                ValidityTo = 3,
                ValidityFrom = 1,
                Distribution = CurveDistribution.Uniform,
                Curves = _edges
            };

            return model;
        }

        public NordevanStructuralCurveActionFreeBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }

        public NordevanStructuralCurveActionFreeBuilder WithCurves(IEnumerable<NordevanCoordinateCurve> edges)
        {
            _edges = edges;
            return this;
        }

        protected override string NamePrefix { get; } = "SFF";
    }
}
