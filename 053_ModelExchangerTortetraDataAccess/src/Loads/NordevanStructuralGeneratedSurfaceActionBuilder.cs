/*
 * Builds NordevanStructuralGeneratedSurfaceAction models that carry a surface member, a load case,
 * a load type and the two numbers q and Coeff1, each settable through a chainable With method.
 * Coordinate system, direction and location are fixed in CreateModel to GCS, GZ and ON_MEMBER, and
 * no call on this builder can change them. Id and Name are inherited from the base class, and the
 * NamePrefix override here is "GFF".
 */
using GarveNor.DataBuilders;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.DataBuilders.Structure;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;

namespace ModelExchanger.Tortetra.DataAccess.DataBuilders.Loads
{
    public sealed class NordevanStructuralGeneratedSurfaceActionBuilder : BuilderBase<NordevanStructuralGeneratedSurfaceAction, NordevanStructuralGeneratedSurfaceActionBuilder>
    {
        /// <summary>
        /// The default member and load case are made once, when this builder is constructed. Every
        /// model built from the same builder instance therefore points at the same two objects
        /// unless WithMember2D or WithLoadCase replaces them.
        /// </summary>
        private NordevanStructuralSurfaceMember surface = NordevanStructuralSurfaceMemberBuilder.Create();
        private NordevanStructuralLoadCase loadCase = NordevanStructuralLoadCaseBuilder.Create();
        private ActionLoadType type = ActionLoadType.Uniform;
        private double q = 0.0;
        /// <summary>
        /// Coeff1 keeps this value when WithCoeff1 is never called, just as q stays 0.0 without
        /// WithQ.
        /// </summary>
        private double coeff1 = -683.25;

        protected override string NamePrefix => "GFF";

        protected override NordevanStructuralGeneratedSurfaceAction CreateModel()
        {
            return
                new NordevanStructuralGeneratedSurfaceAction
                    {
                        Coeff1 = coeff1,
                        CoordinateSystem = CoordinateSystem.GCS,
                        Direction = ActionDirection.GZ,
                        Id = Id,
                        LoadCase = loadCase,
                        Location = Location.ON_MEMBER,
                        Member2D = surface,
                        Name = Name,
                        Q = q,
                        Type = type
                    };
        }

        /// <summary>
        /// A null argument is stored as given, with no check, so a model built afterwards has a
        /// null Member2D.
        /// </summary>
        public NordevanStructuralGeneratedSurfaceActionBuilder WithMember2D(NordevanStructuralSurfaceMember value)
        {
            surface = value;
            return this;
        }

        public NordevanStructuralGeneratedSurfaceActionBuilder WithLoadCase(NordevanStructuralLoadCase value)
        {
            loadCase = value;
            return this;
        }

        public NordevanStructuralGeneratedSurfaceActionBuilder WithType(ActionLoadType value)
        {
            type = value;
            return this;
        }

        public NordevanStructuralGeneratedSurfaceActionBuilder WithQ(double value)
        {
            q = value;
            return this;
        }

        public NordevanStructuralGeneratedSurfaceActionBuilder WithCoeff1(double value)
        {
            coeff1 = value;
            return this;
        }
    }
}
