namespace DraneNia.Kernel.Common.Models.App
{
    /// <summary>
    /// base of input json files
    /// </summary>
    public class ApplicationInputBase
    {
        public string WorkingDirectory { get; set; } = string.Empty;
    }
}
