/*
 * Checks the analysis model service resolved from the bootstrapper scope. Two nodes are added,
 * then one is replaced by an object with the same id. An object whose id matches nothing is
 * rejected. After the replacement is removed, the remaining node can still be found through the
 * repository from the same scope.
 */
using System;
using System.Linq;
using ModelExchanger.AnalysisDataModel.Models;
using GarveNor.IOC;
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Implementation.Repositories;
using ModelExchanger.AnalysisDataModel.Integration.Bootstrapper;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using UnitsNet;
using Xunit;

namespace ModelExchange.Tests
{
    public class AnalysisModelServiceTests
    {
        [Fact]
        public void Items_are_added_updated_in_place_by_id_and_removed()
        {
            // Resolved the way ModelExchangerService gets its ADM services: the bootstrapper found in the ADM assembly.
            var assembly = typeof(AnalysisDataModelBootstrapper).Assembly;
            var scope = new BootstrapperOrchestrator(assembly).GetBootstrapper(assembly).CreateThreadedScope();
            var service = scope.GetService<IAnalysisModelService>();
            var model = new AnalysisModel();
            var first = new StructuralPointConnection(Guid.NewGuid(), "N1", Length.Zero, Length.Zero, Length.Zero);
            var second = new StructuralPointConnection(Guid.NewGuid(), "N2", Length.FromMeters(1), Length.Zero, Length.Zero);
            service.AddItemToModel(model, first);
            service.AddItemToModel(model, second);

            // The replacement keeps the first node's id but moves X to 5 m. Update puts it in the
            // first node's slot, so the model reads moved, then second, and does not append it.
            var moved = new StructuralPointConnection(first.Id, "N1", Length.FromMeters(5), Length.Zero, Length.Zero);
            service.Update(model, moved);
            Assert.Equal(new object[] { moved, second }, model.Cast<object>().ToArray());
            // An object whose id matches no item in the model must make Update throw rather than
            // silently add it.
            Assert.Throws<InvalidOperationException>(() => service.Update(model, new StructuralPointConnection()));

            service.RemoveItemFromModel(model, moved);
            Assert.Equal(new object[] { second }, model.Cast<object>().ToArray());
            // The repository is resolved from the same scope as the service and looks up by id in
            // the model passed to it. So after the removal it must still return the very same
            // second instance.
            Assert.Same(second, scope.GetService<IAnalysisModelRepository>().GetById(model, second.Id));
        }
    }
}
