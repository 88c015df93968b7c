namespace Equations4
{
    /// <summary>Design codes and section forms named in the data (values like "eEurocode").</summary>
    public enum eFormCodes { Eurocode, EC2_2009, Joints2009, RC_RectangleSection, RcCircularCrossSection0, RcCustomCrossSection, VkCourse, fcSpacingReinf, fcDistributedReinf, fcCode2 }

    /// <summary>Material kinds named in the data without their leading 'e'. No caller names a member yet.</summary>
    public enum eMaterial { }

    /// <summary>The kind of a variable or of a function parameter.</summary>
    public enum eOpType { otNone, otNumeric, otString, otBool, otObject, otStaticObject, otClass, eOperation }

    /// <summary>What a user function returns; eConstructor is a class's own VOID member.</summary>
    public enum eFunctionReturnType { eVoid, eVar_double, eVar_string, eVar_bool, eVar_object, eConstructor }

    /// <summary>Access of a variable, function or property declared in a script.</summary>
    public enum eModifier { Private, Protected, Internal, Public }

    /// <summary>Flags that change the flow of a running program.</summary>
    public enum eInstFlag { eNone, eContinue, eBreak, eExit, eRestart, eReturn }

    /// <summary>Whose members 'this' points at.</summary>
    public enum eScope { scCalc, scUserClass }

    /// <summary>How brackets around an expression are drawn in the report.</summary>
    public enum eDrawBracket { eNone, eAll }

    /// <summary>How the report draws its components.</summary>
    public enum eDrawStyle { dsNormal, dsFilled }

    /// <summary>How much of a run the trace keeps.</summary>
    public enum eTraceDetail { None, errors, all }

    /// <summary>The program the engine runs in.</summary>
    public enum eApplication { None, Editor, Equations, User, CalcExe, QuanevexDNDesktop }
}
