/*
 * Fills the check result manager through the same steps its view model takes. It then runs one
 * check calculation through the event bus and checks the manager's combination list, check list
 * and maximum. The order matters: combinations are built from internal forces and loads, updated
 * with the checks, and then the check list is made. The result subscriber must be in place before
 * the start event is published. The context needs the settings and the member data read
 * beforehand.
 */
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdDirectory.Interface;
using Unity;
using XEP_CheckManager.Model.Interfaces;
using XEP_CheckManager.Module;
using XEP_Prism.Interfaces;
using XEP_SDFCalculationProvider;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Events.Sdf;
using XEP_SectionCheckInterfaces.Sdf;
using XEP_SectionCheckInterfaces.Sdf.Results;
using XEP_SectionCheckInterfaces.Service.Calculation;
using XEP_EmdReadWrite.Interfaces;
using Xunit;

namespace SectionCheck.Tests
{
    public class CheckManagerTests
    {
        /// <summary>
        /// 004's result manager as its module registers it, filled as its view model's Reload fills it
        /// (combinations from the member's internal forces and loads, then the checks), and given the
        /// results of one calculated check as the check-end event hands them on.
        /// </summary>
        [Fact]
        public void CheckManager_ListsTheChecksWithTheirMaximumAndTheCombinationsOfTheResults()
        {
            using (var start = new SectionCheckStart())
            {
                new XEP_SDFCalculationProviderModule(start.Container).Initialize();
                new XEP_CheckManagerModule(start.Container, null).InitializeOnlyTypes();
                var manager = start.Container.Resolve<IXEP_CheckResultManager>();
                var emdDir = start.Container.Resolve<IXEP_EmdDirectory>();
                var settings = start.Container.Resolve<IXEP_SDFCalcCheckSettings>();
                manager.ResultsCombi.CreateFrom(emdDir.InternalForcesFile.GetInternalForces(-1), emdDir.LoadFile.GetLoad());
                // The predicate accepts every check, so all configured checks enter both lists.
                var checks = settings.GetAllChecksInfo(item => true);
                manager.ResultsCombi.UpdateChecks(checks);
                manager.ResultsChecks.CreateFrom(checks);

                var results = new List<IXEP_SDFCalcResults>();
                // Every published end result is collected. Assert.Single right after the publish
                // expects exactly one result, delivered before Publish returns.
                start.Container.Resolve<IXEP_EventResolver<XEP_EndResultRefreshedEvent>>().Resolve().Subscribe(results.Add);
                var readWrite = start.Container.Resolve<IXEP_EmdReadWriteService>();
                Assert.True(readWrite.ReadMemberData(), readWrite.Error);
                var context = start.Container.Resolve<IXEP_SDFCalculationContext>();
                context.ChecksSettings = settings;
                context.EmdData = readWrite.EmdData;
                IXEP_SDFResultRequest request = XEP_SectionCheckInterfacesFactory.CreateResultRequest(XEP_SectionCheckInterfacesFactory.CreateResultContext(1, 0, 0, 1));
                request.DoRecalculate = true;
                request.CalcContext = context;
                start.Container.Resolve<IXEP_EventResolver<XEP_StartRefreshResultEvent>>().Resolve().Publish(request);
                // The collected result is handed on as the result of check index 0, so only the
                // first check gets a value.
                manager.SubcscribeOneCheckEnd(Assert.Single(results), 0);

                IXEP_OneCombiResult combi = Assert.Single(manager.ResultsCombi.Items.Values);
                Assert.Equal(1, combi.CombiId);
                Assert.True(combi.IsExtreme);
                // The combination's value is the largest of its items: max(0.3525, 0) = 0.3525,
                // which MaxCheckValue also returns.
                Assert.Equal(0.3525, combi.CheckValue, 6);
                Assert.Equal(new[] { 0.3525, 0 }, combi.Items.Select(c => System.Math.Round(c.CheckValue, 6)));
                // Both checks are named Bending check. The first, which holds the result, is the
                // extreme one and points to combination 1.
                Assert.Equal(new[] { "Bending check", "Bending check" }, manager.ResultsChecks.Items.Select(c => c.CheckName));
                IXEP_OneCheckResult first = manager.ResultsChecks.Items[0];
                Assert.True(first.IsExtreme);
                Assert.Equal(1, first.CombiID);
                Assert.Equal(combi.CombiName, first.CombiName);
                Assert.Equal(0.3525, manager.MaxCheckValue(), 6);
            }
        }
    }
}
