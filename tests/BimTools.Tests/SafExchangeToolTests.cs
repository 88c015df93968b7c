using System.IO;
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
        public void SafFileOpensMapsItsCrossSectionsWithARuleFromTheLibraryAndIsAccepted()
        {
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
            external.ConnectResult(payload => new OpenFileEventResult(saf), typeof(OpenFileEventPayload));

            external.ApplicationReloadAsync().Wait();
            var import = tool.Screen<SafImportComposedViewModel>();
            var mapping = import.SafCssMappingViewModel;
            var opened = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));
            mapping.SelectedItems = mapping.Items.Where(item => item.SourceName == "XYZ77").ToList();
            var library = mapping.ProfileLibraryViewModel;
            library.TypesForFormCodeSelected = library.TypesForFormCode.Single(type => type.Type == "IPE");
            library.CodeForTypeSelected = "200";
            library.CreateRuleForSelectionCommand.Execute();
            var mapped = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));
            import.SafCommandsViewModel.OkCommand.Execute();
            var accepted = ToolHost.Read<SafExchangeOutputJsonCore>(Path.Combine(input.WorkingDirectory, input.OutputFileName));

            Assert.False(tool.Killed);
            Assert.Equal(saf, opened.ModelFullPath);
            Assert.True(opened.IsModelOk);
            Assert.False(opened.IsMappingOk);
            Assert.Equal("HEA200", mapping.Items.Single(item => item.SourceName == "hea200").MappingName);
            Assert.True(mapped.IsMappingOk);
            Assert.Equal("IPE200", ToolHost.Read<MappingRulesJsonStorage>(Path.Combine(input.WorkingDirectoryShared, input.MappingRulesFileName)).CrossSection.Single(rule => rule.Source == "XYZ77").Mapped);
            Assert.True(accepted.IsValid);
            Assert.Equal(ApplicationViewState.Hidden, accepted.ApplicationViewState);
            Assert.Equal(ApplicationState.Ready, accepted.ApplicationState);
        }
    }
}
