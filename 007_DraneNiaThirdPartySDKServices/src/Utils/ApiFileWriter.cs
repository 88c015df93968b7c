/*
 * Writes an object as JSON to a new, sequentially numbered file in a target folder, retrying
 * through the condition worker until a write completes without an exception. Each attempt calls
 * GetFilePath again, so a failed attempt uses up a number and the retry writes to the next file
 * name.
 */
using System;
using System.IO;
using DraneNia.ThirdParty.SDK.Models.Utils;
using DraneNia.ThirdParty.SDK.Services;


namespace DraneNia.ThirdParty.SDK.Services.Utils
{
    internal sealed class ApiFileWriter : IApiFileWriter
    {
        
        private long counter;
        private readonly IUntilConditionWorker conditionWorker;
        private readonly IJsonService jsonMaker;

        public ApiFileWriter(IUntilConditionWorker conditionWorker, IJsonService jsonMaker)
        {
            this.conditionWorker = conditionWorker;
            this.jsonMaker = jsonMaker;
        }
        
        public void Write<T>(string targetFolder, T data, ApiFileWriterSettings settings)
        {
            conditionWorker.DoUntilNoException<Exception>(
                () => { jsonMaker.WriteJson(GetFilePath(targetFolder, settings.Prefix, settings.Extension), data, new JsonServiceSettings() { ShouldFormatString = settings.ShouldFormatFile, ShouldIncludeTypeName = settings.ShouldIncludeTypeName }); },
                new UntilConditionWorkerSettings()
            );
        }
        
        private string GetFilePath(string writeFolderFullPath, string prefix, string extension)
        {
            counter++;

            // D12 pads the counter to twelve digits: prefix "msg_", extension ".json" and counter
            // 3 give "msg_000000000003.json"; the counter starts at zero, so the first file gets
            // number 1.
            string result = Path.Combine(writeFolderFullPath, $"{prefix}{counter:D12}{extension}");
            
            return result;
        }
    }
}
