/*
 * Internal contract that determines branch orientation from stirrup branch point lists, the
 * cross-section type and the shape manager. The recognition status is returned as an out value.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.Stirrups
{
    using System.Collections.Generic;
    using System.Windows;

    using ZalraVan.Model.Abstract.CrossSection;
    using ZalraVanProperties.Model.Infrastructure;
    using XEP_SectionCheckInterfaces.Infrastructure;

    internal interface IXEP_BranchOrientationRecognizer
    {
        XEP_eBranchOrientation RecognizeBranchOrientation(List<List<Point>> stirrupBranches,
            XEP_eCrossSectionType cssType, IXEP_ShapeManager shapeMgr, out IXEP_eReinfRecognitionResult recognizeResult);
    }
}
