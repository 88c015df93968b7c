/*
 * Shared enum types for member ordering, member dimension and calculation kinds.
 */
namespace CalcExe
{
    public enum eOrder : byte { First, Mid, Last, };
    public enum eMemberType: byte { Undefined, Member0D, Member1D, Member2D };
    public enum eCheckCalculationType { eStandart, eMultidesign, eCalcCheck, eMasterCalc };
}
