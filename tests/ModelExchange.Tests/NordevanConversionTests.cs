/*
 * Tests the Nordevan conversion services resolved from the Nordevan bootstrapper. A full export to
 * the analysis model and import back must keep coordinates, sections, combination factors, loads
 * and the names of each listed type. Two nodes sharing a name must make the exported model
 * invalid. Beam internal forces must carry over section by section. A z load with tiny x noise
 * must keep its positive sign. A surface bounded by two arcs must have every edge node moved to
 * its z eccentricity.
 */
using System.Linq;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Enums.Results;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.Subtypes;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD;
using ModelExchanger.Tortetra.DataAccess.Models.Results.OneD.Magnitudes;
using ModelExchanger.Tortetra.Conversion.Contracts;
using ModelExchanger.Tortetra.Conversion.Implementation.Converters.Load;
using ModelExchanger.Tortetra.Conversion.Implementation.ResultsExport;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Models.Libraries;
using ModelExchanger.Tortetra.DataAccess.Models.Loads;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using ModelExchanger.Tortetra.Integration.Bootstrapper;
using Tortetra.Conversion.Contracts;
using UnitsNet;
using Xunit;

namespace ModelExchange.Tests
{
    public class NordevanConversionTests
    {
        /// <summary>
        /// Each call builds a new scope on the calling thread from the bootstrapper found in the
        /// Nordevan conversion assembly.
        /// </summary>
        internal static IScopedServiceProvider NordevanScope()
        {
            var assembly = typeof(NordevanModuleBootstrapper).Assembly;
            return new BootstrapperOrchestrator(assembly).GetBootstrapper(assembly).CreateThreadedScope();
        }

        [Fact]
        public void Nordevan_model_exported_to_the_analysis_model_and_imported_back_keeps_its_objects()
        {
            var scope = NordevanScope();
            var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);

            var adm = scope.GetService<INordevanExport>().Export(nordevan);
            // On failure every validation result is joined into the assertion message.
            Assert.True(adm.IsModelValid(), string.Join("; ", adm.Errors.SelectMany(x => x.ValidationResults)));

            // The import uses the same scope as the export, turning the analysis model back into a
            // Nordevan model.
            var back = scope.GetService<INordevanImport>().Import(adm);

            // Objects are matched between the two models by name, because the imported ones are
            // new instances.
            var node = nordevan.AllObjects.OfType<NordevanStructuralPointConnection>().Last();
            var nodeBack = back.AllObjects.OfType<NordevanStructuralPointConnection>().Single(x => x.Name == node.Name);
            Assert.Equal(new[] { node.X, node.Y, node.Z }, new[] { nodeBack.X, nodeBack.Y, nodeBack.Z });
            var beam = nordevan.AllObjects.OfType<NordevanStructuralCurveMember>().First();
            Assert.Equal(beam.CrossSection.Name, back.AllObjects.OfType<NordevanStructuralCurveMember>().Single(x => x.Name == beam.Name).CrossSection.Name);
            var combination = nordevan.AllObjects.OfType<NordevanStructuralLoadCombination>().First();
            // The combination's entries are compared in order as pairs of load case name and
            // factor.
            Assert.Equal(combination.Combinations.Select(x => (x.LoadCase.Name, x.Factor)), back.AllObjects.OfType<NordevanStructuralLoadCombination>().Single(x => x.Name == combination.Name).Combinations.Select(x => (x.LoadCase.Name, x.Factor)));
            var load = nordevan.AllObjects.OfType<NordevanStructuralCurveActionOnBeam>().First();
            var loadBack = back.AllObjects.OfType<NordevanStructuralCurveActionOnBeam>().Single(x => x.Name == load.Name);
            Assert.Equal((load.Value1, load.ReferenceMember.Name, load.LoadCase.Name), (loadBack.Value1, loadBack.ReferenceMember.Name, loadBack.LoadCase.Name));

            // For each listed type the sorted names must match, so no object of these types is
            // lost or added by the round trip.
            foreach (var type in new[] { typeof(NordevanStructuralPointConnection), typeof(NordevanStructuralCurveMember), typeof(NordevanStructuralCrossSection), typeof(NordevanStructuralMaterial), typeof(NordevanStructuralLoadCase), typeof(NordevanStructuralLoadCombination), typeof(NordevanStructuralCurveActionOnBeam), typeof(NordevanStructuralSurfaceMember) })
            {
                Assert.Equal(nordevan.AllObjects.Where(type.IsInstanceOfType).Select(x => x.Name).OrderBy(x => x), back.AllObjects.Where(type.IsInstanceOfType).Select(x => x.Name).OrderBy(x => x));
            }
        }
    

