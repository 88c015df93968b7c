/*
 * Recognition outcome values shared by recognizers and comparers. eNoResult is zero, so it is the
 * default of an unset value.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    public enum IXEP_eReinfRecognitionResult
    {
        eNoResult = 0,
        eRecognized_Fully = 1,
        eRecognized_Partially_DetailingNotMatch = 2,
        eUnknownLayout = 3,
        eFreeLayoutShear = 4,
    }
}
