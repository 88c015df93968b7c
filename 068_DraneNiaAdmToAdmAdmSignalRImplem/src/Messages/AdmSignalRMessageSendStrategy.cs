/*
 * Queues outgoing JSON payloads from any thread and drains them on one long-running background
 * task. Small Information payloads are batched into a shared message, large ones are split into
 * typed chunks, and other message types go straight to their callbacks. The Try methods only
 * enqueue. The worker peeks the head item, picks a path, and dequeues only when it actually sends
 * or batches that item. The pending batch is touched only by the worker thread and is flushed
 * whenever an unbatched item goes out, the size limit would be crossed, or the queue stays idle.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using GarveNor.CodeContracts;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Extensions;
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Models;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;
using DraneNia.Kernel.Common.Contracts.Extensions;
using DraneNia.Kernel.Common.Contracts.Logs;
using DraneNia.Kernel.Common.Models.Logs;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages
{
	internal sealed class AdmSignalRMessageSendStrategy : IAdmSignalRMessageSendStrategy
	{
		
		private readonly IStringExtensions stringExtensions;
		private readonly ILoggerFacadeEasy logger;
		/// <summary>
		/// Size threshold in characters, compared with payload string length; payloads at or above
		/// it are chunked, and batches are kept below it.
		/// </summary>
		public int Limit { get; set; } = 40_000;

		/// <summary>
		/// Batch being built by the worker; null until the first worker pass and replaced by a
		/// fresh instance after each flush.
		/// </summary>
		private AdmSignalRJsonMessageData messageToBeSend;
		private readonly IAdmSignalRJsonMessageTypeExtension msgExtension;
		private readonly ConcurrentQueue<QueueWorkData> concurrentQueue = new ConcurrentQueue<QueueWorkData>();
		
		/// <summary>
		/// The defaults are no-ops, so items the worker dequeues before a caller assigns these
		/// callbacks are handed to them; the bool results of the two Func callbacks are never read.
		/// </summary>
		public Action<AdmSignalRJsonMessageData> SendDataCallBack { private get; set; } = _ => { };
		public Func<QueueWorkData, bool> SendMsgCallBack { private get; set; } = _ => true ;
		public Func<QueueWorkData, bool> SendConfirmationCallBack { private get; set; } = _ => true;

		public AdmSignalRMessageSendStrategy(ILoggerFacadeEasy logger, IStringExtensions stringExtensions, IAdmSignalRJsonMessageTypeExtension msgExtension)
		{
			this.msgExtension = msgExtension;
			this.logger = logger.IsNotNull(nameof(logger));
			this.stringExtensions = stringExtensions.IsNotNull(nameof(stringExtensions));
			this.logger.LogName = "SENDER";
			this.logger.IsLoggedTime = true;
			// The worker starts here, so draining begins as soon as construction finishes.
			CreateForeverRunningWatchingTask().Start();
		}

		public bool TryAddConfirmation(Guid id, string jsonPayLoad,
			AdmSignalRMessageType msgMessageType)
		{
			return TryAddMessageInternal(new QueueWorkData(id)
			{
				Payload = jsonPayLoad,
				MsgType = msgMessageType
			});
		}

		public bool TryAddMessage(Guid id, string jsonPayLoad, AdmSignalRMessageType msgMessageType)
		{
			return TryAddMessageInternal(new QueueWorkData(id)
			{
				Payload = jsonPayLoad,
				MsgType = msgMessageType
			});
		}

		public bool TryAddMessageSynchronizationModel(string jsonPayLoad)
		{
			return TryAddMessageInternal(new QueueWorkData(Guid.NewGuid())
			{
				Payload = jsonPayLoad,
				MsgType = AdmSignalRMessageType.Information,
				IsModel = true
			});
		}

		public bool TryAddMessageSynchronization(string jsonPayLoad)
		{
			return TryAddMessageInternal(new QueueWorkData(Guid.NewGuid())
			{
				Payload = jsonPayLoad,
				MsgType = AdmSignalRMessageType.Information
			});
		}

		public bool TryAddMessageSynchronizationDelete(string jsonPayLoad)
		{
			return TryAddMessageInternal(new QueueWorkData(Guid.NewGuid())
			{
				Payload = jsonPayLoad,
				MsgType = AdmSignalRMessageType.Information,
				IsDelete = true,
				
			});
		}

		private bool TryAddMessageInternal(QueueWorkData data)
		{
			// Blank Information payloads are refused with false. Other types are queued even with
			// a null or blank payload, which the worker routes before ever measuring it.
			if (string.IsNullOrWhiteSpace(data.Payload) && data.MsgType == AdmSignalRMessageType.Information)
			{
				return false;
			}
			concurrentQueue.Enqueue(data);
			return true;
		}
		
		private void SendPrevious()
		{
			// A null batch, null Items or empty Items all make this a no-op, so idle flushes send
			// nothing.
			if(!messageToBeSend?.Items?.Any() ?? true) return;
			SendDataCallBack(messageToBeSend);
			messageToBeSend = new AdmSignalRJsonMessageData();
		}

		private void SendBigMessage(QueueWorkData workData)
		{
			var enumTypes = GetEnumTypes(workData);
			var stringCollection = stringExtensions.Split(workData.Payload, Limit).ToArray();
			// Index 0 gets enumTypes[0], the last index gets enumTypes[2], and every other index
			// gets enumTypes[1]. Three chunks give [0],[1],[2], five chunks give [1] to the middle
			// three, and a single chunk gets [0].
			for (var i = 0; i < stringCollection.Count(); i++)
			{
				var infoType = i == 0 ? enumTypes[0]
					: i == stringCollection.Count() - 1
						? enumTypes[2]
						: enumTypes[1];
				
				SendDataCallBack(new AdmSignalRJsonMessageData
				{
					Items = new List<AdmSignalRJsonMessageDataItem>
					{
						new AdmSignalRJsonMessageDataItem(stringCollection.ElementAt(i), infoType)
					}
				});
			}

		}

		private Task CreateForeverRunningWatchingTask()
		{
			var result = new Task(() =>
			{
				while (true)
				{
					// An exception from a pass is logged by its message only and the loop
					// continues, so one failing item does not stop the worker.
					try
					{
						WorkerMethod()?.Invoke();
					}
					catch (Exception e)
					{
						logger.Log("Error:" + e.Message, Category.Information);
					}
				}
				// ReSharper disable once FunctionNeverReturns
			}, TaskCreationOptions.LongRunning);
			return result;
		}

		private Action WorkerMethod()
		{
			return () =>
			{
				WaitForEmptyQueue();
				
				messageToBeSend = messageToBeSend ?? new AdmSignalRJsonMessageData();
				
				// The item stays queued until a path commits to it; peek then dequeue is
				// consistent because only this worker thread dequeues.
				if(!concurrentQueue.TryPeek(out var dataFromQueue))
				{
					return;
				}
				
				// Order matters: non-Information items are routed before Payload is counted, so
				// their payload may be null. Information items that fit fall through to batching.
				if (SendNoSynchronization(dataFromQueue.MsgType) || SendBigMessage(dataFromQueue.Payload.Count()))
				{
					return;
				}

				SendSmallMessage(dataFromQueue.Payload.Count());
			};
		}

		private void SendSmallMessage(int payloadSize)
		{
			var totalLength = messageToBeSend.Items.Sum(dataItem => dataItem.JsonAdm.Length);
			// With Limit 40,000, a batch holding 39,000 characters and a payload of 1,500 give
			// 40,500, so the batch is flushed and the item stays queued; the next pass adds it to
			// the empty batch.
			if (totalLength + payloadSize < Limit)
			{
				LogDequeue(out var workDataFromQueue);
				messageToBeSend.Items.Add(new AdmSignalRJsonMessageDataItem(workDataFromQueue.Payload, GetJsonMessageType(workDataFromQueue)));
			}
			else
			{
				SendPrevious();
			}
		}

		private bool SendBigMessage(int payloadSize)
		{
			// The pending batch goes out first so earlier payloads stay ahead of the chunks.
			if (payloadSize >= Limit)
			{
				SendPrevious();
				LogDequeue(out var workDataFromQueue);
				SendBigMessage(workDataFromQueue);
				return true;
			}

			return false;
		}

		private bool SendNoSynchronization(AdmSignalRMessageType msgType)
		{
			if (msgType != AdmSignalRMessageType.Information)
			{
				SendPrevious();
				LogDequeue(out var workDataFromQueue);
				// ConfirmationSucess goes to the confirmation callback; every other
				// non-Information type goes to the message callback.
				if (workDataFromQueue.MsgType == AdmSignalRMessageType.ConfirmationSucess)
				{
					SendConfirmationCallBack(workDataFromQueue);
				}
				else
				{
					SendMsgCallBack(workDataFromQueue);
				}
				return true;
			}
			return false;
		}

		private void LogDequeue(out QueueWorkData data)
		{
			// Only reached after a successful peek on the single consuming thread, so this yields
			// the item that was peeked.
			concurrentQueue.TryDequeue(out data);
			logger.Log($"MsgType:{data.MsgType}", Category.Information);
		}

		private void WaitForEmptyQueue()
		{
			int wait = 0;
			// Blocks while nothing is queued. wait counts 0 to 11, so after every 12 sleeps (about
			// 120 ms idle) the pending batch is flushed and the count restarts.
			while (concurrentQueue.IsEmpty)
			{
				Thread.Sleep(10);
				if (wait++ <= 10)
				{
					continue;
				}
				SendPrevious();
				wait = 0;

			}
		}

		/// <summary>
		/// IsModel takes precedence over IsDelete; plain synchronization items are marked modified.
		/// </summary>
		private AdmSignalRJsonMessageType GetJsonMessageType(QueueWorkData workDataFromQueue)
		{
			if (workDataFromQueue.IsModel)
			{
				return AdmSignalRJsonMessageType.MsgModel;
			}

			if (workDataFromQueue.IsDelete)
			{
				return AdmSignalRJsonMessageType.MsgItemDelete;
			}

			return AdmSignalRJsonMessageType.MsgItemModified;
		}

		/// <summary>
		/// Same precedence as GetJsonMessageType. SendBigMessage reads the list at indexes 0, 1 and
		/// 2, so it must hold at least three entries.
		/// </summary>
		private IList<AdmSignalRJsonMessageType> GetEnumTypes(QueueWorkData workDataFromQueue)
		{
			if (workDataFromQueue.IsModel)
			{
				return msgExtension.GetEnumTypesForComplete(AdmSignalRJsonMessageType.MsgModel);
			}

			if (workDataFromQueue.IsDelete)
			{
				return msgExtension.GetEnumTypesForComplete(AdmSignalRJsonMessageType.MsgItemDelete);
			}

			return msgExtension.GetEnumTypesForComplete(AdmSignalRJsonMessageType.MsgItemModified);
		}
	}
}
