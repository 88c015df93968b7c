/*
 * Writes a pipe info message through an assigned pipe string writer.
 */
using RenraLio.Abstract.Pipe;

namespace RenraLio.Abstract.PipeInfo
{
    public interface IXEP_PipeInfoWriter
    {
        IXEP_PipeString PipeWriter { set; }
        void Write(IXEP_PipeInfo pipeInfo);
    }
}
