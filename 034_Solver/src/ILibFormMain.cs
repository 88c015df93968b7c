/*
 * Contract for a main window that receives list-box messages, event and trace text, and an Int64
 * through iSetNoSendData.
 */
using System;

namespace Solver
{
    public interface ILibFormMain
    {
        void ToListBox(LibEventSolverApiArgs e);
        void ToListBoxEvent(string message_event);
        void ToListBoxTrace(string message_trace);
        void iSetNoSendData(Int64 NoSendData);
    }
}
