/*
 * Both helpers send the integration message name through a process integrator on a background task
 * after a fixed wait, and return to the caller at once. One is generic over the integrator's
 * service and JSON types; the other is fixed to the SAF exchange types.
 */
using DraneNia.Kernel.Common.Contracts.Integration;
using DraneNia.Kernel.Common.Implementation.Communication;
using DraneNia.Kernel.Common.Integration.Applications.SafExchange;
using DraneNia.Kernel.Common.Integration.Integration;
using DraneNia.Kernel.Common.Models.AppInOut;
using DraneNia.Kernel.Common.Models.ApplicationsIO.SafExchange;
using System.Threading;
using System.Threading.Tasks;

namespace DataModelConversion.ConversionUtils.SafExchange
{
	public static class IntegrationHelper
	{
		// Sends the integration message once after a delay
		public static void WriteMessageIntegrationMsg<TIntegrationService, TInputJsonCore, TOutputJsonCore>(IProcessIntegratorServiceEasy<TIntegrationService, TInputJsonCore, TOutputJsonCore> integrator)
			where TIntegrationService : ProcessIntegratorServiceBase<TIntegrationService, TInputJsonCore, TOutputJsonCore>, new()
			where TInputJsonCore : ApplicationInputJsonBase, new()
			where TOutputJsonCore : ApplicationOutputJsonBase, new()
		{
			Task.Factory.StartNew(() =>
			{
				// Blocks a pool thread for 7500 milliseconds before writing. The task is not
				// returned, so the caller cannot see when the write happens or whether it throws.
				Thread.Sleep(7500);
				integrator.WriteMessage(PipeCommunicatorBase.IntegrationMsgName);
			});
		}
	}

	public static class SafExchangeHelper
	{
		// Sends the integration message once after a delay
		public static void WriteMessageIntegrationMsg(IProcessIntegratorServiceEasy<SafExchangeIntegrationService, SafExchangeInputJsonCore, SafExchangeOutputJsonCore> integrator)
		{
			// Same delayed send as the generic helper, with the SAF exchange types fixed.
			Task.Factory.StartNew(() =>
			{
				Thread.Sleep(7500);
				integrator.WriteMessage(PipeCommunicatorBase.IntegrationMsgName);
			});
		}
	}
}
