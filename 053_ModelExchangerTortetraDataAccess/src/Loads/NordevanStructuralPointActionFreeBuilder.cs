/*
 * Builds NordevanStructuralPointActionFree models in which only the load case can be changed.
 * Type, direction, coordinate system, validity range 1.0 to 3.0, the point (1.5, 2.7, -3.9) and
 * the value are all fixed in CreateModel.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralPointActionFreeBuilder : BuilderBase<NordevanStructuralPointActionFree, NordevanStructuralPointActionFreeBuilder>
    {
        /// <summary>
        /// One default load case is built per builder instance, at construction. It is assigned to
        /// every model from this builder until WithLoadCase replaces it.
        /// </summary>
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override string NamePrefix { get; } = "SPA";

        protected override NordevanStructuralPointActionFree CreateModel()
        {
            NordevanStructuralPointActionFree structuralPointActionFree = new NordevanStructuralPointActionFree();
            structuralPointActionFree.Name = Name;
            structuralPointActionFree.LoadCase = _loadCase;
            structuralPointActionFree.Type = ActionLoadType.Variable;
            structuralPointActionFree.Direction = ActionDirection.PX;
            structuralPointActionFree.CoordinateSystem = CoordinateSystem.GCS;
            structuralPointActionFree.Validity = Validity.Partly;
            structuralPointActionFree.ValidityTo = 3.0;
            structuralPointActionFree.ValidityFrom = 1.0;
            structuralPointActionFree.X = 1.5;
            structuralPointActionFree.Y = 2.7;
            structuralPointActionFree.Z = -3.9;
            structuralPointActionFree.Value = 555698.5643614;
            structuralPointActionFree.Id = Id;
            return structuralPointActionFree;
        }

        /// <summary>
        /// A null argument is stored unchanged and becomes the model's LoadCase.
        /// </summary>
        public NordevanStructuralPointActionFreeBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }
    }
}
