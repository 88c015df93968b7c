/*
 * Exposes static entry points that take raw UTF-16 pointers and return one-byte booleans, so
 * native callers can start the hub client, load a JSON model file into a data server, compare two
 * JSON files and kill helper processes. Each method resolves its services from the
 * TortetraMemoryCache singleton at call time, so that container must be populated before any call.
 * Import and update share one pipeline: copy the pointer to a managed string, read the file
 * through ExchangeCacheCore, then pass the model to a new ModelExchangerService, returning false
 * at the first non-Ok status.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using DraneNia.AdmToAdm.AdmSignalR.Models;
using DraneNia.AdmToAdm.Integration.Tortetra;
using DraneNia.Kernel.ModelExchangerExtension.Models.Exchange;
using System.IO;
using DraneNia.Kernel.Common.Integration.Containers;
using System.Diagnostics;
using ModelExchangerService;
using DataModelConversion.ConversionUtils.AdmChange;

namespace AdmToAdm
{
    public partial class AdmToAdmHelper
    {
        /// <summary>
        /// Production start, which passes no test data path and true as the last argument to
        /// StartHubClientManaged.
        /// </summary>
        public static unsafe AdmToAdmHubClientStartResult StartHubClient(AdmToAdmHubClientStartConfig config)
        {
            AdmToAdmHubClientStartResult result;
            AdmToAdmSignalRService admToAdmSignalRService = TortetraMemoryCache.Instance.Resolve<AdmToAdmSignalRService>();
            result = StartHubClientManaged(config, admToAdmSignalRService, null, true);
            return result;
        }

        /// <summary>
        /// Differs from StartHubClient only by forwarding testDataFilePath and false.
        /// </summary>
        public static unsafe AdmToAdmHubClientStartResult StartHubClientIntegrationTest(AdmToAdmHubClientStartConfig config, char* testDataFilePath)
        {
            AdmToAdmHubClientStartResult result;
            AdmToAdmSignalRService admToAdmSignalRService = TortetraMemoryCache.Instance.Resolve<AdmToAdmSignalRService>();
            result = StartHubClientManaged(config, admToAdmSignalRService, testDataFilePath, false);
            return result;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool UpdateWithJson(char* filePath, ulong dataServer)
        {
            ExchangeCoreResult response = null;
            ModelExchangerService.ModelExchangerService MES = null;
            AdmUpdateResultNordevanToTortetra result = null;
            string managedFilePath = null;
            // new string(char*) copies characters up to the first null character, so filePath must
            // be null-terminated UTF-16.
            managedFilePath = new string(filePath);
            response = TortetraMemoryCache.Instance.Resolve<ExchangeCacheCore>().ReadJson(managedFilePath);
            // A failed read returns before any ModelExchangerService is created, so the data
            // server is not touched.
            if (response.Status != AdmChangeStatus.Ok)
            {
                return false;
            }
            MES = new ModelExchangerService.ModelExchangerService();
            // Returns true only when both the read and this update report Ok.
            result = MES.UpdateWithCoreModel(dataServer, response.Model);
            if (result.Status != AdmChangeStatus.Ok)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool ImportJson(char* filePath, ulong dataServer)
        {
            ExchangeCoreResult response = null;
            ModelExchangerService.ModelExchangerService MES = null;
            AdmImportResultNordevanToTortetra result = null;
            string managedFilePath = null;
            managedFilePath = new string(filePath);
            response = TortetraMemoryCache.Instance.Resolve<ExchangeCacheCore>().ReadJson(managedFilePath);
            if (response.Status != AdmChangeStatus.Ok)
            {
                return false;
            }
            MES = new ModelExchangerService.ModelExchangerService();
            // The only difference from UpdateWithJson: the model goes to ImportCoreModel.
            result = MES.ImportCoreModel(dataServer, response.Model);
            if (result.Status != AdmChangeStatus.Ok)
            {
                return false;
            }
            return true;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static unsafe bool CompareJsonFiles(char* stringContextJsonFirst, char* stringContextJsonSecond)
        {
            DraneNia.Kernel.Common.Contracts.Json.IJsonTextImprover jsonSecond;
            string jsonImprovedSecond;
            string jsonImprovedFirst;
            string jsonFirst = null;
            string jsonSecondPath = null;
            // Despite their names, both arguments are file paths; a null pointer or a missing file
            // gives false instead of an exception.
            if (stringContextJsonFirst == null || stringContextJsonSecond == null)
            {
                return false;
            }
            jsonFirst = new string(stringContextJsonFirst);
            jsonSecondPath = new string(stringContextJsonSecond);
            if (!File.Exists(jsonFirst) || !File.Exists(jsonSecondPath))
            {
                return false;
            }
            jsonSecond = TortetraMemoryCache.Instance.Resolve<DraneNia.Kernel.Common.Contracts.Json.IJsonTextImprover>();
            jsonImprovedFirst = File.ReadAllText(jsonFirst);
            // Both texts go through RoundDoublesInJson with 6, so numbers that differ only in what
            // that rounding removes do not cause a mismatch.
            jsonImprovedFirst = jsonSecond.RoundDoublesInJson(jsonImprovedFirst, 6);
            jsonImprovedSecond = File.ReadAllText(jsonSecondPath);
            jsonImprovedSecond = jsonSecond.RoundDoublesInJson(jsonImprovedSecond, 6);
            // string.Equals is ordinal and case-sensitive, so any text difference left after
            // rounding makes the files unequal.
            return jsonImprovedFirst.Equals(jsonImprovedSecond);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool DisposeAdmToAdm()
        {
            bool result = false;
            // result becomes true once any process with one of the three names is found, even one
            // that has already exited; false means none were found.
            Process[] processes = Process.GetProcessesByName("DraneNia.AdmToAdm.HubServer");
            foreach (var item in processes)
            {
                result = true;
                if (!item.HasExited)
                {
                    item.Kill();
                    // Waits at most 5000 ms and ignores the outcome, so a process still alive
                    // afterwards still counts toward true.
                    item.WaitForExit(5000);
                }
            }
            processes = Process.GetProcessesByName("DraneNia.AdmToAdm.HubClient");
            foreach (var item in processes)
            {
                result = true;
                if (!item.HasExited)
                {
                    item.Kill();
                    item.WaitForExit(5000);
                }
            }
            processes = Process.GetProcessesByName("DraneNia.AdmToAdm.HubServerHubClientTest");
            foreach (var item in processes)
            {
                result = true;
                if (!item.HasExited)
                {
                    item.Kill();
                    item.WaitForExit(5000);
                }
            }
            return result;
        }
    }
}
