// Stand-in for the host engineering application behind its automation library (EnvESA80): an open project and
// its data server. A project file (.esa) is here a zip archive: its analysis model as ADM JSON (adm_model.json),
// its results (results.txt, read by stubs/Results64Native), its project info and pictures. An open project works
// in its own folder under the application's Temp folder, where it also answers the requests put into its
// EPROC_REQUEST folder, in EPROC_OUTPUT, from the results that the folder holds.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using EnvESA80;
using ExternalResultsAPI;
using ModelExchanger.AnalysisDataModel;
using ModelExchanger.AnalysisDataModel.Loads;
using ModelExchanger.AnalysisDataModel.Models;
using ModelExchanger.AnalysisDataModel.StructuralElements;

namespace EsaHost
{
    public sealed class EsaProject : EnvESAProject
    {
        internal const string ModelFileName = "adm_model.json";
        private const string RequestFolder = "EPROC_REQUEST", OutputFolder = "EPROC_OUTPUT";
        private readonly EsaApplication app;
        private readonly Timer requestWatch;

        private EsaProject(EsaApplication app, string filePath)
        {
            this.app = app;
            FilePath = filePath;
            Folder = Path.Combine(app.TempDir, Id.ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, RequestFolder));
            Directory.CreateDirectory(Path.Combine(Folder, OutputFolder));
            DataServer = new EsaDataServer(this);
            requestWatch = new Timer(_ => AnswerRequests(), null, 100, 100);
        }

        internal Guid Id { get; } = Guid.NewGuid();

        /// <summary>The file the project was opened from.</summary>
        public string FilePath { get; }

        internal string Folder { get; }

        public AnalysisModel Model { get; internal set; } = new AnalysisModel();

        internal List<string> Commands { get; } = new List<string>();

        public EsaDataServer DataServer { get; }

        /// <summary>The unique ids of the selected objects of the project's model.</summary>
        public List<Guid> Selection { get; } = new List<Guid>();

        /// <summary>Opens a project file, keeping its path.</summary>
        internal static EsaProject Open(EsaApplication app, string path)
        {
            if (!File.Exists(path))
                return null;
            var project = new EsaProject(app, path);
            try
            {
                ZipFile.ExtractToDirectory(path, project.Folder);
                project.ReadModel(Path.Combine(project.Folder, ModelFileName));
            }
            catch (InvalidDataException)
            {
                project.Close();
                return null;
            }
            return project;
        }

        internal void ReadModel(string path)
        {
            Model = (File.Exists(path) ? app.ReadModel(path) : null) ?? new AnalysisModel();
        }

        internal void Close()
        {
            // The folder goes below: a request scan still running would find it gone.
            using (var scansDone = new ManualResetEvent(false))
            {
                if (requestWatch.Dispose(scansDone))
                    scansDone.WaitOne();
            }
            DataServer.Release();
            try
            {
                Directory.Delete(Folder, true);
            }
            catch (IOException)
            {
            }
        }

        public string ProjectCommRootPath => Folder + "\\";

        public object EnvDataServer => DataServer;

        /// <summary>A viewer saves no project file.</summary>
        public bool SaveToFile(string bsProjectPath) => false;

        /// <summary>The results of the project are those of its folder: "folder|projectId|solverType|modelType".</summary>
        public void GetResultsAPIInitString(out string pbsResultsInitializationString)
        {
            pbsResultsInitializationString = File.Exists(Path.Combine(Folder, "results.txt")) ? Folder + "|1|0|0" : string.Empty;
        }

        /// <summary>
        /// Writes the id table of one data-server container (a JSON array of unique id and data-server id) and
        /// returns the file's path.
        /// </summary>
        public void GetMappingUniqueID(Guid dataType, out string fileMapping)
        {
            fileMapping = Path.Combine(Folder, "mapping_" + dataType.ToString("N") + ".json");
            var items = DataServer.Container(dataType).Select((id, index) =>
                string.Format(CultureInfo.InvariantCulture, "{{\"id1\":\"{0}\",\"id2\":{1}}}", id, index + 1));
            File.WriteAllText(fileMapping, "[" + string.Join(",", items) + "]");
        }

        public void SynchronizeDS(TEnvESA_SynchronizeType syncType, TEnvESA_SynchronizeDirection syncDirection)
        {
            // The analysis data model is the project's model: the model file of the project's folder is written from
            // it or read into it, for the ADM service to load or to have saved.
            string path = Path.Combine(Folder, ModelFileName);
            app.UseAdmFolder(Folder);
            if (syncDirection == TEnvESA_SynchronizeDirection.eEnvESA_SyncDir_From_DS_To_ExternalSource)
                app.WriteModel(Model, path);
            else
                ReadModel(path);
        }

        /// <summary>
        /// Answers each request of the request folder with a file of the same name in the output folder: a result
        /// table is there when the project's results folder holds results for the load case asked for.
        /// </summary>
        private void AnswerRequests()
        {
            foreach (var request in Directory.GetFiles(Path.Combine(Folder, RequestFolder), "*.xml"))
            {
                string status;
                try
                {
                    status = ResultTableStatus(XDocument.Load(request));
                }
                catch (System.Xml.XmlException)
                {
                    status = "BadRequest";
                }
                catch (IOException)
                {
                    continue;
                }
                var answer = new XElement("XEPDOCURL", new XElement("Response", new XAttribute("Status", status)));
                answer.Save(Path.Combine(Folder, OutputFolder, Path.GetFileName(request)));
                File.Delete(request);
            }
        }

