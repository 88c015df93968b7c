/*
 * Describes a support at a point node. StructuralReference names the point connection it sits on.
 * Six pairs of properties give a constraint type and a stiffness for translation and for rotation
 * along X, Y and Z. The Resembles attribute links the class to StructuralPointSupport in the
 * analysis data model, and DependsOn lists the node, member, opening, region and internal node
 * types.
 */
using GarveNor.Attributes;
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Base;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace ModelExchanger.Tortetra.DataAccess.Models.Model
{
    [NordevanClass("1CBCA4DE-355B-40F7-A91D-8EFD26A6404D")]
    [DependsOn(typeof(NordevanStructuralPointConnection),
               typeof(NordevanStructuralCurveMember),
               typeof(NordevanStructuralSurfaceMember),
               typeof(NordevanStructuralSurfaceMemberOpening),
               typeof(NordevanStructuralSurfaceMemberRegion),
               typeof(NordevanStructuralPointConnectionAsInternalNode))]
    [Resembles(typeof(ModelExchanger.AnalysisDataModel.StructuralElements.StructuralPointSupport))]
    public class NordevanStructuralPointSupportNode : NordevanBaseElement, IHasNordevanRotation, IHasNordevanTranslation, IHasGeomReferenceOnStructuralPointConnection
    {
        /// <summary>
        /// A required geometry reference: the attribute takes no argument, unlike the rib's
        /// Member2D, and the property is not nullable.
        /// </summary>
        [NordevanGeomReference]
        public NordevanStructuralPointConnection StructuralReference { get; set; }
  
        /// <summary>
        /// Each axis pairs a ConstraintType with a stiffness held as a plain double with no unit
        /// attached.
        /// </summary>
        [NordevanProperty("49F8018F-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationXType { get; set; }

        [NordevanProperty("49F80190-A4E5-11d4-A43A-000000000000")]
        public double TranslationXStiffness { get; set; }

        [NordevanProperty("49F80192-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationYType { get; set; }

        [NordevanProperty("49F80193-A4E5-11d4-A43A-000000000000")]
        public double TranslationYStiffness { get; set; }

        [NordevanProperty("49F80195-A4E5-11d4-A43A-000000000000")]
        public ConstraintType TranslationZType { get; set; }

        [NordevanProperty("49F80196-A4E5-11d4-A43A-000000000000")]
        public double TranslationZStiffness { get; set; }

        /// <summary>
        /// The rotation block mirrors the translation block above, in the same X, Y, Z order and
        /// with the same type-then-stiffness pairing.
        /// </summary>
        [NordevanProperty("49F80198-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationXType { get; set; }

        [NordevanProperty("49F80199-A4E5-11d4-A43A-000000000000")]
        public double RotationXStiffness { get; set; }

        [NordevanProperty("49F8019B-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationYType { get; set; }

        [NordevanProperty("49F8019C-A4E5-11d4-A43A-000000000000")]
        public double RotationYStiffness { get; set; }

        [NordevanProperty("49F8019E-A4E5-11d4-A43A-000000000000")]
        public ConstraintType RotationZType { get; set; }

        [NordevanProperty("49F8019F-A4E5-11d4-A43A-000000000000")]
        public double RotationZStiffness { get; set; }
    }
}
