/*
 * Shared settings for line connections: a coordinate system, a coordinate definition, an origin, a
 * start and end point along the line, and a constraint type with a stiffness for each of the three
 * translations and three rotations. These members fulfil IHasNordevanCoordinateDefinition,
 * IHasNordevanTranslation and IHasNordevanRotation for the derived curve and edge connections.
 */
using DataModelDataAccess.Attributes;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Models.Attributes;
using ModelExchanger.Tortetra.DataAccess.Models.Base;

namespace ModelExchanger.Tortetra.DataAccess.Models.Connections
{
    // NordevanStructuralLineConnectionBase
    public abstract class NordevanStructuralLineConnectionBase : NordevanBaseElement
    {
        [NordevanProperty("ACC6FEC0-B7FC-11d4-ADD9-000000000000")]
        public CoordinateSystem CoordinateSystem { get; set; }

        /// <summary>
        /// CoordinateDefinition, StartPoint and EndPoint together make up
        /// IHasNordevanCoordinateDefinition.
        /// </summary>
        [NordevanProperty("EDA4B5AB-8A80-11d4-A414-000000000000")]
        public CoordinateDefinition CoordinateDefinition { get; set; }

        [NordevanProperty("EDA4B5AA-8A80-11d4-A414-000000000000")]
        public Origin Origin { get; set; }

        /// <summary>
        /// StartPoint and EndPoint are the only members here marked Low priority, the value the
        /// enum also calls AfterSetters; all the others use Normal.
        /// </summary>
        [NordevanProperty("EDA4B5AE-8A80-11d4-A414-000000000000",NordevanPropertyPriority.Low)]
        public double StartPoint { get; set; }

        [NordevanProperty("F68C16F0-8E6D-11d4-A419-000000000000", NordevanPropertyPriority.Low)]
        public double EndPoint { get; set; }

        /// <summary>
        /// Each axis is a ConstraintType and stiffness pair; none has an initializer, so each
        /// starts at its type's zero value.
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
