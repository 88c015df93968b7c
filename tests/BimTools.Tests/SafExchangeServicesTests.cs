/*
 * Exercises the model-exchange services from the ModelExchangerExtensionIntegrationModule
 * container on the TestModel frame. The tests cover SAF workbook writing and reading in each
 * supported version, validation messages for duplicate names, export preparation with chosen
 * results, and a JSON round trip. Each test instance boots its own container, disposes it
 * afterwards, and writes into a fresh temp folder. The read-back checks use Assert.Same to show
 * that references (material, cross-section, nodes, the member a load acts on) resolve to the
 * objects in the read model, not just to equal names.
 */
using System;
using System.IO;
using System.Linq;
using DraneNia.Kernel.Common.Contracts.Ioc;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Export;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Saf;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Integration.Modules;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.Kernel.ModelExchangerExtension.Models.Export;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Results.OneD;
using ModelExchanger.AnalysisDataModel.Results.OneD.Magnitudes;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.AnalysisDataModel.StructuralReferences.Curves;
using Xunit;

namespace BimTools.Tests
{
    public class SafExchangeServicesTests : IDisposable
    {
        private readonly BootstrapperBase bootstrapper = new BootstrapperBase();
        private readonly IInversionOfControlResolver container;
        private readonly string folder = TestModel.Folder();

        public SafExchangeServicesTests()
        {
            container = bootstrapper.Boostrapp<ModelExchangerExtensionIntegrationModule>();
        }

        public void Dispose() => bootstrapper.Dispose();

        [Fact]
        public void ModelWrittenToSafInEachListedVersionReadsBack()
        {
            // The supported list drives the loop. The end of the test pins that list to exactly
            // 1.0.5, 2.0.0 and 2.1.0, while 2.2.0 appears only in GetAllVersions and so is never
            // written here.
            var versions = container.Resolve<ISafVersionService>().GetSupportedVersions();
            foreach (var version in versions)
            {
                // The version is part of the file name, so each version writes and reads its own
                // workbook.
                var path = Path.Combine(folder, $"model-{version}.xlsx");
                var written = container.Resolve<ICoreToExcelFileService>().WriteExcelInVersion(TestModel.Create(), path, version);
                var read = container.Resolve<IExcelToCoreFileService>().ReadExcel(path);

                Assert.Equal(AdmChangeStatus.Ok, written.Status);
                Assert.Equal(AdmChangeStatus.Ok, read.Status);
                Assert.Empty(read.ImportResult.Infos);
                var beam = read.Model.OfType<StructuralCurveMember>().Single(member => member.Name == "B1");
                // The lowercase profile name "hea200" from TestModel is expected to survive the
                // round trip unchanged.
                Assert.Equal("hea200", ((StructuralManufacturedCrossSection)beam.CrossSection).Profile);
                Assert.Same(read.Model.OfType<StructuralMaterial>().Single(), beam.CrossSection.Material);
                // Node order follows the begin and end nodes that TestModel gives B1.
                Assert.Equal(new[] { "N2", "N3" }, beam.Curves.Single().Nodes.Select(node => node.Name));
                Assert.Same(read.Model.OfType<StructuralPointConnection>().Single(node => node.Name == "N3"), beam.Curves.Single().Nodes[1]);
                Assert.Equal(6, beam.Curves.Single().Nodes[1].X.Meters, 9);
                // Sections[1] is the mid-span section at X = 3, where the CO1 result has My =
                // -13.5.
                Assert.Equal(-13.5, ((InternalForcesMagnitude1D)beam.Results.Single(result => result.LoadTypeName == "CO1").Sections[1].Magnitude).My);
                var load = read.Model.OfType<StructuralCurveAction<CurveStructuralReferenceOnBeam>>().Single();
                Assert.Same(beam, load.StructuralReference.ReferenceMember);
                // The only curve action is LL1, at -5 kN/m on B1.
                Assert.Equal(-5, load.Value1.KilonewtonsPerMeter, 9);
            }

            Assert.Equal(new[] { "1.0.5", "2.0.0", "2.1.0" }, versions.Select(version => version.ToString(3)));
            Assert.Contains(new Version(2, 2, 0), container.Resolve<ISafVersionService>().GetAllVersions());
        }

