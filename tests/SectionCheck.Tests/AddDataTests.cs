/*
 * Checks two parts of the add data calculator, each built through a Unity container. The
 * repository reads its XML file into one item with its settings and templates, and refuses an
 * input file of another kind. The beam longitudinal reinforcement reader groups bars at nearly
 * equal positions into a single text.
 */
using System;
using System.IO;
using System.Linq;
using GalnoNo.Abstract.Repository;
using GalnoNo.Module;
using JalteRex.EmdData.Inputs;
using JalteRex.Infrastructure;
using PrideLor.Services;
using Unity;
using XEP_Prism.Module;
using XEP_AddDataCalculator.Abstract.ReinforcementReader;
using XEP_AddDataCalculator.Concrete.ReinforcementReader;
using XEP_SectionCheckInterfaces.Input;
using Xunit;

namespace SectionCheck.Tests
{
    public class AddDataTests
    {
        [Fact]
        public void Repository_ReadsItemsWithTheirEmdSettingAndTemplates()
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            // The dialog mock collects errors, which are joined into the assert message if reading
            // fails.
            var dialog = new OBVOLOR_ModalDialogServiceMoq();
            container.RegisterInstance<IXEP_DialogService>(dialog);
            new OBVOLOR_AddDataCalculatorRepositoryModule(container).Initialize();
            var repository = container.Resolve<IXEP_AddDataRepository>();

            Assert.True(repository.ReadXmlInputFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "AddDataRepository.xml")),
                string.Join("|", dialog.Erros));

            IXEP_RepoAddDataItem item = repository.AddDataItems.Items.Single();
            Assert.Equal(7, item.AddDataID);
            Assert.Equal(XEP_eAddDataCalculationType.eEmdSection, item.AddDataCalculationType);
            Assert.Equal("B1", item.EmdSetting.BeamDir);
            Assert.Equal(1, item.EmdSetting.SectionID);
            Assert.Equal(new[] { true, false }, item.Templates.Items.Select(t => t.IsSelected));
            // The same repository refuses the section check input file.
            Assert.False(repository.ReadXmlInputFile(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "SectionCheckInput.xml")));
        }

        [Fact]
        public void LongReinfReaderBeam_CountsBarsWithinTheToleranceAsOneGroup()
        {
            var container = new UnityContainer();
            XEP_PrismModule.RegistrResolvers(container);
            container.RegisterType<IXEP_LongReinfReadKeyBeam, XEP_LongReinfReadKeyBeam>();
            // Three 16 mm bars sit at Y = 0.25 and at ±1e-9 from it. That 2e-9 spread is inside
            // the reader's tolerance, so they are read as one group of 3.
            var bars = new[] { 0.25, 0.25 + 1e-9, 0.25 - 1e-9 }.Select(y =>
            {
                IXEP_BarIO bar = XEP_EmdFactory.CreateBarIO();
                bar.Y = y;
                bar.D = 0.016;
                return bar;
            }).ToList();

            Assert.Equal("[z+]3Ø16", container.Resolve<XEP_LongReinfReaderBeam>().Read(bars));
        }
    }
}
