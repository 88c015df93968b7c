/*
 * Covers two error paths. The SAF exchange tool, run without a pipe, is first fed a file that is
 * no workbook and then a SAF workbook with an unresolved cross-section; the test collects every
 * confirmation dialog the tool raises. The BimExchange tool, run against a BimPlusServerStandIn
 * found through a settings file in the shared folder, refuses a wrong password and then reaches
 * the export screen with the right one.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using BimPlusServer;
using DraneNia.BimExchange.Core.Implementation.Application;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Authentication;
using DraneNia.BimExchange.Core.Implementation.ViewModels.Export;
using DraneNia.BimExchange.Core.Models.AppInOut;
using DraneNia.Kernel.Common.Implementation.Application;
using DraneNia.Kernel.Common.Implementation.Json;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Services;
using DraneNia.Kernel.ModelExchangerExtension.Models.BimPlus;
using DraneNia.Kernel.MvvmCross.Implementation.Application;
using DraneNia.SafExchange.Core.Contracts.Application;
using DraneNia.SafExchange.Core.Implementation.Application;
using ModelExchanger.AnalysisDataModel.Libraries;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using Xunit;

namespace BimTools.Tests
{
    public class ToolErrorsTests
    {
        private readonly string folder = TestModel.Folder();

        [Fact]
        public void SafFilesThatAreNoWorkbookOrHaveAnUnknownReferenceAreReportedAsErrors()
        {
            var input = new SafExchangeInputJsonCore
            {
                WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "work")).FullName,
                WorkingDirectoryShared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName,
                IsStartPipeClient = false,
            };
            var tool = new ToolHost().Start<SafExchangeApplication>(new SafExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new ApplicationStateExporter<SafExchangeOutputJsonCore>()), ToolHost.WriteInput(input.WorkingDirectory, input));
            var text = Path.Combine(folder, "notes.xlsx");
            File.WriteAllText(text, "not a workbook");
            var model = TestModel.Create();
            // COL-MISSING is assigned to C1 but never added to the model. The written member row
            // therefore names a cross-section with no row of its own, and reading it is expected
            // to fail.
            model.OfType<StructuralCurveMember>().Single(member => member.Name == "C1").CrossSection = new StructuralManufacturedCrossSection { Name = "COL-MISSING" };
            var missing = Path.Combine(folder, "missing.xlsx");
            MvvmCrossCoreApplication.Instance().ContainerBusiness.Resolve<ICoreToExcelFileService>().WriteExcel(model, missing);
            // The open dialog hands out the text file first and the workbook second. A third
            // request would make Dequeue throw on the empty queue.
            var files = new Queue<string>(new[] { text, missing });
            var dialogs = new List<string>();
            var external = tool.Provider.Resolve<ISafExchangeExternal>();
            external.ConnectResult(payload => new OpenFileEventResult(files.Dequeue()), typeof(OpenFileEventPayload));
            // The error is cancelled (nothing opened in Excel); "Try again ?" is answered yes while a file is left.
            external.ConnectResult(payload =>
            {
                dialogs.Add(((ApplicationUserConfirmEventPayload)payload).Content);
                // Each dialog's content is recorded. IsCancel turns true once both files are
                // taken, which ends the loop after the second file's dialogs: four in all, with
                // the error reports at indexes 0 and 2.
                return new ApplicationUserConfirmEventResult { IsCancel = files.Count == 0 };
            }, typeof(ApplicationUserConfirmEventPayload));

            // Waiting on the reload runs the whole open, error and retry sequence before the
            // assertions.
            external.ApplicationReloadAsync().Wait();

            Assert.Equal(4, dialogs.Count);
            Assert.StartsWith("Error while attempting to import SAF file", dialogs[0]);
            Assert.StartsWith("Error while attempting to import SAF file", dialogs[2]);
            Assert.Contains("Worksheet: 'StructuralCurveMember', name: 'C1', row number: ", dialogs[2]);
            Assert.Contains("COL-MISSING", dialogs[2]);
            // After giving up on both files, the store reports no valid exchange.
            Assert.False(tool.Provider.Resolve<IApplicationStoreService>().IsExchangeOk());
        }

        [Fact]
        public void BimPlusSignInAfterAMistypedPasswordReachesTheExportScreen()
        {
            using (var server = new BimPlusServerStandIn(Path.Combine(folder, "bimplus"), "engineer", "secret"))
            {
                server.Start(TestModel.FreePort(47650));
                var shared = Directory.CreateDirectory(Path.Combine(folder, "shared")).FullName;
                // The login screen takes its server URL from this settings file in the shared
                // folder, so the test never sets a URL on the screen.
                new EasyJsonMaker<BimPlusConnectionSetting>().WriteJson(Path.Combine(shared, "BimPlusConnectionSetting.json"),
                    new BimPlusConnectionSetting { CanRememberUserSetting = true, Shared = new BimPlusConnectionShared { BimPlusUrl = server.BaseUrl } });
                var input = new BimExchangeInputJsonCore();
                input.Shared.WorkingDirectory = Directory.CreateDirectory(Path.Combine(folder, "export")).FullName;
                input.Shared.WorkingSharedDirectory = shared;
                input.Shared.BimMode = ApplicationBimMode.Export;
                // The test's own process is given as the parent; the property name is used as
                // spelled.
                input.Shared.ParentProccessId = Process.GetCurrentProcess().Id;
                var tool = new ToolHost().Start<BimExchangeApplication>(new BimExchangeApplicationStartUp(MvvmCrossCoreApplication.Instance(), new BimExchangeApplicationStateExporter()), ToolHost.WriteInput(input.Shared.WorkingDirectory, input));

                var login = ToolHost.Wait(1, () => tool.Screen<BimExchangeAuthenticationViewModel>());
                login.UserName = "engineer";
                login.Password = "wrong";
                login.AuthenticateCommand.ExecuteAsync().Wait();
                // The refused login brings up a second authentication screen. Skip(1) picks that
                // new instance from tool.Shown instead of the first.
                var again = ToolHost.Wait(2, () => tool.Shown.OfType<BimExchangeAuthenticationViewModel>().Skip(1).FirstOrDefault());
                again.Password = "secret";
                again.AuthenticateCommand.ExecuteAsync().Wait();

                // The export screen is expected once the second screen signs in with "secret".
                Assert.NotNull(ToolHost.Wait(3, () => tool.Screen<BimPlusExportComposedViewModel>()));
            }
        }
    }
}
