/*
 * Starts the section check the way its host does, on a copied member folder, then checks what the
 * start-up wrote and what the calculation provider answers. SectionCheckStart gives each test its
 * own Unity container, member copy and compiled forms, and deletes the copied root on Dispose, so
 * the tests do not share files or registrations. The provider tests initialise the calculation
 * provider module on that container and subscribe to its end events before publishing a request or
 * running the worker. They then read what those subscriptions collected into lists. The backup and
 * command-line tests build their objects directly, without the container.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using IxleRio.Abstract;
using IxleRio.Concrete;
using IxleRio.Module;
using JalteRex.Infrastructure;
using Microsoft.Practices.Prism.Logging;
using MelveLor.Module;
using PrideLor.Infrastructure;
using PrideLor.Services;
using Unity;
using XEP_CheckSelector.Module;
using XEP_EmdReadWrite.Interfaces;
using XEP_Prism.Interfaces;
using XEP_Prism.Module;
using XEP_SDFCalculationProvider;
using XEP_SDFCalculationProvider.Infrastructure;
using XEP_SDFCalculationProvider.Interfaces;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Input;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_SectionCheckInterfaces.UserInfo;
using XEP_SectionCheckServices.Concrete.BackUp;
using XEP_SectionCheckServices.Module;
using XEP_UserInfoManager.Module;
using Xunit;

namespace SectionCheck.Tests
{
    /// <summary>
    /// The section check started as its application starts it (023's OBVOLOR_BootstrapperHelp): the
    /// input read, 023's registrations made before Prism, the user info, check selector and service
    /// modules, then 003's start-up sequence. The member is a copy of Data/Emd (its folder named as
    /// the host names a beam), the check forms are Data/Forms/EC_Bending.cls compiled.
    /// </summary>
    internal sealed class SectionCheckStart : IDisposable
    {
        /// <summary>
        /// In place of 023's load type finder, which converts through a WPF IValueConverter that Mono
        /// cannot load. The check preparator asks it only for an automatic check selection, which
        /// this input does not make.
        /// </summary>
        private sealed class NoLoadTypeFinder : IXEP_LoadTypeFinder
        {
            /// <summary>
            /// Any call would mean an automatic check selection was asked for; throwing makes such
            /// a path surface as an exception instead of returning an invented load type.
            /// </summary>
            public XEP_CheckSelector.Infrastructure.Enums.XEP_eEsaLoadInServiceType Find(JalteRex.EmdFiles.Interface.IXEP_LoadEmdFile loadFile)
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Each SectionCheckStart gets its own container, so registrations made while one test
        /// starts never reach another test.
        /// </summary>
        public readonly IUnityContainer Container = new UnityContainer();
        /// <summary>
        /// Root of the copied EMD test data; Dispose deletes this whole tree, together with the
        /// Forms, Input and InputBackup folders created under it.
        /// </summary>
        public readonly string Root = EmdTestData.CopyEmdRoot();
        /// <summary>
        /// Set in the constructor to Root/Beam.B1, the renamed member folder that the rewritten
        /// input points at.
        /// </summary>
        public readonly string MemberDir;

        public SectionCheckStart()
        {
            MemberDir = Path.Combine(Root, "Beam.B1");
            // Directory.Move throws if B1 is absent or Beam.B1 already exists; after the move, the
            // member lives only under the new name.
            Directory.Move(Path.Combine(Root, "B1"), MemberDir);
            string forms = Path.Combine(Root, "Forms");
            string cls = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "Forms", "EC_Bending.cls");
            // The forms compiler must report exit code 0; its output is read below as
            // EC_Bending.CLC in the forms folder, so a failed compile stops the start here instead
            // of at BootStrap.
            Assert.Equal(0, Compiler.Program.Main(new[] { "-cls:" + cls, "-dir:" + forms }));
            // The one compiled form is copied under the three other template names; File.Copy
            // without overwrite throws if any target already exists.
            foreach (string template in new[] { "EC_Response.clc", "EC_Crack.clc", "EC_Overall.clc" })
            {
                File.Copy(Path.Combine(forms, "EC_Bending.CLC"), Path.Combine(forms, template));
            }
            // The input XML is copied into Root/Input with BeamDir and FormsDir rewritten to this
            // run's folders, so the start-up reads the copied member and forms, not the paths
            // stored in the test data.
            string inputXml = Path.Combine(Root, "Input", "SectionCheckInput.xml");
            Directory.CreateDirectory(Path.GetDirectoryName(inputXml));
            XDocument xml = XDocument.Load(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SectionCheckInput.xml"));
            // Element returns null when the element is missing, so a test-data file without
            // EmdInputSetting fails here with a NullReferenceException.
            xml.Root.Element("EmdInputSetting").SetAttributeValue("BeamDir", MemberDir);
            xml.Root.Element("EmdInputSetting").SetAttributeValue("FormsDir", forms);
            xml.Save(inputXml);

            // The Prism bootstrapper puts its logger in the container first.
            Container.RegisterInstance<ILoggerFacade>(new ListLogger());
            // The resolvers are registered before any module resolves types, in the same order as
            // the host's start.
            XEP_PrismModule.RegistrResolvers(Container);
            // Only the input module's types are registered here; the settings are then read
            // straight from the rewritten XML into the resolved IMelveLor.
            new MelveLorModule(Container).InitializeOnlyTypes();
            IMelveLor input = Container.Resolve<IMelveLor>();
            InputTests.ReadSettings(input, inputXml);
            // The one value of the application setting that the start-up reads: a member is given.
            input.ApplicationSetting.GetType().GetProperty("IsApplicationPreStart").SetValue(input.ApplicationSetting, false);

            // One dialog-service instance is handed to both the registrations and the input, so
            // errors shown by any part of the start-up land in its Erros list, which the catch
            // below inspects.
            var dialogService = new OBVOLOR_ModalDialogServiceMoq();
            // With two arguments, the parser takes the first as the settings path and the last as
            // the application settings path, as the command-line test shows, so both point at the
            // rewritten input.
            IxleRioModule.RegisterInAdvance(Container, new OBVOLOR_StartupArgsData(new OBVOLOR_SCCmdLineParser(new[] { inputXml, inputXml })), dialogService,
                OBVOLOR_CommonLibFactory.CreateAplicationInfo(true, false, false), XEP_EmdFactory.CreateEmdDirectory());
            input.DialogService = dialogService;
            // Registered before the modules and the bootstrapper resolve it, so the check
            // preparator gets NoLoadTypeFinder.
            Container.RegisterType<IXEP_LoadTypeFinder, NoLoadTypeFinder>();
            // The user info, check selector and service modules register their types in this
            // order, and the bootstrapper is resolved only after all three.
            Container.Resolve<XEP_UserInfoManagerModule>().InitializeOnlyTypes();
            Container.Resolve<XEP_CheckSelectorModule>().InitializeOnlyTypes();
            Container.Resolve<XEP_SectionCheckServiceModule>().InitializeOnlyTypes();
            // The language code comes from the EsaLang attribute of the same XML; a missing
            // attribute makes Value throw a NullReferenceException.
            Container.Resolve<IXEP_SDFCalcGeneralSettings>().LangCode = xml.Root.Element("ApplicationSetting").Attribute("EsaLang").Value;

            try
            {
                Container.Resolve<IXEP_ServiceBootstrapper>().BootStrap();
            }
            catch (FileNotFoundException) when (dialogService.Erros.Count > 0)
            {
                // A failed start shows its error, then shuts the WPF application down, which Mono
                // cannot load: the error shown is the failure.
                Assert.Equal(string.Empty, string.Join(Environment.NewLine, dialogService.Erros));
            }
        }

        public void Dispose()
        {
            // Recursive delete removes the copied member, forms, input and the backup written by
            // the start-up.
            Directory.Delete(Root, true);
        }
    }

    public class SectionCheckServicesTests
    {
        [Fact]
        public void StartUp_ReadsTheMemberAndPreparesItsChecksAndCombinations()
        {
            using (var start = new SectionCheckStart())
            {
                // The start-up backs up the input folder: the copied SectionCheckInput.xml must
                // exist under Root/InputBackup.
                Assert.True(File.Exists(Path.Combine(start.Root, "InputBackup", "SectionCheckInput.xml")));

                IXEP_EmdDataContext member = start.Container.Resolve<IXEP_EmdReadWriteService>().EmdDataContext;
                // The EMD data context must have been pointed at the renamed member folder,
                // proving that the rewritten BeamDir was used.
                Assert.Equal(start.MemberDir, member.MemberPath);
                Assert.Equal(2.5, member.SectionDx);

                Assert.True(start.Container.Resolve<IXEP_UserInfoManager>().AppStartUserInfo.IsStartReinfEmpty);
                Assert.Equal(XEP_eAddDataCalculationType.eAllRefreshNew, start.Container.Resolve<IMelveLor>().AddDataSetting.AddDataCalculationType);

                var settings = start.Container.Resolve<IXEP_SDFCalcCheckSettings>();
                // The predicate c => true asks for every check; the expected list holds the same
                // name twice, and the calculation keys, layout names and combination IDs below
                // each hold one entry.
                Assert.Equal(new[] { "Bending check", "Bending check" }, settings.GetAllChecksInfo(c => true).Select(c => c.Value.CheckName));
                Assert.Equal(new[] { 0 }, settings.GetChecksKeyInfo4Calculation());
                Assert.Equal(new[] { "Full" }, settings.GetLayoutNames4ClcId(0));
                Assert.Equal(new[] { 1 }, settings.CombiInfo.Select(c => c.CombiID));

                // The start-up writes SectionChecks.emd into the member folder; the asserted
                // fragments are its layout name and the active flags of the response and
                // crack-width checks.
                string sectionChecks = File.ReadAllText(Path.Combine(start.MemberDir, "SectionChecks.emd"));
                Assert.Contains("(:AddData :AddDataName \"Layout 1\" )", sectionChecks);
                Assert.Contains("(:CheckCapacityResponse :IsActive 1 )", sectionChecks);
                Assert.Contains("(:CheckCrackWidth :IsActive 0 )", sectionChecks);
            }
        }

        /// <summary>
        /// A check asked of the provider as 003's result request service asks it for a foot-print run
        /// (that service's constructor reaches the WPF application, which Mono cannot load): the
        /// member data read, and a request for one check, combination and layout with its context.
        /// </summary>
        [Fact]
        public void ResultRequest_ForACheckOfTheStartedMember_GivesItsCheckValueAndDrawnReport()
        {
            using (var start = new SectionCheckStart())
            {
                // Full Initialize of the provider module is called on top of the types the start
                // registered, so its event handlers exist before anything is published.
                new XEP_SDFCalculationProviderModule(start.Container).Initialize();
                var results = new List<IXEP_SDFCalcResults>();
                // Subscribing before Publish matters: the result is asserted right after Publish
                // with no wait, so the refresh must run on the publishing thread and add to this
                // list.
                start.Container.Resolve<IXEP_EventResolver<XEP_EndResultRefreshedEvent>>().Resolve().Subscribe(results.Add);

                var readWrite = start.Container.Resolve<IXEP_EmdReadWriteService>();
                // ReadMemberData returns false on failure; its Error text becomes the assertion
                // message.
                Assert.True(readWrite.ReadMemberData(), readWrite.Error);
                var context = start.Container.Resolve<IXEP_SDFCalculationContext>();
                context.ChecksSettings = start.Container.Resolve<IXEP_SDFCalcCheckSettings>();
                context.EmdData = readWrite.EmdData;
                IXEP_SDFResultRequest request = XEP_SectionCheckInterfacesFactory.CreateResultRequest(XEP_SectionCheckInterfacesFactory.CreateResultContext(1, 0, 0, 1));
                // DoRecalculate asks for the check to be calculated, not only looked up among
                // stored results.
                request.DoRecalculate = true;
                request.CalcContext = context;
                start.Container.Resolve<IXEP_EventResolver<XEP_StartRefreshResultEvent>>().Resolve().Publish(request);

                IXEP_SDFCalcResults refreshed = Assert.Single(results);
                Assert.Null(refreshed.CatchedException);
                IXEP_SDFResult result = Assert.Single(refreshed.GetOrderedResults());
                // Compared to six decimal places: 0.3525 must match to within rounding at the
                // sixth digit.
                Assert.Equal(0.3525, result.CheckValue, 6);
                Assert.Equal(string.Empty, result.Error);
                Assert.NotEmpty(result.Pars);
            }
        }

        /// <summary>
        /// A calculation run on the caller's thread ends as a background one does: its end is
        /// published and the worker is free for the next run.
        /// </summary>
        [Fact]
        public void Calculation_RunOnTheCallersThread_PublishesItsEndAndFreesTheWorker()
        {
            using (var start = new SectionCheckStart())
            {
                new XEP_SDFCalculationProviderModule(start.Container).Initialize();
                var ends = new List<XEP_EndSdfCalculationEventPayload>();
                start.Container.Resolve<IXEP_EventResolver<XEP_EndSdfCalculationEvent>>().Resolve().Subscribe(ends.Add);
                var readWrite = start.Container.Resolve<IXEP_EmdReadWriteService>();
                Assert.True(readWrite.ReadMemberData(), readWrite.Error);
                var context = start.Container.Resolve<IXEP_SDFCalculationContext>();
                context.ChecksSettings = start.Container.Resolve<IXEP_SDFCalcCheckSettings>();
                context.EmdData = readWrite.EmdData;
                var worker = start.Container.Resolve<IXEP_SDFCalculationWorker>();
                // With RunWorkerAsAsync false, Run returns only after the calculation, so the end
                // event and the running flag can be asserted straight after it.
                worker.RunWorkerAsAsync = false;
                worker.CalculationMethod = XEP_eSdfCalculationType.eRunAll_Serial_FastUpdate;
                // The worker must be attached to the filled context before Run; the context
                // carries the check settings and the EMD data read above.
                worker.Attach(context);
                worker.Run();

                // One end payload with no caught exception shows that the serial run finished and
                // published its end once.
                Assert.Null(Assert.Single(ends).CatchedException);
                Assert.False(worker.IsBackgroundCalcRunning);
            }
        }

        /// <summary>
        /// A refresh request that names no result is answered with an error result, as the
        /// refresher promises, not with an exception out of the publisher.
        /// </summary>
        [Fact]
        public void ResultRequest_WithNoItems_GivesAnErrorResult()
        {
            using (var start = new SectionCheckStart())
            {
                new XEP_SDFCalculationProviderModule(start.Container).Initialize();
                var results = new List<IXEP_SDFCalcResults>();
                start.Container.Resolve<IXEP_EventResolver<XEP_EndResultRefreshedEvent>>().Resolve().Subscribe(results.Add);
                // The request carries an empty list of items, so it names no check, combination or
                // layout.
                IXEP_SDFResultRequest request = XEP_SectionCheckInterfacesFactory.CreateResultRequest(new List<IXEP_SDFRequestItem>());
                // The context is resolved bare, without settings or EMD data; the refresher must
                // fail on the empty request and not on the context.
                request.CalcContext = start.Container.Resolve<IXEP_SDFCalculationContext>();
                start.Container.Resolve<IXEP_EventResolver<XEP_StartRefreshResultEvent>>().Resolve().Publish(request);

                // The failure arrives as the caught exception of the single published result; an
                // exception escaping Publish would fail the test instead.
                Assert.IsType<InvalidOperationException>(Assert.Single(results).CatchedException);
            }
        }

        [Fact]
        public void Backup_ThenRestore_KeepsTheFilesOfSubfolders()
        {
            // A random folder under the temp path keeps this test apart from others; the finally
            // block deletes it even when an assertion fails.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string settings = Path.Combine(root, "Input", "start.xml");
            Directory.CreateDirectory(Path.Combine(root, "Input", "Layouts"));
            File.WriteAllText(settings, "<Start/>");
            File.WriteAllText(Path.Combine(root, "Input", "Layouts", "L1.xml"), "<Layout/>");
            try
            {
                // The same file serves as both settings paths; the backup covers the Input folder
                // that holds it, including the Layouts subfolder.
                var backup = new XEP_BackupMaker(new OBVOLOR_StartupArgsData(new OBVOLOR_SCCmdLineParser(new[] { settings, settings })));
                Assert.True(backup.MakeBackup());
                Assert.True(backup.RestoreBackup());
                // After backup and restore, the subfolder file must still hold its written
                // content.
                Assert.Equal("<Layout/>", File.ReadAllText(Path.Combine(root, "Input", "Layouts", "L1.xml")));
            }
            finally
            {
                Directory.Delete(root, true);
            }
        }

        [Fact]
        public void CommandLine_GivesTheSettingPaths_OrNoneWithoutAnArgument()
        {
            // The first two arguments are joined with one space into the settings path, as for a
            // path split at a space on the command line; the last argument alone is the
            // application settings path.
            var data = new OBVOLOR_StartupArgsData(new OBVOLOR_SCCmdLineParser(new[] { @"C:\Section", "check\\input.xml", @"D:\start.xml" }));
            Assert.Equal(@"C:\Section check\input.xml", data.XmlSettingPath);
            Assert.Equal(@"D:\start.xml", data.AppXmlSettingPath);

            // With no arguments, both paths are null rather than empty strings.
            var none = new OBVOLOR_StartupArgsData(new OBVOLOR_SCCmdLineParser(new string[0]));
            Assert.Null(none.XmlSettingPath);
            Assert.Null(none.AppXmlSettingPath);
        }
    }
}
