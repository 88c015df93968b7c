/*
 * Standards for load combinations, SIA (0) first; the IBC members differ by Eng or Wood and by
 * their numeric suffix.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadCaseCombinationStandard
    {
        SIA,
        Accidental,
        ECEN,
        ECEF,
        ECAN,
        ECAF,
        ECEX,
        ECEA,
        ECEFEQ,
        ECEAEQ,
        IBC_Eng_1605_3_1,
        IBC_Eng_1605_3_2,
        IBC_Eng_1605_4,
        IBC_Wood_1605_3_1,
        IBC_Wood_1605_3_2
    }
}
