/*
 * Tests of INordevanModelTransformationService and
 * NordevanStructuralCurveConnectionTransformation, which adjust members according to their
 * cross-section shape on import and export. An L-shaped standard section imported from a local
 * system reverses the beam's nodes and flips the eccentricities and origins of the loads on it. A
 * tube is turned by pi on import and turned back on export. A local line connection swaps positive
 * and negative Y constraints but leaves releases alone. Each test builds its own model and scope.
 */
using System;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.Tortetra.DataAccess.Contracts.Modification;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Implementation.Modification.Implementations;
using ModelExchanger.Tortetra.DataAccess.Models.Connections;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Xunit;

namespace ModelExchange.Tests
{
    public class NordevanTransformationTests
    {
        [Theory]
        [InlineData(LocalCoordinateSystem.Local, true)]
        [InlineData(LocalCoordinateSystem.Global, false)]
        public void Import_of_an_angle_section_from_a_local_system_reverses_the_beam_and_the_loads_on_it(LocalCoordinateSystem origin, bool reversed)
        {
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            // The origin system decides whether the beam is reversed: Local expects a reversal and
            // Global expects everything unchanged, as the InlineData pairs state.
            model.ModelInformation.OriginalLocalCoordinateSystem = origin;
            var load = model.AllObjects.OfType<NordevanStructuralCurveActionOnBeam>().First();
            var beam = load.ReferenceMember;
            foreach (var member in model.AllObjects.OfType<NordevanStructuralCurveMemberBase>())
            {
                // Every curve member, not only the tested beam, gets the standard L shape, so the
                // transform meets no other section shape in the model.
                member.CrossSection.CrossSectionType = CrossSectionType.Standard;
                member.CrossSection.FormCode = FormCode.LShape;
            }

            // The node objects are captured before the transform, so Assert.Same can check that
            // the first node afterwards is the former last node when the beam is reversed.
            var firstNode = beam.Curves.First().Nodes.First();
            var lastNode = beam.Curves.Last().Nodes.Last();
            // The chained assignment sets the property and keeps its value: 0.05 on the beam and
            // 0.02 on the load, so a reversal expects -0.05 and -0.02.
            var eccentricity = beam.EccentricityEy = 0.05;
            var loadEccentricity = load.EccentricityEy = 0.02;
            // Whatever is transformed with the member must be placed from one of its ends.
            foreach (var item in model.AllObjects.Where(x => x.GetType().GetProperty("Origin")?.PropertyType == typeof(Origin)))
            {
                item.GetType().GetProperty("Origin").SetValue(item, Origin.LowHeigth);
            }

            NordevanConversionTests.NordevanScope().GetService<INordevanModelTransformationService>().TransformCrossSections(model, NordevanObjectTransformationWorkflow.Import);

            Assert.Same(reversed ? lastNode : firstNode, beam.Curves.First().Nodes.First());
            Assert.Equal(reversed ? -eccentricity : eccentricity, beam.EccentricityEy);
            Assert.Equal(reversed ? -loadEccentricity : loadEccentricity, load.EccentricityEy);
            // When reversed, the load is placed from the other end of the member, so LowHeigth
            // becomes HighHeigth.
            Assert.Equal(reversed ? Origin.HighHeigth : Origin.LowHeigth, load.Origin);
        }

        [Fact]
        public void A_tube_is_turned_half_round_on_import_and_back_on_export()
        {
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            var beam = model.AllObjects.OfType<NordevanStructuralCurveMember>().First();
            foreach (var member in model.AllObjects.OfType<NordevanStructuralCurveMemberBase>())
            {
                member.CrossSection.CrossSectionType = CrossSectionType.Standard;
                member.CrossSection.FormCode = FormCode.TubeShape;
            }

            // The starting rotation is kept to compare against after each workflow.
            var rotation = beam.LCSRotation;
            var service = NordevanConversionTests.NordevanScope().GetService<INordevanModelTransformationService>();

            service.TransformCrossSections(model, NordevanObjectTransformationWorkflow.Import);
            // Nine decimals of precision allow for rounding when pi is added; a starting rotation
            // of 0 expects about 3.141592654 after import.
            Assert.Equal(rotation + Math.PI, beam.LCSRotation, 9);

            service.TransformCrossSections(model, NordevanObjectTransformationWorkflow.Export);
            // Export must undo the turn made on import and bring the rotation back to its starting
            // value.
            Assert.Equal(rotation, beam.LCSRotation, 9);
        }

        [Fact]
        public void A_local_line_connection_of_a_reversed_member_swaps_positive_and_negative_constraints_in_y_and_keeps_releases()
        {
            // The connection is built on its own, without a model, in the Local system with
            // InfinitePositive in Y.
            var connection = new NordevanStructuralCurveConnection { CoordinateSystem = CoordinateSystem.Local, Origin = Origin.LowHeigth, TranslationYType = ConstraintType.InfinitePositive };
            var transformation = new NordevanStructuralCurveConnectionTransformation();

            transformation.Transform(connection, NordevanObjectTransformationWorkflow.Import);
            // Import turns InfinitePositive into InfiniteNegative.
            Assert.Equal(ConstraintType.InfiniteNegative, connection.TranslationYType);

            connection.TranslationYType = ConstraintType.LinearRelease;
            // A release has no sign, so export leaves LinearRelease as it is.
            transformation.Transform(connection, NordevanObjectTransformationWorkflow.Export);
            Assert.Equal(ConstraintType.LinearRelease, connection.TranslationYType);
        }
    }
}
