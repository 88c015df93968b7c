/*
 * Message text plus GetMessage, which gives the string sent over the pipe.
 */
namespace RenraLio.Abstract.PipeInfo
{
    public interface IXEP_PipeInfo 
    {
        string Message { get; set; }
        string GetMessage();
    }
}
