/*
 * Builds a small but complete analysis model and checks how it is validated. The model has a
 * material, a section, a beam, a slab with an opening, two supports and a load group, case,
 * combination and three loads. The builder can swap the beam's end node for one that is never
 * added to the model. In that case validation must report exactly one reference error on the beam,
 * naming the missing node. Every query and enforcement call must then agree that the model is
 * invalid.
 */
using System;
using System.Linq;
using GarveNor.Exceptions;
using GarveNor.Validation.Messages;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Points;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;
using Xunit;

namespace ModelExchange.Tests
{
    public class AnalysisModelTests
    {
        /// <summary>
        /// The service is constructed directly rather than resolved from a scope, because these
        /// tests only need it to add items and validate.
        /// </summary>
        private readonly AnalysisModelService service = new AnalysisModelService();

        private static StructuralPointConnection Node(string name, double x, double y, double z = 0) =>
            new StructuralPointConnection(Guid.NewGuid(), name, Length.FromMeters(x), Length.FromMeters(y), Length.FromMeters(z));

        /// <summary>
        /// Links each node to the next and the last one back to the first, giving a closed loop of
        /// lines. For nodes A, B, C the modulo yields A-B, B-C and C-A.
        /// </summary>
        private static Curve<StructuralPointConnection>[] Polygon(params StructuralPointConnection[] nodes) =>
            nodes.Select((node, index) => new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { node, nodes[(index + 1) % nodes.Length] })).ToArray();

        /// <summary>
        /// Fixed translation with a null stiffness, so no spring value is involved.
        /// </summary>
        private static Constraint<ForcePerLength?> FixedTranslation() => new Constraint<ForcePerLength?>(ConstraintType.Fixed, null);

        /// <summary>
        /// Free rotation, again with no stiffness value.
        /// </summary>
        private static Constraint<RotationalStiffness?> FreeRotation() => new Constraint<RotationalStiffness?>(ConstraintType.Free, null);

        /// <summary>
        /// When missingBeamEnd is given it replaces N2 as the beam's second node only. It is not in
        /// the lists added below, so the beam then refers to an object the model does not contain.
        /// </summary>
        private AnalysisModel BuildModel(StructuralPointConnection missingBeamEnd = null)
        {
            var model = new AnalysisModel();
            var material = new StructuralMaterial { Name = "S235", Type = MaterialType.Steel, EModulus = Pressure.FromGigapascals(210) };
            var section = new StructuralParametricCrossSection { Name = "CS1", Material = material, Shape = ProfileLibraryId.Rectangle, Parameters = new[] { Length.FromMeters(0.3), Length.FromMeters(0.5) } };
            var n1 = Node("N1", 0, 0);
            var n2 = Node("N2", 6, 0);
            var n3 = Node("N3", 6, 4);
            var n4 = Node("N4", 0, 4);
            var o1 = Node("N5", 2, 1);
            var o2 = Node("N6", 3, 1);
            var o3 = Node("N7", 3, 2);
            // Polygon of two nodes gives the line there and the line back. Take(1) keeps only the
            // first, so the beam runs from N1 to N2, or to the substitute node.
            var beam = new StructuralCurveMember { Name = "B1", CrossSection = section, Curves = Polygon(n1, missingBeamEnd ?? n2).Take(1).ToArray() };
            var slab = new StructuralSurfaceMember
            {
                Name = "S1", Material = material, Edges = Polygon(n1, n2, n3, n4), Type = Member2DType.Slab,
                Thickness = new MemberThickness<StructuralPointConnection>(Length.FromMillimeters(200))
            };
            // The opening is a triangle from (2,1) to (3,1) to (3,2), lying inside the 6 m by 4 m
            // slab outline.
            var opening = new StructuralSurfaceMemberOpening { Name = "O1", Member2D = slab, Edges = Polygon(o1, o2, o3) };
            // One support per node, for N1 and N2, fixed in all three translations and free in all
            // three rotations.
            var supports = new[] { n1, n2 }.Select(node => new StructuralPointSupport
            {
                Name = "Sn" + node.Name, Node = node,
                TranslationX = FixedTranslation(), TranslationY = FixedTranslation(), TranslationZ = FixedTranslation(),
                RotationX = FreeRotation(), RotationY = FreeRotation(), RotationZ = FreeRotation()
            });
            var group = new StructuralLoadGroup { Name = "LG1", LoadGroupType = LoadGroupType.Permanent, Load = Load.LdDead };
            var loadCase = new StructuralLoadCase { Name = "LC1", LoadGroup = group, ActionType = ActionType.Permanent };
            // The combination applies LC1 with factor 1.35.
            var combination = new StructuralLoadCombination(Guid.NewGuid(), "C1", LoadCaseCombinationCategory.Ultimate, new[] { new StructuralLoadCombinationData(loadCase, 1.35, 1) });
            var pointLoad = new StructuralPointAction<PointStructuralReferenceOnPoint>
            {
                Name = "F1", LoadCase = loadCase, StructuralReference = new PointStructuralReferenceOnPoint(n3), Direction = ActionDirection.Z, Value = Force.FromKilonewtons(-10)
            };
            var lineLoad = new StructuralCurveAction<CurveStructuralReferenceOnBeam>
            {
                Name = "LF1", LoadCase = loadCase, StructuralReference = new CurveStructuralReferenceOnBeam(beam), Direction = ActionDirection.Z,
                Value1 = ForcePerLength.FromKilonewtonsPerMeter(-5), Value2 = ForcePerLength.FromKilonewtonsPerMeter(-5)
            };
            // The surface load is set as a plain number, -2000, with no unit type.
            var surfaceLoad = new StructuralSurfaceAction { Name = "SF1", LoadCase = loadCase, Member2DReference = slab, Direction = ActionDirection.Z, Value = -2000 };

            // The nodes added here are N1 to N7. A substitute beam end is never among them, which
            // is what makes the broken model fail validation.
            service.AddItemsToModel(model, new IAnalysisObject[] { material, section, n1, n2, n3, n4, o1, o2, o3, beam, slab, opening });
            service.AddItemsToModel(model, supports);
            service.AddItemsToModel(model, new IAnalysisObject[] { group, loadCase, combination, pointLoad, lineLoad, surfaceLoad });
            return model;
        }

        [Fact]
        public void A_complete_model_validates_and_one_whose_member_node_is_missing_reports_it()
        {
            var model = BuildModel();
            // The message shown on failure is the model's own validation text, so a failing run
            // explains which object broke.
            Assert.True(model.IsModelValid(), model.GetValidationMessages());
            Assert.Empty(model.Errors);
            // On the valid model this must complete without throwing.
            model.EnforceModelValidity();

            // N9 sits at N2's coordinates but is a separate object with its own id, so matching
            // position alone does not make the reference resolve.
            var broken = BuildModel(Node("N9", 6, 0));
            // Validation is run explicitly through the service before Errors is read.
            service.ValidateModel(broken);
            // Only the beam is reported. The loads and supports around it stay valid.
            var error = Assert.Single(broken.Errors);
            Assert.Equal("B1", error.Identifier.ObjectName);
            var message = Assert.IsType<ReferenceErrorMessage>(Assert.Single(error.ValidationResults));
            Assert.Contains("N9", message.DefaultErrorMessage);
            Assert.Contains("N9", broken.GetValidationMessages());
            Assert.False(broken.IsModelValid());
            // Enforcing validity on the broken model must surface the error as an exception.
            Assert.Throws<ModelExchangerException>(() => broken.EnforceModelValidity());
        }
    }
}
