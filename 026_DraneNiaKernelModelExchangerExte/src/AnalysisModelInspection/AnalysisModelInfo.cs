/*
 * Reports whether an analysis model carries any results, by checking its point connections and
 * curve members for a non-empty Results collection. The exchange overload first requires an Ok
 * status and then checks the exchange's model. The model overloads filter the model by element
 * type, and a null model or exchange gives false rather than throwing.
 */
using System.Linq;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelInspection;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ModelExchangerExtension.Implementation.AnalysisModelInspection {
    internal sealed class AnalysisModelInfo : IAnalysisModelInfo {
        public bool AreResults(ExchangeCoreResult exchange) {
            // A null exchange makes the comparison null!=Ok, which is true, so the method returns
            // false without reading Model.
            if (exchange?.Status!=AdmChangeStatus.Ok) return false;
            return this.AreResults(exchange.Model);
            }
        public bool AreResults(AnalysisModel coreModel) {
            return this.AreResultsInPoints(coreModel)
                || this.AreResultsOnBeams(coreModel);
            }
        public bool AreResultsOnBeams(AnalysisModel coreModel) {
            var beams = coreModel?.OfType<StructuralCurveMember>().ToList();
            if (beams==null) return false;
            return beams.Any(beam => beam.Results?.Count>0);
            }
        public bool AreResultsInPoints(AnalysisModel coreModel) {
            var points = coreModel?.OfType<StructuralPointConnection>().ToList();
            if (points==null) return false;
            return points.Any(point => point.Results?.Count>0);
            }
        }
    }
