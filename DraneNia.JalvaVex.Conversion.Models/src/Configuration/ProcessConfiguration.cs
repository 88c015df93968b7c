using System.Diagnostics;

namespace DraneNia.JalvaVex.Conversion.Models.Configuration
{
    /// <summary>
    /// How an outside program is started.
    /// </summary>
    public class ProcessConfiguration
    {
        public bool ShouldCreateNoWindow { get; set; }

        public ProcessWindowStyle WindowStyle { get; set; } = ProcessWindowStyle.Normal;

        public bool ShouldUseShellExecute { get; set; }
    }
}
