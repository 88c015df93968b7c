/*
 * Declares plain enumerations whose members name choices about load cases, load groups, limit
 * states, magnitude direction and position, mesh element shapes, result locations, solvers, value
 * kinds and palettes. None of the types holds state or behaviour, so each member is just a name
 * over an integer that callers compare or pass along.
 */
namespace Results64Enums;

public enum eLoadCaseDurations
{
    /// <summary>
    /// With no explicit values, members count up from 0 in the order written, so Permanent is 0 and
    /// Instantaneous is 4; moving or inserting a member shifts every later integer.
    /// </summary>
    eLoadCaseDuration_Permanent,
    eLoadCaseDuration_LongTerm,
    eLoadCaseDuration_MediumTerm,
    eLoadCaseDuration_ShortTerm,
    eLoadCaseDuration_Instantaneous,
}


public enum eLoadCase_ActionType
{
    eLoadCase_ActionType_Permanent,
    eLoadCase_ActionType_Variable,
}

public enum eLoadCase_Signification
{
    eLoadCase_Signification_Leading,
    eLoadCase_Signification_Accompanying,
}

public enum eLoadGroup_Load
{
    eLoadGroup_Load_Permanent,
    eLoadGroup_Load_Variable,
    eLoadGroup_Load_Accidential,
    eLoadGroup_Load_Seismic,
}

public enum eLoadGroup_Relation
{
    eLoadGroup_Relation_None,
    eLoadGroup_Relation_Standard,
    eLoadGroup_Relation_Exclusive,
    eLoadGroup_Relation_Together,
}

public enum eLoadLimitState
{
    eLoadLimitState_Ultimate,
    eLoadLimitState_Servicebility,
    eLoadLimitState_BothUlsSls,
}

public enum eMagnitudeDirection
{
    /// <summary>
    /// Setting -1 here makes the members after it count on from it, giving X 0, Y 1, Z 2 and
    /// TotalVector 3.
    /// </summary>
    eMagnitudeDirectionNotSet = -1,
    eMagnitudeDirectionX,
    eMagnitudeDirectionY,
    eMagnitudeDirectionZ,
    eMagnitudeDirectionTotalVector,
}

public enum eMagnitudePosition
{
    ePosSurfacePositive,
    ePosSurfaceNegative,
    ePosCenter,
    ePosAuto,
}

public enum eMesh3DElementType
{
    eUnknown,
    eTetrahedral,
    eFiveSides,
    eTriangularPrism,
    eSixSides,
}

public enum eModelType
{
    eModelType_Standard,
    eModelType_Reduced,
}

public enum ePrestressForceType
{ //The prestress forces as a part of primary or/and secondary element forces.
    /// <summary>
    /// Because this member is -1, ePrimaryForces is 0, and the five members after it follow as 1
    /// through 5.
    /// </summary>
    eNoPrestress = -1,
    ePrimaryForces,
    eSecondaryForces,
    eTotalResultant,
    ePrimaryForcesSL,
    eSecondaryForcesSL,
    eTotalResultantSL,
}

public enum eResLocation
{
    eCentres,
    eNodesNoAvg,
    eNodesAvg,
    eNodesAvgOnMacro
}

public enum eResponseType
{
    eResponseOverall,
    eResponseTrasient,
    eResponseResonant,
}

public enum eResultLoadingStyle
{
    eLoadAllMagnitudes,
    eLoadOneMagnitude
}

public enum eRibRecalculationType
{
    eRecalculateForChecks,
    eRecalculateForInnerForces,
    eDontRecalculate,
}

public enum eSolverType
{
    eNexis,
    eTORTETRA
}

public enum eValueType
{
    eValueType_Double,
    eValueType_String,
}

public enum palettePresentationType
{
    rainbowRange,
    discreteValues,
}
