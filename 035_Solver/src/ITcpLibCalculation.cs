/*
 * Declares the TCP counterparts of the calculation event handlers. In LibFormPageCalcNonlinearX
 * each one passes its event to a static LibParCommunication method.
 */
namespace Solver
{
    /// <summary>
    /// Handlers of the events that a run under the calculation manager passes on over TCP.
    /// </summary>
    public interface ITcpLibCalculation
    {
        void TcpLightButton(LibEventSolverApiArgs e);
        void TcpKonec3(LibEventSolverApiArgs e);
        void TcpShowDimErr(LibEventSolverApiArgs e);
        void TcpSetProgress1(LibEventSolverApiArgs e);
        /// <summary>
        /// There, this call and Tcp_SM_Error wait for the manager's answer, and Canceled sets
        /// dialog_state.
        /// </summary>
        void TcpGetStateCalculation(LibEventSolverApiArgs e);
        void TcpSoilinIteration(LibEventSolverApiArgs e);
        void TcpAddPointToGraf(LibEventSolverApiArgs e);
        void TcpAddPointToGraf2(LibEventSolverApiArgs e);
        void TcpAddPointToGraf2long(LibEventSolverApiArgs e);
        void TcpNewLogBatData(LibEventSolverApiArgs e);
        void TcpLogBatLine(LibEventSolverApiArgs e);
        void TcpTrace(LibEventSolverApiArgs e);
        void TcpWriteTextToLOG(LibEventSolverApiArgs e);
        void TcpSetKill(LibEventSolverApiArgs e);
        void Tcp_SM_Error(LibEventSolverApiArgs e);
    }
}
