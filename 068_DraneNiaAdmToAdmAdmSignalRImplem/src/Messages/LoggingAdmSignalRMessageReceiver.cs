/*
 * Wraps another message receiver and logs before and after each hub message it handles, forwarding
 * callbacks and registrations unchanged. SubscribeMessageFromHub logs a start line chosen by
 * message type and then delegates. It then logs a result line with the model's object count and
 * any error, and returns the inner result untouched.
 */
using System;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Responses;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using System.IO;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages
{
	internal sealed class LoggingAdmSignalRMessageReceiver : IAdmSignalRMessageReceiver
	{
		private readonly IAdmSignalRMessageReceiver decoratee;
		private readonly ILoggerFacadeEasy logger;

		public LoggingAdmSignalRMessageReceiver(IAdmSignalRMessageReceiver decoratee, ILoggerFacadeEasy logger)
		{
			this.logger = logger.IsNotNull(nameof(logger));
			// The injected logger instance itself is renamed and set to log time, so any other
			// holder of the same instance sees these settings.
			this.logger.LogName = "RECEIVER";
			this.logger.IsLoggedTime = true;
			this.decoratee = decoratee.IsNotNull(nameof(decoratee));
		}

		public Action<AnalysisModel> SynchronizeModelCallBack
		{
			// Write-only pass-through; the decorator keeps no copy of the callback.
			set { decoratee.SynchronizeModelCallBack = value; }
		}
		
		public void RegisterReceivedMessageProcessedCallback(Action<AdmSignalRMessage> callback, AdmSignalRMessageType admSignalRMessageType)
		{
			decoratee.RegisterReceivedMessageProcessedCallback(callback, admSignalRMessageType);
		}

		public SubscribeMessageFromHubResult SubscribeMessageFromHub(AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting)
		{
			LogSubscribeStart(payload);
			// A null payload is still passed to the inner receiver; only the logging steps skip
			// it.
			var result = decoratee.SubscribeMessageFromHub(payload, modelHolder, setting);
			LogSubscribeEnd(result, payload, modelHolder, setting);
			return result;
		}

		private void LogSubscribeEnd(SubscribeMessageFromHubResult result, AdmSignalRMessage payload, IAnalysisModelHolder modelHolder, AdmSignalRServiceSetting setting)
		{
			if (payload == null)
			{
				logger.Log("Null PAYLAOD", Category.Information);
				return;
			}
			// Model results also log the model file path built from the settings. Confirmations
			// and requests get no DONE line, but a failed result is logged below for every listed
			// type.
			switch (payload.MessageType)
			{
				case AdmSignalRMessageType.Information:
				case AdmSignalRMessageType.DataModel:
				case AdmSignalRMessageType.ConstructionStage:
					logger.Log($"Processing DONE.... MsgType:{payload?.MessageType} | IsOk: { result.IsOk} | Adm has: {modelHolder?.AnalysisModel?.Count} objects | Id:{payload?.Id}", Category.Information);
					break;
				case AdmSignalRMessageType.Model:
					logger.Log($"Processing DONE.... MsgType:{payload?.MessageType} | IsOk: { result.IsOk} | Adm has: {modelHolder?.AnalysisModel?.Count} objects | Id:{payload?.Id}", Category.Information);
					logger.Log("Model path: " + Path.Combine(setting.AnalysisModelLoadSaveDirectoryPath, setting.AnalysisModelJsonFileName), Category.Information);
					break;
				case AdmSignalRMessageType.ConfirmationSucess:
				case AdmSignalRMessageType.Request:
					break;
				default:
                    // An unlisted type throws here after the inner receiver has already run, so
                    // its result never reaches the caller.
                    throw new ArgumentOutOfRangeException();
			}
			if (!result.IsOk)
			{
				logger.Log($"Error: {result.Exception}", Category.Information);
			}
		}

		private void LogSubscribeStart(AdmSignalRMessage payload)
		{
			if (payload == null)
			{
				logger.Log("Null PAYLAOD", Category.Information);
				return;
			}
			// An unlisted type throws here before the inner receiver is called, so such a message
			// is never processed.
			switch (payload.MessageType)
			{
				case AdmSignalRMessageType.ConfirmationSucess:
					logger.Log($"Confirmation | Id:{payload?.Id}", Category.Information);
					break;
				case AdmSignalRMessageType.Request:
					logger.Log($"INFO: {payload?.InformationMessage} | Id:{payload?.Id} ", Category.Information);
					break;
				case AdmSignalRMessageType.Information:
				case AdmSignalRMessageType.Model:
				case AdmSignalRMessageType.ConstructionStage:
				case AdmSignalRMessageType.DataModel:
					logger.Log($"Processing START.... MsgType:{payload?.MessageType} | Id:{payload?.Id}", Category.Information);
					break;
				default:
					throw new ArgumentOutOfRangeException();
			}
		}
	}
}
