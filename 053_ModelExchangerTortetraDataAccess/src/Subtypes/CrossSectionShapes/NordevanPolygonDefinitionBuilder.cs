/*
 * Builds polygon definitions for cross-section shapes from a material and a list of 2D points. The
 * default material comes from NordevanMaterialBuilder, and the default points come from
 * Point2DBuilder through QuickCreate(5). Both are made when the builder is constructed. Overlap is
 * fixed at 255 for every model, and the builder's Name is not copied into the model.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Subtypes.CrossSectionShape;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Subtypes.CrossSectionShapes
{
    using System.Collections.Generic;
    using GarveNor.DataBuilders;

    using Models.Libraries;
    using Models.Subtypes.CrossSectionShape;

    using AnalysisDataModel.Subtypes.CrossSectionShape;

    using ModelExchanger.AnalysisDataModel.DataBuilders.SubTypes.CrossSectionShape;
    using ModelExchanger.Tortetra.DataAccess.DataBuilders.Libraries;

    public class NordevanPolygonDefinitionBuilder : BuilderBase<NordevanPolygonDefinition, NordevanPolygonDefinitionBuilder>
    {
        private NordevanStructuralMaterial material =
            BuilderBase<NordevanStructuralMaterial, NordevanMaterialBuilder>.Create();
        private IReadOnlyList<Point2D> points =
            BuilderBase<Point2D, Point2DBuilder>.QuickCreate(5);

        protected override string NamePrefix
        {
            get => "POL";
        }

        protected override NordevanPolygonDefinition CreateModel()
        {
            return new NordevanPolygonDefinition
            {
                Material = material,
                Overlap = 255,
                Points = points
            };
        }

        public NordevanPolygonDefinitionBuilder WithMaterial(NordevanStructuralMaterial value)
        {
            material = value;
            return this;
        }

        /// <summary>
        /// The array is stored directly as the IReadOnlyList field without copying, so changing its
        /// elements later also changes the points of models already built.
        /// </summary>
        public NordevanPolygonDefinitionBuilder WithPoints(Point2D[] value)
        {
            points = value;
            return this;
        }
    }
}