        private string ResultTableStatus(XDocument request)
        {
            var task = request.Descendants("Task").FirstOrDefault();
            if ((string)task?.Attribute("Type") != "ResultTable")
                return "UnknownTask";
            string initString;
            GetResultsAPIInitString(out initString);
            if (initString.Length == 0)
                return "NoResults";
            using (var results = new CXEP_SimpleResultsAPI())
            {
                if (!results.Init(initString))
                    return "NoResults";
                var loadCase = request.Descendants("Data").FirstOrDefault(d => (string)d.Attribute("Name") == "Load_case");
                uint caseNumber;
                if (loadCase != null && uint.TryParse((string)loadCase.Attribute("DsId"), out caseNumber)
                    && !results.GetLoadCasesDict().ContainsValue(caseNumber))
                    return "NoResults";
            }
            return "OK";
        }

        public void ReleaseEnvDataServer()
        {
        }

        public void ReleaseCalcManagerInhibitor()
        {
        }

        public void StartProcessor() => OnProcessorNotify?.Invoke(TEnvESAProcessor_NotifyType.eEPNotify_Start);

        public void StopProcessor() => OnProcessorNotify?.Invoke(TEnvESAProcessor_NotifyType.eEPNotify_Stop);

        public void ProceedProcessor() => OnProcessorNotify?.Invoke(TEnvESAProcessor_NotifyType.eEPNotify_FinishRequest);

        public void StoreProjectViewToFile(int ViewID, int ImageWidth, int ImageHeight, string bsViewInfoFilePath) =>
            throw new NotSupportedException("The application draws no views.");

        public event _IEnvESAProjectEvents_OnProcessorNotifyEventHandler OnProcessorNotify;
    }

    /// <summary>
    /// The data server of a project: its containers hold the project's objects by unique id, numbered from 1 in
    /// their order in the model.
    /// </summary>
    public sealed class EsaDataServer : EnvESADataServer
    {
        private static readonly Dictionary<Guid, Type> s_containers = new Dictionary<Guid, Type>
        {
            [new Guid("0908d21f-481f-11d4-ab84-00c06c452330")] = typeof(StructuralLoadCase),
            [new Guid("c0fbf7e1-4a71-11d4-ab86-00c06c452330")] = typeof(StructuralLoadCombination),
            [new Guid("1CBCA4DE-355B-40F7-A91D-8EFD26A6404D")] = typeof(StructuralPointSupport),
            [new Guid("61FC64DE-5B75-4074-BF61-DA1AAA0A194C")] = typeof(StructuralCurveConnection),
            [new Guid("24449635-FE8C-46B5-8C97-9E0CA33F0E70")] = typeof(StructuralEdgeConnection),
        };

        private static readonly Dictionary<ulong, EsaDataServer> s_handles = new Dictionary<ulong, EsaDataServer>();
        private readonly EsaProject project;

        internal unsafe EsaDataServer(EsaProject project)
        {
            this.project = project;
            Handle = (ulong)Store.Handler;
            lock (s_handles)
                s_handles[Handle] = this;
        }

        /// <summary>
        /// The elements that the application's modules keep with the project (their settings among them): the
        /// main program's data server (stubs/DataServer).
        /// </summary>
        public DataServer.DsServer Store { get; } = new DataServer.DsServer();

        /// <summary>The number by which the application's modules reach this data server: the address of its handler.</summary>
        public ulong Handle { get; }

        public static EsaDataServer FromHandle(ulong handle)
        {
            lock (s_handles)
                return s_handles.TryGetValue(handle, out var dataServer) ? dataServer : null;
        }

        internal void Release()
        {
            lock (s_handles)
                s_handles.Remove(Handle);
            Store.Dispose();
        }

        internal List<Guid> Container(Guid container) =>
            s_containers.TryGetValue(container, out var type)
                ? project.Model.Where(type.IsInstanceOfType).Select(o => o.Id).ToList()
                : new List<Guid>();

        /// <summary>The container and data-server id of an object; id 0 when the container does not hold it.</summary>
        public void FindIdentByUniqueId(Guid containerType, Guid uniqueId, out Guid pRetValContainerType, out int pRetValId)
        {
            pRetValContainerType = containerType;
            pRetValId = Container(containerType).IndexOf(uniqueId) + 1;
        }

        public int get_IsExistContainer(Guid identType) => throw new NotSupportedException();
        public int get_SizeContainer(Guid container) => throw new NotSupportedException();
        public int get_IsExistObject(Guid type, int id) => throw new NotSupportedException();
        public int get_FirstId(Guid type) => throw new NotSupportedException();
        public int get_NextId(Guid type, int preId) => throw new NotSupportedException();
        public int get_FirstContainer(out Guid type) => throw new NotSupportedException();
        public int get_NextContainer(Guid pretype, out Guid type) => throw new NotSupportedException();
        public void MakeUnLock(string bsLockInMMBuffer) => throw new NotSupportedException();
        public void MakeBackLock(string bsLockInMMBuffer) => throw new NotSupportedException();
        public void AddFloatContainer(Guid identType, Guid _creator) => throw new NotSupportedException();
        public int get_RemoveContainer(Guid identType) => throw new NotSupportedException();
        public void FeaturesContainer(Guid type, string bsArrayOutMMBuffer) => throw new NotSupportedException();
        public void ContainersOfFeature(Guid feature, string bsArrayOutMMBuffer) => throw new NotSupportedException();
        public void ObjectDirectRef(Guid type, int id, string bsArrayOutMMBuffer) => throw new NotSupportedException();
        public void ObjectBackRef(Guid type, int id, string bsArrayOutMMBuffer) => throw new NotSupportedException();
        public void SafeDeleteList(string bsDeleteListInMMBuffer, Guid DeleteSetupObjType) => throw new NotSupportedException();

        public event _IEnvESADataServerEvents_OnChangedDsEventHandler OnChangedDs;
    }
}
