/*
 * Event type codes. LibEventSolverApiArgs casts the record's integer Type to this enum to decide
 * which message buffers to decode, so the explicit values must match those the record carries.
 * Values 24 to 27 have no matching ILibCalculation method.
 */
namespace Solver
{
    public enum eEVENT
    {
        eLightButton = 0,
        eSetText = 1,
        eSetInfoLine = 2,
        eKonec = 3,
        eKonec2 = 4,
        eKonec3 = 5,
        eShowErrWarn = 6,
        eShowDimErr = 7,
        eShowErrorYesNo = 8,
        eShowMsg = 9,
        eDotaz = 10,
        eSetProgress1 = 11,
        eGetStateCalculation = 12,
        eShowDynInfo = 13,
        eGetText = 14,
        eGetName = 15,
        eAddPointToGraf = 16,
        eAddPointToGraf2 = 17,
        eAddPointToGraf2long = 18,
        eSetNumberToText = 19,
        eTrace = 20,
        eWriteTextToLOG = 21,
        eSetKill = 22,
        eNewLogBatData = 23,
        eSM_Error = 24,
        eSM_GetCaller = 25,
        eSoilinIter = 26,
        eAddPointToGraf3long = 27,
        eLogBatLine = 28,
    }
}
