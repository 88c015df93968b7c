/*
 * Wraps the length and area calculation services and runs them on an analysis model. Both services
 * are obtained once, at construction, through their proxies. Every calculation is requested with
 * CalculationControl.CalculateAll, and CalculateAll runs areas first and then lengths.
 */
using ModelExchanger.AnalysisDataModel.Contracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.JalvaVex.Conversion.Contracts.ModelExchange;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.Ioc;
using GarveNor.CodeContracts;


namespace DraneNia.JalvaVex.Conversion.Implementation.ModelExchange {
	internal class AdmModelInformationCalculator : IAdmModelInformationCalculator {
		private readonly ILengthCalculationService lengthCalculationService;
		private readonly IAreaCalculationService areaCalculationService;

		/// <summary>
		/// The proxies are unwrapped here, so both services are resolved when this object is built,
		/// not at the first calculation.
		/// </summary>
		public AdmModelInformationCalculator(IProxyServiceAdm<ILengthCalculationService> lengthCalculationService, IProxyServiceAdm<IAreaCalculationService> areaCalculationService) {
			this.lengthCalculationService = Guard.IsNotNull(lengthCalculationService, nameof(lengthCalculationService)).GetServiceProxy();
			this.areaCalculationService = Guard.IsNotNull(areaCalculationService, nameof(areaCalculationService)).GetServiceProxy();
		}

	    public void CalculateAreas(AnalysisModel model)
	    {
	        // A null model fails here, before anything is delegated to the area service.
	        Guard.IsNotNull(model, nameof(model));

	        areaCalculationService.CalculateAreas(model, CalculationControl.CalculateAll);
	    }

	    public void CalculateLengths(AnalysisModel model)
	    {
	        Guard.IsNotNull(model, nameof(model));

	        lengthCalculationService.CalculateLengths(model, CalculationControl.CalculateAll);
	    }

	    public void CalculateAll(AnalysisModel model)
	    {
	        Guard.IsNotNull(model, nameof(model));

            CalculateAreas(model);
            CalculateLengths(model);
        }
	}
}
