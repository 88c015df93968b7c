/*
 * Recognizes stirrup data from an EMD directory for a member and cross-section type, using the
 * shape manager, and returns the stirrups together with a recognition status.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.Stirrups
{

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Abstract.LayoutData.ShearReinf;
    using JalteRex.EmdDirectory.Interface;
    using XEP_SectionCheckInterfaces.Infrastructure;


    public interface IXEP_StirrupRecognizer
    {
        IXEP_StirrupsData RecognizeStirrupsData(IXEP_EmdDirectory emdDir, XEP_eMemberType memberType, XEP_eCrossSectionType cssType, IXEP_ShapeManager shapeMgr,
            out IXEP_eReinfRecognitionResult recognizeResult);
    }
}
