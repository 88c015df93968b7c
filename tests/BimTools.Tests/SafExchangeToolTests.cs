/*
 * Runs the SAF exchange tool in-process through ToolHost in two ways. In the first test the test
 * itself is the host on the pipe: an IPipeServer listens under a random connection key that the
 * tool also gets in its input file. When the tool asks for a JSON export, the callback writes the
 * TestModel JSON, marks the export as OK in the input file and replies that the export is
 * finished; the tool then saves SAF 2.0.0 to the path the save dialog is given. The second test
 * runs without a pipe, opens a SAF file, maps the unknown profile XYZ77 through the profile
 * library, round-trips the rules through a workbook and accepts. Poll retries conditions for up to
 * about 30 s.
 */
using System;
using System.IO;
using System.Threading;
using DraneNia.Kernel.Common.Contracts.Communication;
using DraneNia.Kernel.Common.Implementation.App;
using DraneNia.Kernel.Common.Integration.Modules;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Export;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using ModelExchanger.Tools.Excel;
using System.Linq;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.MappingRules;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application;
using DraneNia.SafExchange.Core.Implementation.ViewModels.Import;
using Xunit;

namespace BimTools.Tests
{
    public class SafExchangeToolTests
    {
        private readonly string folder = TestModel.Folder();

        [Fact]
        public void HostSwitchesTheToolOverThePipeAndGetsItsModelAsSafInTheChosenVersion()
        {
            // The "N" format gives a GUID without dashes. The same key goes into the input and
            // into host.StartAsync, so the tool's pipe client reaches this server.
            var key = Guid.NewGuid().ToString("N");
            var input = new SafExchangeInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                IsExport = true,
                ConnectionKey = key,
            };
            var inputPath = ToolHost.WriteInput(input.WorkingDirectory, input);
            var outputPath = Path.Combine(input.WorkingDirectory, input.OutputFileName);
            var saf = Path.Combine(folder, "exported.xlsx");
            using (var bootstrapper = new BootstrapperBase())
            using (var host = bootstrapper.Boostrapp<CommonIntegrationModule>().Resolve<IPipeServer>())
            {
                var asked = new ManualResetEventSlim();
                // Steps run in this order: the model JSON is written, the export info is marked OK
                // and the input is rewritten, then the event is set, and the finished message goes
                // last, once the files it announces exist.
                host.RegisterMessageCallback(SafExchangeInputJsonCoreBase.StartTortetraJsonExportPipeMsgName(), () =>
                {
                    MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<ICoreToJsonFileService>().WriteJson(TestModel.Create(), input.AdmTortetraExportFileFullPath());
                    input.TortetraModelExportInfo.IsOk = true;
                    ToolHost.WriteInput(input.WorkingDirectory, input);
                    asked.Set();
                    host.Write(SafExchangeInputJsonCoreBase.TortetraJsonExportFinishedPipeMsgName());
                });
                // Every other pipe message is ignored.
                host.RegisterDefaultMessageCallback(message => { });
                var hostRun = host.StartAsync(key);
                var tool = new ToolHost().Start<SafExchangeApplication>(new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<SafExchangeOutputJsonCore>()), inputPath);
                // Written again until the tool shows: what the host writes before the tool's pipe client has connected is lost.
                var shown = Poll(() =>
                {
                    host.Write(host.ServerRegistrationReadyMsg);
                    host.Write(host.ConTextSwitchShowName);
                    // Read may return null before the tool has written its output, which the
                    // null-conditional turns into false. An IOException while the file is being
                    // written is absorbed by Poll.
                    return ToolHost.Read<SafExchangeOutputJsonCore>(outputPath)?.ApplicationViewState == ApplicationViewState.Started;
                });
                // Every save request is answered with the target path and marked valid, so the
                // export writes to exported.xlsx without a dialog.
                tool.Provider.Resolve<ISafExchangeExternal>().ConnectResult(payload => new SaveFileEventResult { FileFullPath = saf, IsValid = true }, typeof(SaveFileEventPayload));
                var export = tool.Screen<SafExportComposedViewModel>().SafFileExportViewModel;
                export.IsAutoSafOpen = false;
                // The version is chosen by its user-facing string; the Info worksheet check at the
                // end confirms it.
                export.SafVersionSelected = export.SafVersions.Single(version => version.UserVersion == "2.0.0");
                export.ExportCommand.Execute();
                // The file is polled for only if the host callback ran within 30 s. The export
                // then counts as written once the file exists and IsExportRunning is false.
                var written = asked.Wait(TimeSpan.FromSeconds(30)) && Poll(() => File.Exists(saf) && !export.IsExportRunning);
                var read = MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<IExcelToCoreFileService>().ReadExcel(saf);

