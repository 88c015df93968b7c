/*
 * Shared helpers for every test: a fresh temp folder per call, a free local port, and a new sample
 * AnalysisModel. Create builds new objects with new GUIDs on each call, so a test may rename or
 * replace parts of its model without affecting others. The assembly attribute makes xUnit run test
 * classes one at a time, so the servers, ports and tools of different classes never run together.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DraneNia.Kernel.Common.Contracts.Ports;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using ModelExchanger.AnalysisDataModel.Subtypes;
using UnitsNet;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace BimTools.Tests
{
    /// <summary>
    /// A frame of two columns and a beam (HEA200 and a profile the library lacks), with a load case, a line load
    /// on the beam, a combination and internal forces on the beam for both.
    /// </summary>
    internal static class TestModel
    {
        public static string Folder()
        {
            // A new GUID in "N" format makes each folder unique under the temp path's
            // BimTools.Tests folder. The folder is not deleted here.
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "BimTools.Tests", Guid.NewGuid().ToString("N"))).FullName;
        }

        public static int FreePort(int start)
        {
            using (var bootstrapper = new BootstrapperBase())
            {
                // A short-lived container resolves IPortService, searching from start with 50 as
                // the second argument. The container is disposed once FinalPort is read.
                return bootstrapper.Boostrapp<CommonIntegrationModule>().Resolve<IPortService>().FindEmptyPortOnLocalHost(start, 50).FinalPort;
            }
        }

        public static AnalysisModel Create(string name = "Frame")
        {
            var steel = new StructuralMaterial { Name = "S235", Type = MaterialType.Steel, Quality = "S235", EModulus = Pressure.FromGigapascals(210), UnitMass = Density.FromKilogramsPerCubicMeter(7850) };
            // CS1 carries the lowercase profile "hea200" and an I-beam form code. CS2's profile
            // XYZ77 has no form code, and the tests map it to IPE200 by hand.
            var hea = new StructuralManufacturedCrossSection { Name = "CS1", Material = steel, Profile = "hea200", FormCode = FormCode.IBeam };
            var odd = new StructuralManufacturedCrossSection { Name = "CS2", Material = steel, Profile = "XYZ77" };
            // N1 sits at the origin, N2 3.5 m above it, and N3 6 m along x at the same height. C1
            // is therefore a vertical 3.5 m column from N1 to N2, and B1 is a 6 m beam from N2 to
            // N3.
            var nodes = new[]
            {
                new StructuralPointConnection(Guid.NewGuid(), "N1", Length.Zero, Length.Zero, Length.Zero),
                new StructuralPointConnection(Guid.NewGuid(), "N2", Length.Zero, Length.Zero, Length.FromMeters(3.5)),
                new StructuralPointConnection(Guid.NewGuid(), "N3", Length.FromMeters(6), Length.Zero, Length.FromMeters(3.5)),
            };
            var group = new StructuralLoadGroup { Name = "LG1", LoadGroupType = LoadGroupType.Permanent };
            var loadCase = new StructuralLoadCase { Name = "LC1", LoadGroup = group, Description = "self weight" };
            // CO1 takes LC1 with factor 1.35, which is why B1's mid-span moment is -10 for LC1 and
            // -13.5 for CO1 (1.35 × -10).
            var combination = new StructuralLoadCombination(Guid.NewGuid(), "CO1", LoadCaseCombinationCategory.Ultimate, new[] { new StructuralLoadCombinationData(loadCase, 1.35, 1) });
            var beam = Member("B1", hea, nodes[1], nodes[2]);
            beam.Results = new List<Result1DBase> { Forces("LC1", -10), Forces("CO1", -13.5) };
            var model = new AnalysisModel();
            // Everything, including the line load LL1 that references B1, is added in one call, so
            // the model already holds B1 when LL1 refers to it.
            new AnalysisModelService().AddItemsToModel(model, new IAnalysisObject[]
            {
                new ModelInformation(Guid.NewGuid(), name), steel, hea, odd, nodes[0], nodes[1], nodes[2], Member("C1", odd, nodes[0], nodes[1]), beam, group, loadCase, combination,
                new StructuralCurveAction<CurveStructuralReferenceOnBeam> { Name = "LL1", LoadCase = loadCase, Value1 = ForcePerLength.FromKilonewtonsPerMeter(-5), StructuralReference = new CurveStructuralReferenceOnBeam(beam) },
            });
            return model;
        }

        private static StructuralCurveMember Member(string name, StructuralCrossSection crossSection, StructuralPointConnection begin, StructuralPointConnection end)
        {
            // Both members, the beam B1 included, get the ColumnWall type and a single straight
            // line from begin to end.
            return new StructuralCurveMember
            {
                Name = name, CrossSection = crossSection, Type = Member1DType.ColumnWall,
                Curves = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Line, new[] { begin, end }) },
            };
        }

        /// <summary>
        /// Gives sections at X = 0, 3 and 6 with zero moment at the ends and the given moment at
        /// mid-span. Name and MemberName are fixed to "B1", so these results fit only the beam.
        /// </summary>
        private static InternalForces1D Forces(string load, double moment)
        {
            return new InternalForces1D
            {
                Name = "B1", MemberName = "B1", LoadGroup = LoadGroup.ActionLoad, LoadTypeName = load,
                Sections = new[]
                {
                    new Section { X = 0, Magnitude = new InternalForcesMagnitude1D { My = 0 } },
                    new Section { X = 3, Magnitude = new InternalForcesMagnitude1D { My = moment } },
                    new Section { X = 6, Magnitude = new InternalForcesMagnitude1D { My = 0 } },
                },
            };
        }
    }
}
