/*
 * Calculations on an AnalysisModel: areas, lengths, and CalculateAll; each returns nothing, so
 * callers see any result only through the model they passed in.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using GarveNor.CodeContracts;

namespace DraneNia.JalvaVex.Conversion.Contracts.ModelExchange
{
    /// <summary>
    /// The contract of the AdmModelInformationCalculator service.
    /// </summary>
    public interface IAdmModelInformationCalculator
    {
        void CalculateAreas(AnalysisModel model);
        void CalculateLengths(AnalysisModel model);
        void CalculateAll(AnalysisModel model);
    }
}
