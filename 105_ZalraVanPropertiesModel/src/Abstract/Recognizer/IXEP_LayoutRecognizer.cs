/*
 * Recognizes a layout key from an EMD directory and the cross-section shapes, and returns the
 * recognition status and the EMD recognize key as out values.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutRepository;
    using JalteRex.EmdDirectory.Interface;

    public interface IXEP_LayoutRecognizer
    {
        IXEP_LayoutKey RecognizeLayout(IXEP_EmdDirectory emdDir, IXEP_ShapeManager cssShapeManager, out IXEP_eReinfRecognitionResult recognizeResult, out IXEP_RecognizeKey recKeyEmd);
    }
}
