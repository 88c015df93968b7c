/*
 * Pipe text reader and writer bound to a stream and buffer size.
 */
using System.IO.Pipes;
namespace RenraLio.Abstract.Pipe
{
    public interface IXEP_PipeString : IXEP_PipeWriter
    {
        PipeStream PipeStream { set; }
        int BufferSize { set; }
        string ReadString();
    }
}
