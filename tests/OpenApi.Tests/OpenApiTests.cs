/*
 * Exercises the OpenAPI against the engineering application running as a viewer, one test after
 * another in the Host collection. Each test gets a fresh temporary folder and environment; the
 * constructor starts the application and Dispose releases it. Tests build or open projects from
 * zipped project files whose results.txt feeds the results API. They read beam forces, reactions
 * and stresses through keys made by Key, check what a viewer refuses, and map beam forces onto an
 * analysis model with BeamInternalForcesReader. The last test checks the BIM+ settings and the
 * selection of the active project.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using BimPlusNORDEVANSettings;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Enums;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.Services;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using Results64Enums;
using Tortetra.OpenApiRunner.Core.Contracts.ApplicationsIO;
using Tortetra.OpenApiRunner.Core.Implementation.Results;
using TORTETRA.OpenAPI;
using TORTETRA.OpenAPI.Results;
using TORTETRA.OpenAPI.StructureModelDefinition;
using TORTETRA.OpenAPI.Utils;
using Xunit;
using Environment = TORTETRA.OpenAPI.Environment;

namespace OpenApi.Tests
{
    /// <summary>
    /// The OpenAPI started on the host stand-in installed beside the tests; a project's results are the results.txt
    /// of its project file.
    /// </summary>
    [Collection("Host")]
    public class OpenApiTests : IDisposable
    {
        private readonly string folder = TestFiles.Folder();
        private readonly Environment environment;

        public OpenApiTests()
        {
            environment = new Environment(AppDomain.CurrentDomain.BaseDirectory, folder, "1.0.0.0");
            // A test cannot run without the application, so a failed start fails it here.
            Assert.True(environment.RunJalvaVex(Environment.GuiMode.ShowWindowHide));
        }

        public void Dispose() => environment.Dispose();

        [Fact]
        public void ModelBuiltOnTheHostIsCalculatedAndItsBeamForcesAndReactionsAreRead()
        {
            // The project zip holds an empty model JSON and a results.txt with beam B1, slab S1
            // and load case LC1. It also holds three result lines for the beam and one further
            // line, which the reaction check below reads.
            var project = environment.OpenProject(TestFiles.Project(folder, "frame.esa", ("adm_model.json", "[]"), ("results.txt", string.Join("\n",
                "node 1 N1", "node 2 N2", "beam 1 B1 6 0 3 6", "slab 1 S1", "loadcase 1 LC1",
                "result 31 1 1 1 -1000 0 4000 0 0 0", "result 31 1 1 1 -1000 0 1000 0 7500 0", "result 31 1 1 1 -1000 0 -2000 0 -3000 0",
                "result 11 16 1 1 0 0 9000 0 0 0"))));
            var model = project.Model;
            Guid steel = Guid.NewGuid(), section = Guid.NewGuid(), concrete = Guid.NewGuid(), group = Guid.NewGuid(), loadCase = Guid.NewGuid();
            // These become N1 to N4 at the corners of a 6 by 4 rectangle in plane z = 0; the slab
            // uses all four, and the supports sit at N1 and N4.
            var nodes = Enumerable.Range(0, 4).Select(i => Guid.NewGuid()).ToArray();
            Assert.True(model.CreateMaterial(new Material(steel, "S 235", Material.Type_Table.TYPE_STEEL, "S 235")));
            Assert.True(model.CreateMaterial(new Material(concrete, "C25/30", Material.Type_Table.TYPE_CONCRETE, "C25/30")));
            Assert.True(model.CreateCrossSection(new CrossSectionManufactured(section, "IPE200", steel, "IPE200", 1, 0)));
            Assert.True(model.CreateNode(new StructNode(nodes[0], "N1", 0, 0, 0)));
            Assert.True(model.CreateNode(new StructNode(nodes[1], "N2", 6, 0, 0)));
            Assert.True(model.CreateNode(new StructNode(nodes[2], "N3", 6, 4, 0)));
            Assert.True(model.CreateNode(new StructNode(nodes[3], "N4", 0, 4, 0)));
            Assert.True(model.CreateBeam(new Beam(Guid.NewGuid(), "B1", section, new[] { nodes[0], nodes[1] })));
            Assert.True(model.CreateSlab(new Slab(Guid.NewGuid(), "S1", Slab.TypeOfSlab.ST_MONO, concrete, 0.2, nodes)));
            Assert.True(model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "Sn1", nodes[0])));
            Assert.True(model.CreatePointSupport(new PointSupport(Guid.NewGuid(), "Sn2", nodes[3])));
            Assert.True(model.CreateLoadGroup(new LoadGroup(group, "LG1", LoadGroup.PermanenceOfTheLoadGroup.PERMANENT)));
            Assert.True(model.CreateLoadCase(new LoadCase(loadCase, "LC1", LoadCase.TypeOfLoadCase.STANDARD, group)));
            // F1 pushes -5000 on N2 along Z. It needs N2 and LC1 to be made first, as the refused
            // F2 below shows for an unknown node.
            Assert.True(model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "F1", -5000, loadCase, nodes[1], PointLoadInNode.DirectionByCoordinateSystem.Z)));
            // A load on a node that the model does not hold is refused.
            Assert.False(model.CreatePointLoadInNode(new PointLoadInNode(Guid.NewGuid(), "F2", -5000, loadCase, Guid.NewGuid(), PointLoadInNode.DirectionByCoordinateSystem.Z)));
            Assert.True(model.RefreshModel_ToJalvaVex());

            // The mesh is made before the calculation runs, and the results API is opened only
            // after both; the using block disposes it after the reads.
            project.CreateMesh();
            project.RunCalculation();
            using (var results = model.InitializeResultsAPI())
            {
                var forces = results.LoadResult(Key(eDsElementType.eDsElementType_Beam, "B1", eResultType.belveNixBeamInnerForces, loadCase));
                Assert.Equal(3, forces.GetSectionCount());
                // The three result lines give three sections; the middle one, index 1, sits at x =
                // 3.0, half of the 6-long beam from N1 to N2.
                Assert.Equal(3.0, forces.GetSectionPosX(1));
                // 7500 appears only in the second result line, so the middle section carries it as
                // M_y.
                Assert.Equal(7500.0, forces.GetValue((int)Result1DColumns.My, 1));
                Assert.Equal("M_y", forces.GetMagnitudeName((int)Result1DColumns.My));

                // Reactions in supports are asked of the application (a result-table request) before they are read.
                var reaction = results.LoadResult(Key(eDsElementType.eDsElementType_PointSupportPoint, "Sn1", eResultType.eResultTypeReactionsSupport0D, loadCase));
                // Column 2 of section 0 is 9000, the third of the six values in the last result
                // line.
                Assert.Equal(9000.0, reaction.GetValue(2, 0));

                // Slab stresses of a combination are asked of the application as slab stresses.
                var stress = Key(eDsElementType.eDsElementType_Slab, "S1", eResultType.belveNixStress, loadCase);
                // CaseType is overwritten after Key has built the key, while CaseId still holds
                // the load case's id.
                stress.CaseType = eDsElementType.eDsElementType_Combination;
                results.LoadResult(stress);
                // Only the absence of an undefined-result-type error is checked; what LoadResult
                // returns here is not.
                Assert.DoesNotContain(environment.ErrorRepository.Errors, error => error.Contains("Undefined result type"));

                // No beam B9 exists, so LoadResult returns null and records an error naming B9 in
                // the environment's repository.
                Assert.Null(results.LoadResult(Key(eDsElementType.eDsElementType_Beam, "B9", eResultType.belveNixBeamInnerForces, loadCase)));
                Assert.Contains(environment.ErrorRepository.Errors, error => error.Contains("B9"));
            }
        }

        /// <summary>The application runs without a licence, as a viewer: it makes, imports and saves no project, but opens an own one.</summary>
        [Fact]
        public void AViewerMakesImportsAndSavesNoProjectButOpensAnOwnOne()
        {
            var modelFile = new TortetraFileGetter().PrepareJsonTestModelFile(folder);
            // For a viewer, creating from a project type id and importing from XML both return
            // null.
            Assert.Null(environment.CreateProject(new Guid("00000000-0000-0000-0000-0100475C612E"), out _));
            Assert.Null(environment.ImportProjectFromFile(Environment.TypeOfExtProject.TypeXML, modelFile, out _));

            // The project file carries the same JSON text as the prepared model file.
            var opened = environment.OpenProject(TestFiles.Project(folder, "own.esa", ("adm_model.json", File.ReadAllText(modelFile))));
            // The opened model is the application's: its load case has the data-server id 1.
            Assert.Equal(1, opened.Model.FindLoadCaseDsId(new Guid("0a4f1c9e-0000-4000-8000-000000000008")));

            // Closing with a save is refused and closing without saving succeeds; a second close
            // then fails because the project is already closed.
            Assert.False(opened.CloseProject(SaveMode.SaveChangesSave));
            Assert.True(opened.CloseProject(SaveMode.SaveChangesNo));
            Assert.False(opened.CloseProject(SaveMode.SaveChangesNo));
            // A nonexistent file yields null rather than an exception.
            Assert.Null(environment.OpenProject(Path.Combine(folder, "missing.esa")));
        }

        [Fact]
        public void BeamInternalForcesReaderWritesTheForcesOfTheResultsIntoTheModel()
        {
            var modelFile = new TortetraFileGetter().PrepareJsonTestModelFile(folder);
            // results.txt gives beam B1 two result lines: 10 1 2 3 4 5 and its negation.
            var project = environment.OpenProject(TestFiles.Project(folder, "frame.esa", ("adm_model.json", File.ReadAllText(modelFile)), ("results.txt", string.Join("\n",
                "beam 1 B1 6 0 6", "loadcase 1 LC1", "result 7 1 1 1 10 1 2 3 4 5", "result 7 1 1 1 -10 -1 -2 -3 -4 -5"))));
            // The reader fills this separately read analysis model, not the opened project.
            var model = DraleZoIntegratorService.Instance().GetJsonToCoreFileService().ReadJson(modelFile).Model;
            var reader = new BeamInternalForcesReader();

            using (var results = project.Model.InitializeResultsAPI())
            {
                // ReadResults runs inside the using block while the results API is open;
                // AddResultsToAdm then attaches what it read to the model's members.
                reader.AddResultsToAdm(reader.ReadResults(new ResultConfigJson(), results, model), model);
            }

            var forces = (InternalForces1D)model.OfType<StructuralCurveMember>().Single().Results.Single();
            Assert.Equal("LC1", forces.LoadTypeName);
            // The sections sit at x = 0 and 6; the one at 6 holds the second line's values in the
            // order N, Vy, Vz, Mx, My, Mz.
            Assert.Equal(new[] { 0.0, 6.0 }, forces.Sections.Select(section => section.X));
            var end = (InternalForcesMagnitude1D)forces.Sections[1].Magnitude;
            Assert.Equal(new[] { -10.0, -1, -2, -3, -4, -5 }, new[] { end.N, end.Vy, end.Vz, end.Mx, end.My, end.Mz });
            // With the beam-forces switch off, the reader is given null for the results API and
            // still returns an empty set, so it does not touch the API in that case.
            Assert.Empty(reader.ReadResults(new ResultConfigJson { IsBeamInnerForcesOn = false }, null, model).GetAll());
        }

        [Fact]
        public void BeamInternalForcesReaderAsksForTheForcesOfACombinationAsACombination()
        {
            var modelFile = new TortetraFileGetter().PrepareJsonTestModelFile(folder);
            var project = environment.OpenProject(TestFiles.Project(folder, "frame.esa", ("adm_model.json", File.ReadAllText(modelFile)), ("results.txt", string.Join("\n",
                "beam 1 B1 6 0 6", "loadcase 1 LC1"))));
            var model = DraleZoIntegratorService.Instance().GetJsonToCoreFileService().ReadJson(modelFile).Model;
            var loadCase = model.OfType<StructuralLoadCase>().Single();
            // A combination CO1 with factor 1.35 on the single load case is added, so the reader
            // meets a combination as well as LC1.
            new AnalysisModelService().AddItemsToModel(model, new IAnalysisObject[]
            {
                new StructuralLoadCombination(Guid.NewGuid(), "CO1", LoadCaseCombinationCategory.Ultimate, new[] { new StructuralLoadCombinationData(loadCase, 1.35, 1) })
            });

            using (var results = project.Model.InitializeResultsAPI())
            {
                // The result name joins the prefix, the beam name and the combination name:
                // BeamForces_B1_CO1.
                var forces = new BeamInternalForcesReader().ReadResults(new ResultConfigJson(), results, model).GetResult("BeamForces_B1_CO1");
                // The key of that result must ask for a combination case type, not a load case.
                Assert.Equal(eDsElementType.eDsElementType_Combination, forces.ResultKey.CaseType);
            }
        }

        [Fact]
        public void BimPlusSettingsAndSelectionAreThoseOfTheActiveProject()
        {
            var node = Guid.NewGuid();
            var project = environment.OpenProject(TestFiles.Project(folder, "linked.esa", ("adm_model.json", "[]")));
            Assert.True(project.Model.CreateNode(new StructNode(node, "N1", 0, 0, 0)));
            Assert.True(project.Model.RefreshModel_ToJalvaVex());
            var bimPlusProject = Guid.NewGuid();

            Assert.True(BimPlusSettings.SetSetting(new BimPlusSettingsModel { ProjectId = bimPlusProject, ModelId = Guid.NewGuid(), IsTortetraFileConnectedToBimPlus = true }));
            Assert.Equal(bimPlusProject, BimPlusSettings.GetProjectId());
            // The settings are an element of the project's data server, reached as well by its handle.
            var dataServer = EsaHost.EsaApplication.ActiveProject.DataServer;
            // Setting once leaves exactly one element in the data server's store.
            Assert.Single(dataServer.Store.Elements);
            Assert.Equal(bimPlusProject, BimPlusSettings.GetSettingForDataServer(dataServer.Handle).ProjectId);
            // Disconnect clears the project id to Guid.Empty and sets the connected flag false;
            // both are seen directly and through the data-server handle.
            Assert.True(BimPlusSettings.Disconnect());
            Assert.Equal(Guid.Empty, BimPlusSettings.GetProjectId());
            Assert.False(BimPlusSettings.GetSettingForDataServer(dataServer.Handle).IsTortetraFileConnectedToBimPlus);

            var selection = SelectionWrapper.ISelectionWrapper.GetSelectionWraper();
            var changes = 0;
            selection.OnSelectionChanged += (sender, e) => changes++;
            // The list holds the node's id as a string plus an unknown Guid; only the node comes
            // back selected, and as a Guid rather than the string.
            Assert.True(selection.SelectObject(new ArrayList { node.ToString(), Guid.NewGuid() }, true));
            ArrayList selected = null;
            string path = null;
            Assert.True(selection.GetCurrentSelObject(ref selected, ref path));
            Assert.Equal(new object[] { node }, selected.Cast<object>());
            Assert.EndsWith("linked.esa", path);
            // One SelectObject call raises exactly one selection-changed event.
            Assert.Equal(1, changes);
        }

        /// <summary>
        /// Builds a key with a load-case case type and local coordinates; a beam gets the 1D
        /// dimension, and any other entity type gets the point-reaction dimension.
        /// </summary>
        private static ResultKey Key(eDsElementType entityType, string name, eResultType resultType, Guid loadCase) => new ResultKey
        {
            EntityType = entityType,
            EntityName = name,
            CaseType = eDsElementType.eDsElementType_LoadCase,
            CaseId = loadCase,
            Dimension = entityType == eDsElementType.eDsElementType_Beam ? eDimension.eDim_1D : eDimension.eDim_reactionsPoint,
            ResultType = resultType,
            CoordSystem = eCoordSystem.eCoordSys_Local
        };
    }
}
