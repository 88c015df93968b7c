/*
 * Recognizes longitudinal layout data from an EMD directory for a member type, returning the data
 * and a recognition status through an out value.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.LayersRecognizers
{

    using XEP_SectionCheckInterfaces.Infrastructure;
    using ZalraVanProperties.Model.Abstract.LayoutData.LongitudinalReinf;
    using JalteRex.EmdDirectory.Interface;


    public interface IXEP_LayersRecognizer
    {
        IXEP_LongitudinalLayoutData RecognizeLongData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, out IXEP_eReinfRecognitionResult recognizeResult);
    }
}
