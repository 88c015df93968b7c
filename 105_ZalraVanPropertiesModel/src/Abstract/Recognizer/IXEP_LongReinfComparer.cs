/*
 * Compares longitudinal data taken from EMD with a layout's longitudinal data and reports the
 * outcome as a recognition result value.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

    public interface IXEP_LongReinfComparer
    {
        IXEP_eReinfRecognitionResult CompareLongReinf(IXEP_LongitudinalLayoutData longDataEmd, IXEP_LongitudinalLayoutData longDataLayout);
    }
}