        [Fact]
        public void Model_with_two_nodes_of_one_name_is_reported_invalid()
        {
            var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            var nodes = nordevan.AllObjects.OfType<NordevanStructuralPointConnection>().ToList();
            // The second node now shares the first node's name while keeping its own position.
            nodes[1].Name = nodes[0].Name;

            var adm = NordevanScope().GetService<INordevanExport>().Export(nordevan);

            Assert.False(adm.IsModelValid());
            // At least one reported error must name the duplicated node.
            Assert.Contains(adm.Errors, error => error.Identifier.ObjectName == nodes[0].Name);
        }

        [Fact]
        public void Beam_forces_of_the_nordevan_model_are_exported_onto_the_analysis_model_member()
        {
            var nordevan = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            var beam = nordevan.AllObjects.OfType<NordevanStructuralCurveMember>().First();
            // Sections at 0, 0.5 and 1 get N = -10000·(1 + x), giving -10000, -15000 and -20000,
            // and My = 2500·x, giving 0, 1250 and 2500.
            var sections = new[] { 0.0, 0.5, 1.0 }.Select(x => new NordevanSection(x, new NordevanInternalForcesMagnitude1D { N = -10000 * (1 + x), My = 2500 * x })).ToList();
            // One internal forces result for load case LC1 in local coordinates is attached to the
            // first beam.
            beam.Results = new NordevanResult1DBase[] { new NordevanInternalForces1D(beam.Name, "LC1", LoadGroup.Unknown, CoordinateSystem.Lcs, 0, CurveLCSType.AlongX, 0, 0, 0, sections) };

            var adm = NordevanScope().GetService<INordevanExport>().Export(nordevan);

            // The analysis model beam with the same name must hold exactly one result, of the
            // internal forces type.
            var forces = Assert.IsType<InternalForces1D>(adm.OfType<StructuralCurveMember>().Single(x => x.Name == beam.Name).Results.Single());
            Assert.Equal(new[] { 0.0, 0.5, 1.0 }, forces.Sections.Select(x => x.X));
            Assert.Equal(new[] { -10000.0, -15000.0, -20000.0 }, forces.Sections.Select(x => ((InternalForcesMagnitude1D)x.Magnitude).N));
            // The middle section carries My = 2500 · 0.5 = 1250.
            Assert.Equal(1250.0, ((InternalForcesMagnitude1D)forces.Sections[1].Magnitude).My);
        }

        [Fact]
        public void Load_along_z_with_rounding_noise_in_x_keeps_its_sign()
        {
            // The load vector points along +z with magnitude 5000, plus an x component of -1e-9.
            var rotation = new LoadRotationToNordevan(new MathNet.Spatial.Euclidean.Vector3D(-1e-9, 0, 5000));

            Assert.Equal(ActionDirection.Z, rotation.Direction);
            // The x noise must not flip the direction or sign, so the magnitude stays +5000.
            Assert.Equal(5000, rotation.Magnitude, 6);
        }

        [Fact]
        public void Surface_bounded_by_two_arcs_is_moved_by_its_eccentricity()
        {
            var a = new StructuralPointConnection(System.Guid.NewGuid(), "A", Length.FromMeters(1), Length.Zero, Length.Zero);
            var b = new StructuralPointConnection(System.Guid.NewGuid(), "B", Length.FromMeters(-1), Length.Zero, Length.Zero);
            var top = new StructuralPointConnection(System.Guid.NewGuid(), "T", Length.Zero, Length.FromMeters(1), Length.Zero);
            var bottom = new StructuralPointConnection(System.Guid.NewGuid(), "D", Length.Zero, Length.FromMeters(-1), Length.Zero);
            // The two arcs, A to T to B and B to D to A, together form a unit circle at z = 0,
            // offset 0.2 m along z.
            var surface = new StructuralSurfaceMember
            {
                AnalysisEccentricityZ = Length.FromMeters(0.2),
                Edges = new[] { new Curve<StructuralPointConnection>(CurveGeometricalShape.Arc, new[] { a, top, b }), new Curve<StructuralPointConnection>(CurveGeometricalShape.Arc, new[] { b, bottom, a }) }
            };

            var edges = new SurfaceEccentricityRepositionService().GetEccentricityPositions(surface);

            // Every node of every returned edge, including the arc midpoints, must lie at z = 0.2
            // m.
            Assert.All(edges.SelectMany(edge => edge.Nodes), node => Assert.Equal(0.2, node.Z.Meters, 9));
        }
    }
}
