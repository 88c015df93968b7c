/*
 * Builds NordevanStructuralPointActionOnNode models tied to a point connection and a load case,
 * both replaceable through WithPoint and WithLoadCase. Direction PX, value 5.0 and GCS are fixed.
 * NordevanStructuralPointMomentOnNodeBuilder has the same two setters; by contrast, this builder
 * uses an action direction and leaves Type unassigned.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralPointActionOnNodeBuilder : BuilderBase<NordevanStructuralPointActionOnNode, NordevanStructuralPointActionOnNodeBuilder>
    {
        /// <summary>
        /// The default point connection and load case come from nested builders run at
        /// construction. Each model from this instance shares these same two objects until they are
        /// replaced.
        /// </summary>
        private NordevanStructuralPointConnection _point = new NordevanStructuralPointConnectionBuilder().Build();
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override string NamePrefix { get; } = "F";

        protected override NordevanStructuralPointActionOnNode CreateModel()
        {
            // No Type is set here, so the model keeps whatever default
            // NordevanStructuralPointActionOnNode gives it.
            NordevanStructuralPointActionOnNode structuralPointActionOnNode = new NordevanStructuralPointActionOnNode();
            structuralPointActionOnNode.Id = Id;
            structuralPointActionOnNode.Name = Name;
            structuralPointActionOnNode.StructuralReference = _point;
            structuralPointActionOnNode.LoadCase = _loadCase;
            structuralPointActionOnNode.Direction = ActionDirection.PX;
            structuralPointActionOnNode.Value = 5.0;
            structuralPointActionOnNode.CoordinateSystem = CoordinateSystem.GCS;
            return structuralPointActionOnNode;
        }

        public NordevanStructuralPointActionOnNodeBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }

        /// <summary>
        /// Stores the argument as given, null included, and the model then receives it as
        /// StructuralReference.
        /// </summary>
        public NordevanStructuralPointActionOnNodeBuilder WithPoint(NordevanStructuralPointConnection data)
        {
            _point = data;
            return this;
        }
    }
}