                Assert.True(shown);
                Assert.True(written);
                Assert.Equal(AdmChangeStatus.Ok, read.Status);
                // The three nodes of TestModel are expected back.
                Assert.Equal(3, read.Model.OfType<StructuralPointConnection>().Count());
                var excel = new ExcelWrapper();
                excel.Open(new MemoryStream(File.ReadAllBytes(saf)));
                excel.SetCurrentWorksheet("Info");
                // Cell (1, 2) of the Info worksheet is expected to hold the SAF version that was
                // written.
                Assert.Equal("2.0.0", excel.GetStringValue(1, 2));
            }
        }

        /// <summary>
        /// The condition is tried up to 300 times with 100 ms between tries, about 30 s. The first
        /// true ends the wait, and false means it never held. An IOException counts as a failed
        /// try; any other exception propagates.
        /// </summary>
        private static bool Poll(Func<bool> condition)
        {
            for (var attempt = 0; attempt < 300; attempt++)
            {
                try
                {
                    if (condition()) return true;
                }
                catch (IOException)
                {
                }

                Thread.Sleep(100);
            }

            return false;
        }

        [Fact]
        public void SafFileOpensMapsItsCrossSectionsWithARuleFromTheLibraryAndIsAccepted()
        {
            // No pipe client is started, so the tool runs without a host.
            var input = new SafExchangeInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                IsStartPipeClient = false,
            };
            var inputPath = ToolHost.WriteInput(input.WorkingDirectory, input);
            var tool = new ToolHost().Start<SafExchangeApplication>(new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<SafExchangeOutputJsonCore>()), inputPath);
            var saf = Path.Combine(folder, "frame.xlsx");
            MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<ICoreToExcelFileService>().WriteExcel(TestModel.Create(), saf);
            var external = tool.Provider.Resolve<ISafExchangeExternal>();
            var rulesWorkbook = Path.Combine(folder, "rules.xlsx");
            // A single handler serves both open dialogs, keyed on the requested file name:
            // "SAF.xlsx" gets the model, and any other request gets the rules workbook path.
            external.ConnectResult(payload => new OpenFileEventResult(((OpenFileEventPayload)payload).FileName == "SAF.xlsx" ? saf : rulesWorkbook), typeof(OpenFileEventPayload));

            // The reload opens the SAF model through the handler above. The output written then
            // shows the model OK but the mapping not yet OK.
            external.ApplicationReloadAsync().Wait();
            var import = tool.Screen<SafImportComposedViewModel>();
            var mapping = import.SafCssMappingViewModel;
            var opened = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));
            // The XYZ77 rows are selected and a rule to IPE 200 is created from the profile
            // library. After that the mapping is reported OK.
            mapping.SelectedItems = mapping.Items.Where(item => item.SourceName == "XYZ77").ToList();
            var library = mapping.ProfileLibraryViewModel;
            library.TypesForFormCodeSelected = library.TypesForFormCode.Single(type => type.Type == "IPE");
            library.CodeForTypeSelected = "200";
            library.CreateRuleForSelectionCommand.Execute();
            var mapped = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));
            var files = tool.Provider.Resolve<ISafExchangeFileReaderWriter>();
            // The rules are saved to rules.xlsx, then the in-memory store is emptied. The IPE200
            // mapping seen afterwards must therefore come from loading the workbook back.
            files.WriteExcelCrossSectionRules(rulesWorkbook);
            tool.Provider.Resolve<IApplicationStoreService>().MappingRulesStorage = new MappingRulesStorage();
            mapping.LoadCssMappingFromExcelCommandAsync.ExecuteAsync().Wait();
            import.SafCommandsViewModel.OkCommand.Execute();
            var accepted = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));

            Assert.False(tool.Killed);
            Assert.Equal(saf, opened.ModelFullPath);
            Assert.True(opened.IsModelOk);
            Assert.False(opened.IsMappingOk);
            // hea200 maps to HEA200 without a user rule, unlike XYZ77.
            Assert.Equal("HEA200", mapping.Items.Single(item => item.SourceName == "hea200").MappingName);
            Assert.True(mapped.IsMappingOk);
            Assert.Equal("IPE200", mapping.Items.Single(item => item.SourceName == "XYZ77").MappingName);
            // The rule is also persisted to the mapping rules file in the shared directory.
            Assert.Equal("IPE200", ToolHost.Read<MappingRulesJsonStorage>(Path.Combine(input.WorkingDirectoryShared, input.MappingRulesFileName)).CrossSection.Single(rule => rule.Source == "XYZ77").Mapped);
            Assert.True(accepted.IsValid);
            // Accepting leaves the exchange valid, the tool hidden and its state Ready.
            Assert.Equal(ApplicationViewState.Hidden, accepted.ApplicationViewState);
            Assert.Equal(ApplicationState.Ready, accepted.ApplicationState);
        }
    }
}
