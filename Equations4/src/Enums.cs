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

namespace Equations4
{
    /// <summary>How far a variable is given a value before it is read: not, on some branches, on all.</summary>
    public enum eVarInit { None, Conditional, Full }

    /// <summary>Where a variable is declared.</summary>
    public enum eVarType { Global, Local, Parameter, Member }

    /// <summary>The kinds of nodes of a run's trace.</summary>
    public enum eTraceNodeType { Program, ExternCLC, Function, Class, Method, ExternFunction, ExternMethod, Instruction, Sum }

    /// <summary>The design codes, members, limit states and checks a calculation is made for (its header).</summary>
    public enum eNormCode { None, EC, EC_EN, DIN, ONORM, CSN, STN, BS, NEN, NF, PN, SIA, ACI, AISC, IBC }
    public enum eStructuralMember { None, Beam, Column, Slab, Wall, Connection, Foundation, Section }
    public enum eLimitState { None, ULS, SLS, ALS, FireULS }
    public enum eCheckType { None, Concrete, Steel, Timber, Composite, Connection, Aluminium, Masonry, General }

    /// <summary>The units the host program (ESA) shows a result in; its descriptions are in the header editor's resources.</summary>
    public enum eESAUnit { DefaultValue, CurrentGeometry, Custom, SumLong, Undefined, T_C, T_C_STRESS, T_COMBINATION_FACTOR, T_CSS_F, T_CSS_KOEF, T_CSS_N__M, T_CSS_NM, T_CT, T_DA_GL, T_DENSITY_OF_ENERGY, T_DL_GL, T_DOC_LEN, T_EXPO_KOEF, T_EXPO_KOEF_M, T_F_LL, T_FIRE_RESISTANCE_TEMPERATURE, T_FIRE_RESISTANCE_TIME, T_G, T_G_LLL, T_HISTORY, T_HZ, T_J__KGK, T_KG__M, T_KG__M2, T_KG_M2, T_KH, T_L, T_L_LT, T_LIFETIME, T_LL, T_M__S, T_M__S2, T_M4__M, T_MASS_L, T_MOISTURE, T_NM2, T_NS__M, T_OTHERS_COEFFICIENT, T_INTEGER, T_PAR_A, T_PAR_CSS_L, T_PAR_F, T_PAR_KG, T_PAR_KG__M, T_PAR_KG__M2, T_PAR_L, T_PAR_N__M, T_PAR_N__M2, T_PAR_NM, T_PAR_STRESS, T_PAR_TD_A, T_PAR_TD_L, T_Q, T_RELATIVEDEFORNMATION, T_RELAX_TIME, T_RF_F_LL, T_RF_RESL, T_RF_RESLL, T_RF_RESLLL, T_RF_RESLLLL, T_RF_RESLLLLLL, T_RF_STRESS, T_SAFETY_FACTOR, T_STAGE_ANGLE, T_STAGE_TIME, T_TEMP, T_TEMP_DELTA, T_TENDOM_DIAMETER, T_TENDOM_LENGTH, T_TENDOM_STRESS, T_TIME, T_UNITCHECK, T_W, T_W__M2K, T_W__MK, T_W_LLL, T_WEIGHT, TC_AREA__M, TC_CHECK, TC_COEFF, TC_CRACK_L, TC_F_LL, TC_F_LL_SQRT, TC_G_LLL, TC_HUMIDITY, TC_PNLSTRAIN, TC_R, TC_RATIO, TC_RF_RES1__LL, TC_RF_RESLL__LL, TC_RFAREA, TC_RFAREA1, TC_RFDIAM, TC_RFPERC, TC_SCOEFF, TC_STIFF_A, TC_STIFF_I, TC_STRAIN, TD_A, TD_L, TD_M__S2, TD_RAD__S2, TDOC_FONT, TDOC_SIZE, TG_A, TG_L, TG_LL, TK_L, TK1M_M__N, TK1P_M__N, TK2M_M2__N, TK2P_M2__N, TL_F, TL_F_L, TL_F_LL, TL_FL, TL_FL_L, TL_FLL, TL_L, TL_LG, TL_LLG, TP_L, TP_LL, TP_LLL, TP_LLLL, TP_LLLLLL, TP_RF_RESLL__L, TP_SECTION_FACTOR_1__L, TP_THICKNESS, TS_A, TS_C1FIB, TS_C1Z, TS_C1ZB, TS_C2FIB, TS_C2X, TS_F, TS_F_LL, TS_FLL, TS_FLLA, TS_L, TS_R, TS_T }
}
