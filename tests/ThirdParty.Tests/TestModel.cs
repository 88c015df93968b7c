/*
 * Builds the small frame model the tests share and checks that a model read back matches it.
 * Create adds the material, section, three nodes, two members, load group, load case and a line
 * load in one AddItemsToModel call. AssertSame compares names, node order, coordinates and the
 * load, but no ids, so a model rebuilt elsewhere can match. The assembly attribute here stops
 * parallel test runs across the whole assembly.
 */
using System;
using System.IO;
using System.Linq;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ThirdParty.Tests
{
    /// <summary>
    /// A column and a beam on three nodes, with a load case and a line load on the beam.
    /// </summary>
    internal static class TestModel
    {
        public static string Folder()
        {
            // Each call makes a new folder named by a GUID, so tests never share files; the full
            // path is returned.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "ThirdParty.Tests", Guid.NewGuid().ToString("N"))).FullName;
        }

        public static AnalysisModel Create()
        {
            // Values carry their units through UnitsNet, so later code reads them in any unit it
            // asks for.
            var steel = new StructuralMaterial { Name = "S235", Type = MaterialType.Steel, Quality = "S235", EModulus = Pressure.FromGigapascals(210), UnitMass = Density.FromKilogramsPerCubicMeter(7850) };
            var section = new StructuralManufacturedCrossSection { Name = "CS1", Material = steel, Profile = "HEA200", FormCode = FormCode.IBeam };
            // N1 is at the origin, N2 3.5 m above it on Z, and N3 6 m along X at the same height.
            // This gives a column N1–N2 and a beam N2–N3.
            var nodes = new[]
            {
                new StructuralPointConnection(Guid.NewGuid(), "N1", Length.Zero, Length.Zero, Length.Zero),
                new StructuralPointConnection(Guid.NewGuid(), "N2", Length.Zero, Length.Zero, Length.FromMeters(3.5)),
                new StructuralPointConnection(Guid.NewGuid(), "N3", Length.FromMeters(6), Length.Zero, Length.FromMeters(3.5)),
            };
            var group = new StructuralLoadGroup { Name = "LG1", LoadGroupType = LoadGroupType.Permanent };
            var loadCase = new StructuralLoadCase { Name = "LC1", LoadGroup = group };
            var beam = Member("B1", section, nodes[1], nodes[2]);
            var model = new AnalysisModel();
            // The line load points at the beam object and the load case directly, so the model
            // needs no lookups by name.
            new AnalysisModelService().AddItemsToModel(model, new IAnalysisObject[]
            {
                new ModelInformation(Guid.NewGuid(), "Frame"), steel, section, nodes[0], nodes[1], nodes[2], Member("C1", section, nodes[0], nodes[1]), beam, group, loadCase,
                new StructuralCurveAction<CurveStructuralReferenceOnBeam> { Name = "LL1", LoadCase = loadCase, Value1 = ForcePerLength.FromKilonewtonsPerMeter(-5), StructuralReference = new CurveStructuralReferenceOnBeam(beam) },
            });
            return model;
        }

        /// <summary>
        /// The same members on the same nodes, the same nodes and the same loads as the test model.
        /// </summary>
        public static void AssertSame(AnalysisModel model)
        {
            // Compares member order and each curve's node order, so a reversed member would fail:
            // "C1:N1-N2" needs N1 first.
            Assert.Equal(new[] { "C1:N1-N2", "B1:N2-N3" }, model.OfType<StructuralCurveMember>().Select(member => $"{member.Name}:{string.Join("-", member.Curves.Single().Nodes.Select(node => node.Name))}"));
            // Only X and Z are compared, since Y is zero for every node.
            Assert.Equal(new[] { "N1 0 0", "N2 0 3.5", "N3 6 3.5" }, model.OfType<StructuralPointConnection>().Select(node => $"{node.Name} {node.X.Meters} {node.Z.Meters}"));
            var load = model.OfType<StructuralCurveAction<CurveStructuralReferenceOnBeam>>().Single();
            Assert.Equal("LC1", load.LoadCase.Name);
            Assert.Equal("B1", load.StructuralReference.ReferenceMember.Name);
            // Compared to 9 decimal places, as the value comes back through a unit conversion.
            Assert.Equal(-5, load.Value1.KilonewtonsPerMeter, 9);
        }

        private static StructuralCurveMember Member(string name, StructuralCrossSection crossSection, StructuralPointConnection begin, StructuralPointConnection end)
        {
            // A straight curve whose node order is begin then end, which AssertSame reads back.
            return new StructuralCurveMember
            {
                Name = name, CrossSection = crossSection, Type = Member1DType.ColumnWall,
                Curves = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { begin, end }) },
            };
        }
    }
}
