//CSUPPRESS: MaximumMethodCount 1
using System;
using System.Collections.Generic;
using System.Linq;
using ModelExchanger.AnalysisDataModel.DataBuilders.SubTypes;
using ModelExchanger.AnalysisDataModel.Subtypes;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using UnitsNet;
using UnitsNet.Units;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public sealed class NordevanStructuralSurfaceMemberBuilder : BuilderBase<NordevanStructuralSurfaceMember, NordevanStructuralSurfaceMemberBuilder>
    {
        #region Overrides of BuilderBase<NordevanStructuralSurfaceMember>

        protected override string NamePrefix { get; } = "S";

        /// <summary>
        /// A NordevanMaterialBuilder is built once per surface builder, and every member built
        /// shares that material object unless WithMaterial replaces it.
        /// </summary>
        private NordevanStructuralMaterial _material = new NordevanMaterialBuilder().Build();
        
        private IEnumerable<Curve> _edges;

        /// <summary>
        /// The default thickness also comes from the static Create once per builder instance and is
        /// reused by every build.
        /// </summary>
        private MemberThickness<NordevanStructuralPointConnection> thickness = BuilderBase<MemberThickness<NordevanStructuralPointConnection>, MemberThicknessBuilder<NordevanStructuralPointConnection>>.Create();
        
        /// <summary>
        /// Starts as an empty array rather than null, so a member built without WithInternalNodes
        /// has no internal nodes.
        /// </summary>
        private IReadOnlyList<NordevanStructuralPointConnection> internalNodes = Array.Empty<NordevanStructuralPointConnection>();

        /// <summary>
        /// Stays null unless WithParentId is called; CreateModel passes the value through
        /// unchanged.
        /// </summary>
        private Guid? parentId; 

        public NordevanStructuralSurfaceMemberBuilder()
        {
            // Gets a closed triangle of three nodes from QuickBuild, which is assumed to yield at
            // least three; with fewer, the indexing below throws IndexOutOfRangeException.
            var nodes = new NordevanStructuralPointConnectionBuilder()
                            .WithXYZ(0.0, 0.0, 0.0)
                            .QuickBuild(3, 1)
                            .ToArray();
            // Three lines join nodes 0-1, 1-2 and 2-0, so the outline ends where it starts.
            _edges = new[]
                         {
                             new Curve(
                                 CurveGeometricalShape.Line,
                                 new[] { nodes[0], nodes[1] }),
                             new Curve(
                                 CurveGeometricalShape.Line,
                                 new[] { nodes[1], nodes[2] }),
                             new Curve(
                                 CurveGeometricalShape.Line,
                                 new[] { nodes[2], nodes[0] })
                         };
        }

        /// <summary>
        /// Apart from Name, Id and the builder fields, every value here is fixed, so all members
        /// from one builder agree on type, behaviour, layer, alignment, eccentricity, colour and
        /// local axis settings.
        /// </summary>
        protected override NordevanStructuralSurfaceMember CreateModel()
        {
            return new NordevanStructuralSurfaceMember
                       {
                           Name = Name, Material = _material, Type = Member2DType.Membrane,
                           Behaviour = Member2DBehaviour.Stochastic, Layer = "Layer 2", Thickness = thickness,
                           Alignment = Member2DAlignment.Top, EccentricityEz = 0.008, Color = 16711680,
                           Shape = 0, LCSType = Member2DLCSType.EulerAnglesRotZY, LCSRotation = 1, LCSVectX = 2,
                           LCSVectY = 3, LCSVectZ = 4, Edges = _edges, Id = Id, InternalNodes = internalNodes,
                           ParentId = parentId,
                       };
        }


        #endregion

        /// <summary>
        /// Replaces the current edges with the curves QuickBuild makes from the given nodes; count
        /// is passed straight to QuickBuild.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithNodes(IEnumerable<NordevanStructuralPointConnection> nodes, int count)
        {
            _edges = new NordevanCurveBuilder().WithNodes(nodes).QuickBuild(count, 1);
            return this;
        }

        /// <summary>
        /// A null material leaves the previous one in place instead of clearing it. WithCurves
        /// below follows the same rule.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithMaterial(NordevanStructuralMaterial material)
        {
            _material = material ?? _material;
            return this;
        }

        public NordevanStructuralSurfaceMemberBuilder WithCurves(IEnumerable<Curve> edges)
        {
            _edges = edges ?? _edges;
            return this;
        }

        /// <summary>
        /// Assigns the value as given, with no null check, unlike WithMaterial and WithCurves.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithThickness(MemberThickness<NordevanStructuralPointConnection> value)
        {
            thickness = value;
            return this;
        }

        /// <summary>
        /// The double is read as meters: 0.25 becomes a Length of 0.25 m, which a new
        /// MemberThicknessBuilder wraps in a new thickness.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithThickness(double value)
        {
            thickness = MemberThicknessBuilder<NordevanStructuralPointConnection>.Setup().WithThickness(new Length(value, LengthUnit.Meter)).Build();
            return this;
        }

        /// <summary>
        /// Overwrites the empty default directly, so null gives models null internal nodes.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithInternalNodes(IReadOnlyList<NordevanStructuralPointConnection> value)
        {
            internalNodes = value;
            return this;
        }


        /// <summary>
        /// Once set, the parent id cannot be cleared back to null through this builder.
        /// </summary>
        public NordevanStructuralSurfaceMemberBuilder WithParentId(Guid parentId)
        {
            this.parentId = parentId;
            return this;
        }
    }
}
