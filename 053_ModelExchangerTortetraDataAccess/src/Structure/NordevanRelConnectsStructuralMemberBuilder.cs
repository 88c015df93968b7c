/*
 * Builds relations that connect a structural curve member at a position. The member defaults to
 * one built by NordevanStructuralCurveMemberBuilder and can be replaced through WithReference, and
 * WithPosition is the only other setter. All six translation and rotation constraint types and
 * stiffnesses are constants in CreateModel, so every relation built here carries the same mix of
 * Continuous, Elastic, Flexible and ContinuousWhithoutNci settings.
 */
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure
{
    public class NordevanRelConnectsStructuralMemberBuilder
        : BuilderBase<NordevanRelConnectsStructuralMember, NordevanRelConnectsStructuralMemberBuilder>
    {
        /// <summary>
        /// Built once when this builder is constructed, so every model from one builder shares this
        /// member unless WithReference replaces it.
        /// </summary>
        private NordevanStructuralCurveMember _ref = new NordevanStructuralCurveMemberBuilder().Build();
        /// <summary>
        /// Holds the enum's default value until WithPosition is called.
        /// </summary>
        private Position position;
        protected override string NamePrefix { get; } = "H";

        protected override NordevanRelConnectsStructuralMember CreateModel()
        {
            // The stiffnesses written as default are 0.0. Only translation Y (2.34) and
            // translation Z (1.25) are nonzero, so rotation Z is Elastic with a stiffness of 0.
            var q = new NordevanRelConnectsStructuralMember
            {
                Id = Id,
                Name = Name, 
                Member = _ref,
                Position = position,
                TranslationXType = NordevanRelConnectsStructuralMemberConstraintType.Continuous,
                TranslationXStiffness = default,
                TranslationYType = NordevanRelConnectsStructuralMemberConstraintType.Elastic,
                TranslationYStiffness = 2.34,
                TranslationZType = NordevanRelConnectsStructuralMemberConstraintType.Flexible,
                TranslationZStiffness = 1.25,
                RotationXType = NordevanRelConnectsStructuralMemberConstraintType.ContinuousWhithoutNci,
                RotationXStiffness = default,
                RotationYType = NordevanRelConnectsStructuralMemberConstraintType.Continuous,
                RotationYStiffness = default,
                RotationZType = NordevanRelConnectsStructuralMemberConstraintType.Elastic,
                RotationZStiffness = default,
            };
            return q;
        }

        public NordevanRelConnectsStructuralMemberBuilder WithReference(NordevanStructuralCurveMember data)
        {
            _ref = data;
            return this;
        }

        public NordevanRelConnectsStructuralMemberBuilder WithPosition(Position position)
        {
            this.position = position;
            return this;
        }
    }
}
