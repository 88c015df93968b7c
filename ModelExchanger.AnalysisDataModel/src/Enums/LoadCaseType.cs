/*
 * Types of load case; Others is 0 and therefore the default.
 */
namespace ModelExchanger.AnalysisDataModel.Enums
{
    public enum LoadCaseType
    {
        Others,
        lctPermanent,
        lctTemperature,
        lctPreStress,
        lctEQMember,
        lctExternal
    }
}