        [Fact]
        public void SafFileWithDuplicateNamesReadsWithItsValidationMessages()
        {
            var model = TestModel.Create();
            // The last node is N3; renaming it gives two point connections named N1. Writing still
            // works, and reading gives a Warning with a message for each clash.
            model.OfType<StructuralPointConnection>().Last().Name = "N1";
            var path = Path.Combine(folder, "duplicate.xlsx");
            container.Resolve<ICoreToExcelFileService>().WriteExcel(model, path);

            var read = container.Resolve<IExcelToCoreFileService>().ReadExcel(path);
            var text = container.Resolve<IAnalysisModelErrorWarningInspector>().ReadAll(read.ImportResult);

            Assert.Equal(AdmChangeStatus.Warning, read.Status);
            Assert.Contains("Worksheet: 'StructuralPointConnection', name: 'N1'", text);
            Assert.Contains("has the same value as on row", text);
        }

        [Fact]
        public void ExportPreparationKeepsTheChosenLoadResultsAndLeavesLoadsOut()
        {
            var model = TestModel.Create();
            var selection = container.Resolve<IExportSelectionExtensions>();
            var setting = new ExportSetting { CanExportLoad = false };
            // This fills setting.Results.Loads with LC1 and CO1 before the export flags are set
            // and one item is selected.
            selection.PrepareDefaultLoadItems(setting.Results, model);
            setting.Results.CanExportResults = true;
            setting.Results.CombinationExport = LoadExportStatus.Selected;
            setting.Results.OneD.CanExportResults = true;
            setting.Results.OneD.CanExportInternalForces = true;
            // With only the first and last sections exported, the beam keeps X = 0 and 6 and loses
            // the mid-span section at 3.
            setting.Results.OneD.CanExportFirstLastSection = true;
            // Only CO1 is selected, so LC1's result on B1 is dropped, as the assertions below
            // expect.
            selection.SelectItem(setting.Results, model.OfType<StructuralLoadCombination>().Single().Id);

            var prepared = container.Resolve<IExportModelPreparer>().PrepareModel(model, setting);
            var beam = prepared.OfType<StructuralCurveMember>().Single(member => member.Name == "B1");

            Assert.Equal(new[] { "LC1", "CO1" }, setting.Results.Loads.Values.Select(load => load.Name));
            Assert.Equal("CO1", beam.Results.Single().LoadTypeName);
            Assert.Equal(new[] { 0d, 6d }, beam.Results.Single().Sections.Select(section => section.X));
            // With CanExportLoad false, exactly one object is gone: LL1, the model's only load.
            Assert.Equal(model.Count() - 1, prepared.Count());
            Assert.Empty(prepared.OfType<StructuralCurveAction<CurveStructuralReferenceOnBeam>>());
        }

        [Fact]
        public void JsonWrittenReadsBackTheSameModel()
        {
            var path = Path.Combine(folder, "model.json");
            var written = container.Resolve<ICoreToJsonFileService>().WriteJson(TestModel.Create(), path);
            var read = container.Resolve<IJsonToCoreFileService>().ReadJson(path);

            Assert.Equal(AdmChangeStatus.Ok, written.Status);
            Assert.Equal(AdmChangeStatus.Ok, read.Status);
            Assert.Empty(read.Model.Errors);
            var beam = read.Model.OfType<StructuralCurveMember>().Single(member => member.Name == "B1");
            // The cross-section is looked up by name so that Assert.Same can prove the beam points
            // at the read CS1 object.
            Assert.Same(read.Model.OfType<StructuralManufacturedCrossSection>().Single(section => section.Name == "CS1"), beam.CrossSection);
            // Node 0 of B1 is N2, at a height of 3.5 m.
            Assert.Equal(3.5, beam.Curves.Single().Nodes[0].Z.Meters, 9);
            Assert.Equal(2, beam.Results.OfType<InternalForces1D>().Count());
            // "Frame" is the default name that TestModel.Create puts into ModelInformation.
            Assert.Equal("Frame", read.Model.ModelInformation.Name);
        }
    }
}
