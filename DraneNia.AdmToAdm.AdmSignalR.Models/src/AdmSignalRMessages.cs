using System;
using System.Collections.Generic;

namespace DraneNia.AdmToAdm.AdmSignalR.Models.AdmSignalRMessages
{
    /// <summary>
    /// What a message between two applications is: an information text, ADM JSON (model, items or deleted
    /// items), a request about the receiver's model on disc or in memory, or the confirmation of a message.
    /// </summary>
    public enum AdmSignalRMessageType
    {
        Information,
        Request,
        Model,
        DataModel,
        ConstructionStage,
        Json,
        ConfirmationSucess,
        ConfirmationFailed,
        LoadAnalysisModelFromDisc,
        SaveAnalysisModelOnDisc,
        SynchronizeBothModelFromReceiver,
    }

    /// <summary>
    /// The kind of an ADM JSON piece, in groups of four: a whole text, then its first, next and last part when
    /// it is split. The groups are the model, modified items and deleted items.
    /// </summary>
    public enum AdmSignalRJsonMessageType
    {
        MsgModel = 0,
        MsgModelFirst = 1,
        MsgModelNext = 2,
        MsgModelLast = 3,
        MsgItemModified = 4,
        MsgItemFirst = 5,
        MsgItemNext = 6,
        MsgItemLast = 7,
        MsgItemDelete = 8,
        MsgItemFirstDelete = 9,
        MsgItemNextDelete = 10,
        MsgItemLastDelete = 11,
    }

    /// <summary>
    /// A message that a client sends through the hub method HubMethodName to the other clients.
    /// </summary>
    public class AdmSignalRMessage
    {
        public AdmSignalRMessage(string hubMethodName)
        {
            HubMethodName = hubMethodName;
        }

        public string HubMethodName { get; }

        public Guid Id { get; set; } = Guid.NewGuid();

        public AdmSignalRMessageType MessageType { get; set; }

        public string InformationMessage { get; set; }

        public AdmSignalRJsonMessageData JsonAdm { get; set; }
    }

    /// <summary>
    /// ADM JSON pieces sent in one message.
    /// </summary>
    public class AdmSignalRJsonMessageData
    {
        public List<AdmSignalRJsonMessageDataItem> Items { get; set; } = new List<AdmSignalRJsonMessageDataItem>();
    }

    public class AdmSignalRJsonMessageDataItem
    {
        public AdmSignalRJsonMessageDataItem(string jsonAdm, AdmSignalRJsonMessageType messageType)
        {
            JsonAdm = jsonAdm;
            MessageType = messageType;
        }

        public string JsonAdm { get; }

        public AdmSignalRJsonMessageType MessageType { get; }
    }

    /// <summary>
    /// A text that the hub hands on as it is.
    /// </summary>
    public class AdmSignalRTestMessage
    {
        public string Message { get; set; }
    }
}
