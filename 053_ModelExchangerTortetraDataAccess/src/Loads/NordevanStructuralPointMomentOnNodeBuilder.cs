/*
 * Builds NordevanStructuralPointMomentOnNode models for a replaceable point connection and load
 * case. Type Permanent, direction MY, value 5.0 and GCS are fixed in CreateModel. Unlike the
 * point-action-on-node builder, this one sets Type explicitly, so models from it never rely on the
 * model class's starting Type.
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public class NordevanStructuralPointMomentOnNodeBuilder : BuilderBase<NordevanStructuralPointMomentOnNode, NordevanStructuralPointMomentOnNodeBuilder>
    {
        /// <summary>
        /// Defaults are made per builder instance at construction and reused by every model that
        /// instance builds.
        /// </summary>
        private NordevanStructuralPointConnection _point = new NordevanStructuralPointConnectionBuilder().Build();
        private NordevanStructuralLoadCase _loadCase = new NordevanStructuralLoadCaseBuilder().Build();

        protected override string NamePrefix { get; } = "PM";

        protected override NordevanStructuralPointMomentOnNode CreateModel()
        {
            NordevanStructuralPointMomentOnNode structuralPointMomentOnNode = new NordevanStructuralPointMomentOnNode();
            structuralPointMomentOnNode.Id = Id;
            structuralPointMomentOnNode.Name = Name;
            structuralPointMomentOnNode.StructuralReference = _point;
            structuralPointMomentOnNode.LoadCase = _loadCase;
            structuralPointMomentOnNode.Type = ActionLoadType.Permanent;
            structuralPointMomentOnNode.Direction = MomentDirection.MY;
            structuralPointMomentOnNode.Value = 5.0;
            structuralPointMomentOnNode.CoordinateSystem = CoordinateSystem.GCS;
            return structuralPointMomentOnNode;
        }

        /// <summary>
        /// Takes the argument as it is, null included, and returns this builder so calls can be
        /// chained.
        /// </summary>
        public NordevanStructuralPointMomentOnNodeBuilder WithLoadCase(NordevanStructuralLoadCase data)
        {
            _loadCase = data;
            return this;
        }

        public NordevanStructuralPointMomentOnNodeBuilder WithPoint(NordevanStructuralPointConnection data)
        {
            _point = data;
            return this;
        }
    }
}
