/*
 * Builds relations that connect one edge of a 2D structural member. Each translation and rotation
 * direction has its own constraint-type field and stiffness field, each with a default, and each
 * With method replaces one such pair together. CreateModel copies every field into a new
 * NordevanRelConnectsSurfaceEdge and always sets Origin to Origin.Default. The referenced surface
 * member is built once per builder instance and shared by each model until WithReference replaces
 * it. The connected part of the edge comes from a coordinate definition plus start and end values,
 * which default to Relative, 0.5 and 0.75.
 */
using ModelExchanger.AnalysisDataModel.Enums;
using GarveNor.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanRelConnectsSurfaceEdgeBuilder
        : BuilderBase<NordevanRelConnectsSurfaceEdge, NordevanRelConnectsSurfaceEdgeBuilder>
    {
        /// <summary>
        /// Built eagerly at construction, so building many relations from one builder ties them all
        /// to this same member object.
        /// </summary>
        private NordevanStructuralSurfaceMember _ref = new NordevanStructuralSurfaceMemberBuilder().Build();
        /// <summary>
        /// Edge index, stored as given. Nothing checks it against the number of edges the
        /// referenced member has.
        /// </summary>
        private int _edge = 1;
        /// <summary>
        /// The defaults differ per direction: translation X is Flexible with 25, translation Y is
        /// Flexible with 75, rotation Z is Flexible with 25. The remaining stiffness fields start
        /// at 0.0.
        /// </summary>
        private NordevanRelConnectsSurfaceEdgeConstraintType translationXType = NordevanRelConnectsSurfaceEdgeConstraintType.Flexible;
        private double translationXStiffness = 25;
        private NordevanRelConnectsSurfaceEdgeConstraintType translationYType = NordevanRelConnectsSurfaceEdgeConstraintType.Flexible;
        private double translationYStiffness = 75;
        private NordevanRelConnectsSurfaceEdgeConstraintType translationZType = NordevanRelConnectsSurfaceEdgeConstraintType.Continuous;
        private double translationZStiffness;
        private NordevanRelConnectsSurfaceEdgeConstraintType rotationXType = NordevanRelConnectsSurfaceEdgeConstraintType.ContinuousWhithoutNci;
        private double rotationXStiffness;
        private NordevanRelConnectsSurfaceEdgeConstraintType rotationYType = NordevanRelConnectsSurfaceEdgeConstraintType.Continuous;
        private double rotationYStiffness;
        private NordevanRelConnectsSurfaceEdgeConstraintType rotationZType = NordevanRelConnectsSurfaceEdgeConstraintType.Flexible;
        private double rotationZStiffness = 25;

        protected override NordevanRelConnectsSurfaceEdge CreateModel()
        {
            // Id and Name come from the base builder. Origin has no setter and is fixed here.
            var q = new NordevanRelConnectsSurfaceEdge
            {
                Name = Name,
                Edge = _edge,
                Member2D = _ref,
                TranslationXType = translationXType,
                TranslationXStiffness = translationXStiffness,
                TranslationYType = translationYType,
                TranslationYStiffness = translationYStiffness,
                TranslationZType = translationZType,
                TranslationZStiffness = translationZStiffness,
                RotationXType = rotationXType,
                RotationXStiffness = rotationXStiffness,
                RotationYType = rotationYType,
                RotationYStiffness = rotationYStiffness,
                RotationZType = rotationZType,
                RotationZStiffness = rotationZStiffness,
                CoordinateDefinition = coordinateDefinition,
                Origin = Origin.Default,
                StartPoint = startPoint,
                EndPoint = endPoint,
                Id = Id
            };
            return q;
        }

        /// <summary>
        /// These fields are declared after CreateModel but are still initialized when the builder
        /// is constructed, so the defaults are in place before any build.
        /// </summary>
        private CoordinateDefinition coordinateDefinition = CoordinateDefinition.Relative;
        private double startPoint = 0.5;
        private double endPoint = 0.75;

        protected override string NamePrefix { get; } = "SECC";

        public NordevanRelConnectsSurfaceEdgeBuilder WithReference(NordevanStructuralSurfaceMember data)
        {
            _ref = data;
            return this;
        }

        public NordevanRelConnectsSurfaceEdgeBuilder WithEdge(
            int data)
        {
            _edge = data;
            return this;
        }

        /// <summary>
        /// The three values are replaced together. Start and end are stored without any order or
        /// range check, so a start greater than the end passes through unchanged.
        /// </summary>
        public NordevanRelConnectsSurfaceEdgeBuilder WithCoordinates(
            CoordinateDefinition value, double start, double end)
        {
            coordinateDefinition = value;
            startPoint = start;
            endPoint = end;
            return this;
        }

        /// <summary>
        /// The parameters take stiffness first and type second. Both parts are always overwritten,
        /// so to change only the type the caller must pass the current stiffness again.
        /// </summary>
        public NordevanRelConnectsSurfaceEdgeBuilder WithTranslationX(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            translationXType = type;
            translationXStiffness = stiffness;
            return this;
        }

        public NordevanRelConnectsSurfaceEdgeBuilder WithTranslationY(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            translationYType = type;
            translationYStiffness = stiffness;
            return this;
        }

        public NordevanRelConnectsSurfaceEdgeBuilder WithTranslationZ(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            translationZType = type;
            translationZStiffness = stiffness;
            return this;
        }

        public NordevanRelConnectsSurfaceEdgeBuilder WithRotationX(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            rotationXType = type;
            rotationXStiffness = stiffness;
            return this;
        }

        public NordevanRelConnectsSurfaceEdgeBuilder WithRotationY(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            rotationYType = type;
            rotationYStiffness = stiffness;
            return this;
        }

        /// <summary>
        /// Replaces the default Flexible / 25 pair for rotation Z.
        /// </summary>
        public NordevanRelConnectsSurfaceEdgeBuilder WithRotationZ(
            double stiffness, NordevanRelConnectsSurfaceEdgeConstraintType type)
        {
            rotationZType = type;
            rotationZStiffness = stiffness;
            return this;
        }
    }
}
