/*
 * Contract for the stop-request server: register the stop callback, set the name and buffer size,
 * then Listen.
 */
using System;
using XEP_AddDataCalculatorInterfaces.Infrastructure.Enums;

namespace RenraLio.Abstract.Pipe
{
    public interface IXEP_StopMessagePipeServer
    {
        void Kill();
        void RegistrStopCallBack(Func<XEP_eAppCommandResultsAsync> isCalcRunnigCallback);
        int PipeBufferSize { set; }
        string PipeName { set; }

        void Listen();
    }
}
