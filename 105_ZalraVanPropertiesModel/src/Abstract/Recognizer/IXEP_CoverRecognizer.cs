/*
 * Recognizes cover data from an EMD directory for a member type. The status is passed by ref, so
 * the caller must assign it before the call and the implementation may update it.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{

    using XEP_SectionCheckInterfaces.Infrastructure;
    using ZalraVanProperties.Model.Abstract.LayoutData.Cover;
    using JalteRex.EmdDirectory.Interface;


    public interface IXEP_CoverRecognizer
    {
        IXEP_CoverData RecognizeCoverFromEmd(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, ref IXEP_eReinfRecognitionResult recognizeResult);
    }
}
