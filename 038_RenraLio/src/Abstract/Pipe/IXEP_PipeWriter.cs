/*
 * Writes text or an integer result code to a pipe.
 */
namespace RenraLio.Abstract.Pipe
{
    public interface IXEP_PipeWriter
    {
        void WriteString(int outValue);
        void WriteString(string outString);
    }
}
