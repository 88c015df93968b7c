/*
 * Builds 1D structural member models from a cross section, a chain of curves, results and internal
 * nodes, plus many fixed attribute values. The constructor creates three point connections and
 * joins them into three line curves that close a loop: node 0 to 1, 1 to 2, and 2 back to 0.
 * WithNodes or WithCurves replace that loop. CreateModel copies the curves into a new list on
 * every build, while the cross section, results and internal nodes are passed by reference and
 * shared across builds. Setters change LCS type and rotation, eccentricity Ey and parent id, while
 * values such as Type, Layer, Length and Color are constants.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Resources;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.DataBuilders;
using DataModelDataAccess.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanStructuralCurveMemberBuilder
        : BuilderBase<NordevanStructuralCurveMember, NordevanStructuralCurveMemberBuilder>
    {
        /// <summary>
        /// Built once at construction and handed to every model from this builder unless
        /// WithCrossSection replaces it.
        /// </summary>
        private NordevanStructuralCrossSection css =
            new Libraries.NordevanStructuralCrossSectionBuilder().Build();

        private IEnumerable<Curve> curves;

        /// <summary>
        /// Results and internal nodes start as empty collections, so a model gets null here only if
        /// a setter passes null.
        /// </summary>
        private IReadOnlyCollection<NordevanResult1DBase> results =
            new List<NordevanResult1DBase>();
        private IReadOnlyList<NordevanStructuralPointConnection> internalNodes = Array.Empty<NordevanStructuralPointConnection>();
        protected override string NamePrefix => "B";
        private CurveLCSType lcsType = CurveLCSType.CoordinatesVect3d;
        private double lcsRotation = 1.5;

        public NordevanStructuralCurveMemberBuilder()
        {
            // WithXYZ gives all three nodes the coordinates 0,0,0. The curves below index 0 to 2,
            // so the QuickBuild(3) result must hold at least three nodes.
            var nodes = new Structure.NordevanStructuralPointConnectionBuilder().WithXYZ(0,0,0).QuickBuild(3).ToArray();
            // The third line runs from node 2 back to node 0, so the chain ends where it starts.
            curves = new[]
            {
                new Curve(CurveGeometricalShape.Line, new[] { nodes[0], nodes[1] }),
                new Curve(CurveGeometricalShape.Line, new[] { nodes[1], nodes[2] }),
                new Curve(CurveGeometricalShape.Line, new[] { nodes[2], nodes[0] })
            };
        }

        protected override NordevanStructuralCurveMember CreateModel()
        {
            var q = new NordevanStructuralCurveMember
            {
                CrossSection = css,
                Curves = curves.ToList(),
                LCSType = lcsType,
                LCSRotation = lcsRotation,
                LCSVectX = 1.234,
                LCSVectY = 4.567,
                LCSVectZ = 8.901,
                Type = Member1DType.ColumnWall,
                Behaviour = CurveBehaviour.Tensile,
                Layer = "Layer2",
                Length = 5.223,
                Color = 0xFF0000u,
                BucklingLength = "B123",
                SystemLine = CurveAlignment.EccLeftTop,
                EccentricityEy = eccentricityEy,
                EccentricityEz = 0.05,
                Results = results,
                InternalNodes = internalNodes,
                Id = Id,
                Name = Name,
                ParentId = parentId,
                CadModelEccBegY = 1,
                CadModelEccBegZ = 2,
                CadModelEccEndY = 3,
                CadModelEccEndZ = 4,
            };
            return q;
        }

        public NordevanStructuralCurveMemberBuilder WithNodes(IEnumerable<NordevanStructuralPointConnection> nodes, int count)
        {
            // Replaces the default loop with curves from a NordevanCurveBuilder whose node
            // sequence is set to nodes. The count value is passed straight to QuickBuild.
            curves = new NordevanCurveBuilder().WithNodes(nodes).QuickBuild(count);
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithCrossSection(NordevanStructuralCrossSection css)
        {
            this.css = css;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithCurves(IEnumerable<Curve> curves)
        {
            this.curves = curves;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithResults(IReadOnlyCollection<NordevanResult1DBase> results)
        {
            this.results = results;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithInternalNodes(IReadOnlyList<NordevanStructuralPointConnection> value)
        {
            this.internalNodes = value;
            return this;
        }

        /// <summary>
        /// Nullable, so a model has no parent id unless WithParentId sets one.
        /// </summary>
        private Guid? parentId;

        public NordevanStructuralCurveMemberBuilder WithParentId(Guid parentId)
        {
            this.parentId = parentId;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithLCSType(CurveLCSType value)
        {
            this.lcsType = value;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithLCSRotation(double rotation)
        {
            lcsRotation = rotation;
            return this;
        }

        public NordevanStructuralCurveMemberBuilder WithEccentricityEy(double value)
        {
            eccentricityEy = value;
            return this;
        }

        /// <summary>
        /// Declared last but initialized at construction, before any build.
        /// </summary>
        private double eccentricityEy = 0;
    }
}
