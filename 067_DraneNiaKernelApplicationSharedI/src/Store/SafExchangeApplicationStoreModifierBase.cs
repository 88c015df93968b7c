/*
 * Store modifier for the exchange result type. It writes the JSON output file from the store,
 * loads the exchange result from the model output file and clears the model info. Clearing
 * replaces the exchange with a fresh result and resets the path and OK flag on the stored output.
 * It then writes that output and raises a store-changed event asynchronously.
 */
using DraneNia.Kernel.Common.Contracts.Application;
using DraneNia.Kernel.Common.Contracts.Application.Files;
using DraneNia.Kernel.Common.Contracts.Application.Store;
using DraneNia.Kernel.Common.Implementation.Application.Store;
using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.ApplicationsIO.Shared;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;

namespace DraneNia.Kernel.ApplicationShared.Implementation.Store
{
    /// <summary>
    /// save hadle ApplicationStoreModifier for  TInput TOutput ExchangeCoreResult type
    /// </summary>
    public class SafExchangeApplicationStoreModifierBase<TInput, TOutput, TShared> : ApplicationStoreModifierBase<TInput, TOutput, TShared, ExchangeCoreResult> where TInput : SafExchangeInputJsonCoreBase,
            new()
    where TOutput : SafExchangeOutputJsonCoreBase,
        new()
        where TShared : class, new()
    {
        protected SafExchangeApplicationStoreModifierBase(ISafExchangeApplicationQueryBase<TInput, TOutput, TShared> query, IApplicationStore<TInput, TOutput, TShared, ExchangeCoreResult> storeService, IApplicationFileReaderWriter<TInput, TOutput, TShared, ExchangeCoreResult> fileReaderWriter, IApplicationEventHandlers eventHandlers) : base(query, storeService, fileReaderWriter, eventHandlers)
        {
        }

        public override void WriteModelOutput()
        {
            FileReaderWriter.WriteApplicationOutputFile(StoreService.JsonOutput);
        }
        public override void ClearModelInfo()
        {
            StoreService.Exchange = new ExchangeCoreResult();
            TOutput output = StoreService.JsonOutput;
            output.ModelFullPath = string.Empty;
            output.IsModelOk = false;
            // The write comes before the event, so listeners reacting to the change find the
            // cleared output already written.
            WriteModelOutput();
            CallApplicationStoreChanged("ClearModelInfo");
        }

        public override void ReadAdmJsonOutputModelFile()
        {
            // Replaces the whole exchange result with what the reader returns; nothing is merged.
            ExchangeCoreResult data = FileReaderWriter.ReadAdmJsonOutputModelFile();
            StoreService.Exchange = data;
        }

        /// <summary>
        /// Write-only: each assignment sets the flag on the stored output and writes the file
        /// immediately.
        /// </summary>
        public bool IsValid
        {
            set
            {
                StoreService.JsonOutput.IsValid = value;
                WriteModelOutput();
            }
        }

        protected void CallApplicationStoreChanged(string propName, string msg = "")
        {
            // ProName carries the given property name, for example "ClearModelInfo", and Message
            // defaults to empty.
            EventHandlers.CallApplicationEventAsync(new ApplicationStoreChangedEventPayload(){ProName = propName, Message = msg});
        }

    }
}
