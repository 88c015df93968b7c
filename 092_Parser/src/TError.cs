using ControlsLibrary;

namespace Parser
{
    /// <summary>
    /// This class holds information about SDF parser error. 
    /// This class is used during the process of parsing.
    /// </summary>
    public class TError
    {
        public string Message { get; set; }
        public LexLocation ErrorLocation;
        public Place CmdStart;
        public Place CmdEnd;
        /// <summary>
        /// This is true only for errors built with the three-argument constructor.
        /// </summary>
        public bool IsCompileError = false;

        /// <summary>
        /// The column where the erroneous command starts
        /// </summary>
        public int Col
        {
            get { return CmdStart.iChar; }
        }

        /// <summary>
        /// The line where the erroneous command starts
        /// </summary>
        public int Line
        {
            get { return CmdStart.iLine; }
        }

        /// <summary>
        /// Error constructor 
        /// </summary>
        /// <param name="_Message">The error message</param>
        /// <param name="_CmdStart">Beginnig of string command, which producing error</param>
        /// <param name="_CmdEnd">End of string command, which producing error</param>
        /// <param name="_ErrorLocation">Location of the token, where the error was found</param>
        public TError(string _Message, Place _CmdStart, Place _CmdEnd, LexLocation _ErrorLocation)
        {
            Message = _Message;
            CmdStart = _CmdStart;
            CmdEnd = _CmdEnd;
            ErrorLocation = _ErrorLocation;
        }

        public TError(string _Message, Place _CmdStart, Place _CmdEnd)
        {
            Message = _Message;
            CmdStart = _CmdStart;
            CmdEnd = _CmdEnd;
            IsCompileError = true;
            ErrorLocation = new LexLocation(_CmdStart, _CmdEnd);
        }
    }
}
