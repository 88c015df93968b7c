/*
 * Reads and writes UTF-16 strings on a pipe stream set from outside, with one buffer-sized read
 * per call. Integers travel as their digits followed by the _OBVOLOR_ marker, which ReadString
 * strips, and both servers send their result codes this way. Writes first wait for the reader to
 * drain earlier data, and send nothing when the stream is missing or disconnected.
 */
using Microsoft.Practices.Prism.Logging;
using Unity;
using System.IO.Pipes;
using System.Text;
using RenraLio.Abstract.Pipe;
using RenraLio.Infrastructure;
using PrideLor.Exceptions;
using XEP_Prism.Extension;

namespace RenraLio.Concrete.Pipe
{
    public class OBVOLOR_PipeString : IXEP_PipeString
    {
        /// <summary>
        /// ReadString recognizes integer replies by this suffix.
        /// </summary>
        public const string c_messageAdd4Int = "_OBVOLOR_";
        private readonly string m_name;

        private readonly ILoggerFacade m_logger;


        #region CONSTRUCTOR ----------------------------------------------------------

        public OBVOLOR_PipeString(ILoggerFacade logger)
        {
            m_logger = logger;
            // Default read size in bytes; both servers overwrite it with their own PipeBufferSize.
            BufferSize = 256;
            m_name = "OBVOLOR_PipeString";
            PipeStream = null;
        }
        #endregion



        #region OBVOLOR_PipeWritingReading ----------------------------------------------------------

        public int BufferSize 
        {
            private get;
            set; 
        }

        public PipeStream PipeStream
        {
            private get;
            set;
        }

        public string ReadString()
        {
            m_logger.Log(m_name, string.Format("read attemp -> BufferSize:{0}, PipeStream is null:{1}", this.BufferSize, this.PipeStream == null));

            // This is a single read, so a message longer than BufferSize bytes is not read in full
            // by one call; 256 bytes hold 128 UTF-16 characters.
            var data = new byte[BufferSize];

            int byteCount = PipeStream.Read(data, 0, BufferSize);

            if (byteCount == 0)
            {
                m_logger.Log(m_name, "read done -> 0 bytes, pipe closed by peer");
                return null;
            }

            var value = Encoding.Unicode.GetString(data, 0, byteCount);

            // Trims NUL characters at both ends only; NULs inside the text stay.
            value = value.Trim('\0');

            m_logger.Log(m_name, "read done ->" + value);

            if (value.EndsWith(c_messageAdd4Int) == true)
            {
                // Replace removes every occurrence, not only the trailing one. For example,
                // "12_OBVOLOR_" gives "12".
                value = value.Replace(c_messageAdd4Int, string.Empty);
            }

            return value;
        }

        public void WriteString(int outValue)
        {
            // For example, -5 becomes "-5_OBVOLOR_", which is 11 characters or 22 bytes once
            // encoded.
            var outValueString = outValue.ToString() + c_messageAdd4Int;

            this.WriteString(outValueString);
        }

        public void WriteString(string outString)
        {
            // The null-or-empty check runs before any wait or write.
            XEP_Exceptions.CheckBool<System.ArgumentException>(string.IsNullOrEmpty(outString));

            m_logger.Log(m_name, string.Format("write attemp -> BufferSize:{0}, PipeStream is null:{1}, WriteString:{2}",this.BufferSize, this.PipeStream == null,outString));

            // Draining here means the earlier reply or progress message has been read before this
            // one is written; the connection check avoids draining a disconnected pipe.
            if (PipeStream != null && PipeStream.IsConnected == true)
            {
                m_logger.Log(m_name, "pipe is connected WaitForPipeDrain -> started !");

                OBVOLOR_PipeHelp.WaitForPipeDrain(PipeStream);

                m_logger.Log(m_name, "pipe is connected WaitForPipeDrain -> ended !");
            }

            byte[] outBuffer = Encoding.Unicode.GetBytes(outString);

            // The connection is checked again after encoding, right before the write.
            if (PipeStream != null && PipeStream.IsConnected == true)
            {
                try
                {
                    PipeStream.Write(outBuffer, 0, outBuffer.Length);

                    PipeStream.Flush();

                    m_logger.Log(m_name, string.Format("write succesful -> BufferSize:{0}, PipeStream is null:{1}, WriteString:{2}", this.BufferSize, this.PipeStream == null, outString));
                }
                catch (System.Exception ex)
                {
                    // Write failures are only logged, so callers cannot tell whether the text was
                    // sent.
                    m_logger.Log(m_name, ex.ToString());
                }
            }
        }
        #endregion
    }
}
