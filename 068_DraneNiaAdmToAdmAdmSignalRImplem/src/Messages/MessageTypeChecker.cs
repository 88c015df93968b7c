/*
 * Tracks the JSON message type across consecutive calls, letting the extension check each type
 * against the value kept from the previous call.
 */
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages.Extensions;
using DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages
{
	internal sealed class MessageTypeChecker : IMessageTypeChecker
	{
		private readonly IAdmSignalRJsonMessageTypeExtension msgExtension;

		public MessageTypeChecker(IAdmSignalRJsonMessageTypeExtension msgExtension)
		{
			this.msgExtension = msgExtension;
		}

		public AdmSignalRJsonMessageType? PreviousType { get; set; }

		public AdmSignalRJsonMessageType CheckActualJsonMessageType(AdmSignalRJsonMessageType actualMessageType)
		{
			// The first call, or any call after PreviousType is reset to null, uses the first-call
			// check. The stored value is the extension's return, while the caller always gets the
			// input type back.
			if (!PreviousType.HasValue)
			{
				PreviousType = msgExtension.CheckActualForFirstCall(actualMessageType);
				return actualMessageType;
			}

			PreviousType = msgExtension.CheckActualForNextCall(actualMessageType, PreviousType.Value);
			return actualMessageType;
		}
	}
}
