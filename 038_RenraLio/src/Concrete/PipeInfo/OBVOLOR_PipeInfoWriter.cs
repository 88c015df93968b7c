/*
 * Sends a pipe info object's GetMessage text through the IXEP_PipeString assigned as PipeWriter,
 * which must be set before Write.
 */
using RenraLio.Abstract.PipeInfo;
using RenraLio.Abstract.Pipe;
using PrideLor.Exceptions;
namespace RenraLio.Concrete.PipeInfo
{
    public class OBVOLOR_PipeInfoWriter : IXEP_PipeInfoWriter
    {
        public IXEP_PipeString PipeWriter
        {
            private get;
            set;
        }
        public void Write(IXEP_PipeInfo pipeInfo)
        {
            XEP_Exceptions.CheckNull<System.ArgumentException>(pipeInfo);

            XEP_Exceptions.CheckNull<System.InvalidOperationException>(PipeWriter);

            // With OBVOLOR_PipeString as the writer, nothing is sent on a disconnected stream, and
            // write errors are only logged.
            PipeWriter.WriteString(pipeInfo.GetMessage());
        }
    }
}
