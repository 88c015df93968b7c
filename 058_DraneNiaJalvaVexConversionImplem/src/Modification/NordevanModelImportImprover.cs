/*
 * Runs every registered item improver on a model one after another and gathers the results of
 * those that report an improvement. The elements each worker created are passed to model.Add right
 * after that worker runs, so later workers see them.
 */
using System.Collections.Generic;
using System.Linq;

using GarveNor.CodeContracts;

using DraneNia.JalvaVex.Conversion.Contracts.Modification;
using DraneNia.JalvaVex.Conversion.Models.Modification;

namespace DraneNia.JalvaVex.Conversion.Implementation.Modification {
    internal sealed class NordevanModelImportImprover : INordevanModelImportImprover {
        private readonly IEnumerable<INordevanModelItemImportImprover> workers;

        public NordevanModelImportImprover(IEnumerable < INordevanModelItemImportImprover> workers) {
            this.workers = Guard.IsNotNull(workers, nameof(workers));
        }

        public NordevanModelImproveResult Run(DataModelDataAccess.NordevanModel model) {
            var result = new NordevanModelImproveResult();

            foreach (var worker in this.workers) {
                var workerResult = worker.Run(model);
                // Results that report no improvement are dropped, and their Added lists are not
                // added to the model.
                if (workerResult.IsModelImproved) {
                    result.Results.Add(workerResult);
                    model.Add(workerResult.Added.ToArray());
                }
            }

            return result;
        }
    }
}
