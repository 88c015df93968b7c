/*
 * Compares shear data from EMD with a layout's shear data and returns a recognition result.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;

    public interface IXEP_ShearReinfComparer
    {
        IXEP_eReinfRecognitionResult CompareShearReinf(IXEP_ShearReinforcementLayoutData shearDataEmd, IXEP_ShearReinforcementLayoutData shearDataLayout);
    }
}
