using DraneNia.Kernel.Common.Models.App;
using DraneNia.Kernel.Common.Models.Logs;
using DraneNia.Kernel.ModelExchangerExtension.Models.Results;

namespace DraneNia.BimExchange.Core.Models.AppInOut
{
    /// <summary>
    /// Where the model file that the host and the tool exchange stands in its exchange: written by the host
    /// (Connected), none (Disconnected), not yet known (Undefined), or failed (Error).
    /// </summary>
    public enum ModelWriteStatus
    {
        Unknown,
        Undefined,
        Disconnected,
        Connected,
        Error,
        Faulted,
    }

    /// <summary>
    /// What the user does with BIM+: export the host's model, import a model (as a new one or into the host's),
    /// or only the connection of the host's file (Connected, FileConnected); NoBim, BimPlus and IfcExportInterFace
    /// size the window.
    /// </summary>
    public enum ApplicationBimMode
    {
        NoBim,
        BimPlus,
        IfcExportInterFace,
        Export,
        ImportCreate,
        ImportModify,
        Connected,
        FileConnected,
    }

    /// <summary>
    /// A model file that the host and the tool exchange.
    /// </summary>
    public class BimExchangeModelJson
    {
        public string ModelFileName { get; set; } = string.Empty;

        public ModelWriteStatus ModelWriteStatus { get; set; }

        /// <summary>
        /// Raised by the writer each time it writes the file again.
        /// </summary>
        public int ReloadCounter { get; set; }
    }

    /// <summary>
    /// Progress of a results export that the host makes.
    /// </summary>
    public class BimExchangeResultProgressJson
    {
        public int ReloadCounter { get; set; }

        public ResultProgressPayload Progress { get; set; } = new ResultProgressPayload();
    }

    /// <summary>
    /// The host's part of the input: folders, its process, its model file and what it asks for.
    /// </summary>
    public class BimExchangeInputJsonBase
    {
        public string WorkingDirectory { get; set; } = string.Empty;

        public string WorkingSharedDirectory { get; set; } = string.Empty;

        public int ParentProccessId { get; set; } = -1;

        public int ReloadCounter { get; set; }

        public ApplicationBimMode BimMode { get; set; } = ApplicationBimMode.Export;

        public bool IsShowInTaskBar { get; set; } = true;

        public bool CanUserClose { get; set; } = true;

        /// <summary>
        /// The host's model has calculated results.
        /// </summary>
        public bool AreResultsAvailable { get; set; }

        public BimExchangeModelJson ModelDataIn { get; set; } = new BimExchangeModelJson();

        public BimExchangeResultProgressJson ResultProgress { get; set; } = new BimExchangeResultProgressJson();
    }

    /// <summary>
    /// The input JSON of the BIM exchange tool.
    /// </summary>
    public class BimExchangeInputJsonCore
    {
        public BimExchangeInputJsonBase Shared { get; set; } = new BimExchangeInputJsonBase();

        public Category LogLevel { get; set; } = Category.Error;
    }

    /// <summary>
    /// The tool's part of the output: its process and state, and the model file it wrote.
    /// </summary>
    public class BimExchangeOutputJsonBase
    {
        public int ProccessId { get; set; }

        public ApplicationState ApplicationState { get; set; }

        public ApplicationViewState ApplicationViewState { get; set; }

        public ApplicationFrameWork ApplicationFrameWork { get; set; }

        public string Info { get; set; } = string.Empty;

        public int ReloadCounter { get; set; }

        public bool IsDisConnection { get; set; }

        public bool IsResultExport { get; set; }

        public BimExchangeModelJson ModelDataOut { get; set; } = new BimExchangeModelJson();
    }

    /// <summary>
    /// The output JSON of the BIM exchange tool.
    /// </summary>
    public class BimExchangeOutputJsonCore
    {
        public BimExchangeOutputJsonBase Shared { get; set; } = new BimExchangeOutputJsonBase();
    }
}
