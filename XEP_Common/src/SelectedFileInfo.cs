namespace XEP_Common
{
    public enum ProjectType
    {
        Unknown,
        Workspace,
        Modelspace,
        Report,
        Template,
        Concrete,
        ConcreteFromTemplate,
        esaprojTemplate,
        esaprojImport
    }

    /// <summary>
    /// Payload of the file-selected event: the file and the kind of project it holds.
    /// </summary>
    public class SelectedFileInfo
    {
        public string FileName { get; set; }

        public ProjectType ProjectType { get; set; }
    }

    /// <summary>
    /// Project file extensions of the host application: the filter form for directory searches
    /// and the ending form (the extension without its dot) for comparing file names.
    /// </summary>
    public static class EsaExtension
    {
        public const string EsaFilterExtensionEnd = "esa";
        public const string EsaFilterExtension = "*." + EsaFilterExtensionEnd;
        public const string EsaDemoFilterExtensionEnd = "esad";
        public const string EsaViewerFilterExtensionEnd = "esav";
        public const string EsaViewerFilterExtension = "*." + EsaViewerFilterExtensionEnd;
    }
}
