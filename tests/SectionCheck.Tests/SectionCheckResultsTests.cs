/*
 * Tests the section-check result contracts: result ids built from equal contexts, the check-end
 * job with and without results, and delivery of the one-check-end event through the event
 * resolver. CalcResults is a bare results holder whose ordered results are simply the map's
 * values. Dialog output goes to OBVOLOR_ModalDialogServiceMoq, whose Messages and Erros lists show
 * what a user would have seen.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Practices.Prism.Events;
using PrideLor.Services;
using Unity;
using XEP_Prism.Interfaces;
using XEP_Prism.Module;
using XEP_SectionCheckInterfaces;
using XEP_SectionCheckInterfaces.Extensions;
using XEP_SectionCheckInterfaces.Infrastructure;
using XEP_SectionCheckInterfaces.Sdf.Results;
using Xunit;

namespace SectionCheck.Tests
{
    public class SectionCheckResultsTests
    {
        /// <summary>
        /// Gives no calculation info; only the map, the exception and its text carry data.
        /// </summary>
        private class CalcResults : IXEP_SDFCalcResults
        {
            public IList<IXEP_SDFResult> GetOrderedResults() => ResultsMap.Values.ToList();
            public IXEP_SDFCalcResultsInfo CalcInfo => null;
            public Dictionary<IXEP_SDFResultID, IXEP_SDFResult> ResultsMap { get; set; } = new Dictionary<IXEP_SDFResultID, IXEP_SDFResult>();
            public Exception CatchedException { get; set; }
            public string ExceptionInfo { get; set; }
        }

        [Fact]
        public void FactoryRequestFindsTheResultOfAnEqualContext()
        {
            // The last of the four numbers is the only one changed below (1 against 2), and that
            // change alone gives a different key.
            var context = XEP_SectionCheckInterfacesFactory.CreateResultContext(5, 12, 3, 1);
            var request = XEP_SectionCheckInterfacesFactory.CreateResultRequest(context);
            var result = new XEP_SDFResult(XEP_SectionCheckInterfacesFactory.CreateResultContext(5, 12, 3, 1)) { CheckValue = 0.5 };
            var map = new Dictionary<IXEP_SDFResultID, IXEP_SDFResult> { { result.ResID, result } };

            // A request built from one context asks for no recalculation and holds exactly that
            // context instance.
            Assert.False(request.DoRecalculate);
            Assert.Same(context, request.RequestedCalc.Single().Context);
            // The key comes from another context object with equal numbers and still finds the
            // result, so result ids compare by value.
            Assert.Same(result, map[new XEP_SDFResultID(request.RequestedCalc[0].Context)]);
            Assert.False(map.ContainsKey(new XEP_SDFResultID(XEP_SectionCheckInterfacesFactory.CreateResultContext(5, 12, 3, 2))));
        }

        [Fact]
        public void CheckEndShowsTheCaughtExceptionAndRunsTheJobOnlyOnResults()
        {
            var dialogs = new OBVOLOR_ModalDialogServiceMoq();
            var results = new CalcResults { CatchedException = new InvalidOperationException("solver stopped") };
            int runs = 0;

            // With an exception set and an empty map, the job is not run. A single dialog message
            // shows the exception text as an error.
            results.SubcscribeOneCheckEnd(dialogs, r => runs++);
            Assert.Equal(0, runs);
            Assert.Single(dialogs.Messages);
            Assert.Contains("solver stopped", dialogs.Erros.Single());

            var result = new XEP_SDFResult(XEP_SectionCheckInterfacesFactory.CreateResultContext(1, 1, 1, 1));
            results.ResultsMap.Add(result.ResID, result);
            // Once a result is present, the job runs: runs goes from 0 to 1. The exception the job
            // throws is caught and shown as the newest error.
            results.SubcscribeOneCheckEnd(dialogs, r => { runs++; throw new ArgumentException("bad layout"); });
            Assert.Equal(1, runs);
            // With one entry in the map, that entry is the result returned for the calculation.
            Assert.Same(result, results.GetResult4Calc());
            Assert.Contains("bad layout", dialogs.Erros.Last());
        }

        [Fact]
        public void OneCheckEndEventFromTheEventResolverReachesTheCheckEndJob()
        {
            var container = new UnityContainer();
            // Initialising the whole module makes the event resolvers available in the container.
            new XEP_PrismModule(container).Initialize();
            var dialogs = new OBVOLOR_ModalDialogServiceMoq();
            var done = new List<IXEP_SDFCalcResults>();
            var token = container.Resolve<IXEP_EventResolver<XEP_OneCheckEndEvent>>().Resolve()
                .Subscribe(r => r.SubcscribeOneCheckEnd(dialogs, done.Add), ThreadOption.PublisherThread, true);
            var results = new CalcResults();
            var result = new XEP_SDFResult(XEP_SectionCheckInterfacesFactory.CreateResultContext(1, 1, 1, 1));
            results.ResultsMap.Add(result.ResID, result);

            var ev = container.Resolve<IXEP_EventResolver<XEP_OneCheckEndEvent>>().Resolve();
            ev.Publish(results);
            // The second Publish comes after Unsubscribe, so done gains no second entry.
            ev.Unsubscribe(token);
            ev.Publish(results);

            Assert.Same(results, done.Single());
            // No dialog appears, since the results carry no exception and the job did not throw.
            Assert.Empty(dialogs.Messages);
        }
    }
}
