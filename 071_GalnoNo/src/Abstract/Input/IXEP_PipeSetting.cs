using PrideLor.Xml;

namespace GalnoNo.Abstract.Input
{
    /// <summary>
    /// Values come from attributes with defaults, so they are set even when the file omits them.
    /// </summary>
    public interface IXEP_PipeSetting : IXEP_SettingBase, IXEP_XmlElemReader
    {
        /// <summary>
        /// Name under which the named pipe streams are connected to a pipe
        /// </summary>
        string StopPipeName { get; }

        /// <summary>
        /// Name under which the named pipe streams are connected to a pipe
        /// </summary>
        string PipeName { get; }

        /// <summary>
        /// Buffer size that the pipe streams use
        /// </summary>
        int PipeBufferSize { get; }

        /// <summary>
        /// true for reading out the data until the pipe server closes the streams
        /// </summary>
        bool ReadUntilPipeClose { get; }

        /// <summary>
        /// true for reading out the data until the pipe server closes the streams
        /// </summary>
        bool RunForever { get; }
    }
}
