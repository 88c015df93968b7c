/*
 * Contract for the blocking command server: set the name, buffer size, read mode and callbacks,
 * then call Listen; Kill closes the pipe.
 */
using System;
using RenraLio.Abstract.PipeInfo;

namespace RenraLio.Abstract.Pipe
{
    public interface IXEP_PipeServer
    {
        void RegistrReadCallBacks(params Action<string, IXEP_PipeInfoWriter>[] callBacks);

        void SetCallBack4ResultCode(Func<int> callBack);

        bool ReadUntilPipeClose { set; }

        int PipeBufferSize { set; }

        string PipeName { set;  }

        void Listen();

        void Kill();
    }
}
