/*
 * Callback contract for handling solver events: each member except SetCursorDefault takes a
 * LibEventSolverApiArgs holding the event's numeric fields and up to two messages. Most member
 * names match eEVENT names without the leading e, which gives one handler per event code.
 * eSM_Error, eSM_GetCaller, eSoilinIter and eAddPointToGraf3long have no handler. The argument's
 * fields are public, and its MessageTo copies Message1 back into the outgoing record.
 */
namespace Solver
{
    public interface ILibCalculation
    {
        //From interface.type
        void LightButton(LibEventSolverApiArgs e); 
        void SetText(LibEventSolverApiArgs e); 
        void SetInfoLine(LibEventSolverApiArgs e); 
        void Konec(LibEventSolverApiArgs e); 
        void Konec2(LibEventSolverApiArgs e); 
        void Konec3(LibEventSolverApiArgs e); 
        void ShowErrWarn(LibEventSolverApiArgs e); 
        void ShowDimErr(LibEventSolverApiArgs e); 
        void ShowErrorYesNo(LibEventSolverApiArgs e); 
        void ShowMsg(LibEventSolverApiArgs e); 
        void Dotaz(LibEventSolverApiArgs e); 
        void SetProgress1(LibEventSolverApiArgs e); 
        void GetStateCalculation(LibEventSolverApiArgs e); 
        void ShowDynInfo(LibEventSolverApiArgs e); 
        void GetText(LibEventSolverApiArgs e); 
        void GetName(LibEventSolverApiArgs e); 
        void AddPointToGraf(LibEventSolverApiArgs e); 
        void AddPointToGraf2(LibEventSolverApiArgs e);
        void AddPointToGraf2long(LibEventSolverApiArgs e);
        void NewLogBatData(LibEventSolverApiArgs e);
        void LogBatLine(LibEventSolverApiArgs e);
        void SetNumberToText(LibEventSolverApiArgs e);
        void Trace(LibEventSolverApiArgs e);
        void WriteTextToLOG(LibEventSolverApiArgs e);
        void SetKill(LibEventSolverApiArgs e);
        void SetCursorDefault();
    }
}
