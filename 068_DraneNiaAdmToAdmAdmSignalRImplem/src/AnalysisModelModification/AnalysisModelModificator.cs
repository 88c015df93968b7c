/*
 * Changes the local model first and the hub second. Each Try method changes the attached model
 * holder, and only then asks the message sender to send the same change. It returns false without
 * sending when the input is null or the holder reports an unexpected status. AttachWorkers must
 * run before any Try method, because the worker fields are set only there.
 */
using DraneNia.AdmToAdm.AdmSignalR.Implementation.Messages;
using DraneNia.AdmToAdm.AdmSignalR.Models.Setting;
using DraneNia.Kernel.ModelExchangerExtension.Contracts.AnalysisModelModifications;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using GarveNor.CodeContracts;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Models;

namespace DraneNia.AdmToAdm.AdmSignalR.Implementation.AnalysisModelModification
{
    internal interface IAnalysisModelModificatorInternal : IAnalysisModelModificator
    {
        void AttachWorkers(IAnalysisModelHolder modelHolderIn, IAdmSignalRMessageSender messageSenderIn, Func<AdmSignalRServiceSetting> settingGetter);
    }

    /// <summary>
    /// Changes the held model and sends the change once it is made: a model whole, objects added with their
    /// references pointed at the held model's objects, an object removed.
    /// </summary>
    internal sealed class AnalysisModelModificator : IAnalysisModelModificatorInternal
    {
        private IAnalysisModelHolder modelHolder;
        private IAdmSignalRMessageSender messageSender;
        private Func<AdmSignalRServiceSetting> setting;

        public void AttachWorkers(IAnalysisModelHolder modelHolderIn, IAdmSignalRMessageSender messageSenderIn, Func<AdmSignalRServiceSetting> settingGetter)
        {
            modelHolder = Guard.IsNotNull(modelHolderIn, nameof(modelHolderIn));
            messageSender = Guard.IsNotNull(messageSenderIn, nameof(messageSenderIn));
            setting = Guard.IsNotNull(settingGetter, nameof(settingGetter));
        }

        /// <summary>
        /// A null model leaves the holder untouched. Otherwise the model is attached locally even
        /// if the send then fails, and the result reports only the send.
        /// </summary>
        public bool TrySynchronizeModel(AnalysisModel model)
        {
            if (model is null)
            {
                return false;
            }

            modelHolder.AttachModel(model);
            return messageSender.TrySynchronizeModel(model);
        }

        public bool TryAddToModel(IReadOnlyList<IAnalysisObject> items)
        {
            // Adding counts as done only on status Ok. The holder gets a new list built from
            // items, and the original items are what is sent.
            if (items is null || modelHolder.AddToModelWithReferenceFix(items.ToList()).Status != AdmChangeStatus.Ok)
            {
                return false;
            }

            return messageSender.TryAddToModel(items);
        }

        public bool TryRemoveItemFromModel(IAnalysisObject item)
        {
            // Removing needs status Changed, not Ok. Any other status returns false and sends
            // nothing.
            if (item is null || modelHolder.RemoveItemFromModelWithReferenceFix(item).Status != AdmChangeStatus.Changed)
            {
                return false;
            }

            return messageSender.TryRemoveItemFromModel(item);
        }
    }
}
