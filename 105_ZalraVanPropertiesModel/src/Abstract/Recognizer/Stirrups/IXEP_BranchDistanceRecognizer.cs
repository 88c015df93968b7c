/*
 * Derives a branch distance from stirrup shapes, given the cross-section type and branch
 * orientation. Whether recognition succeeded is reported through an out value.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.Stirrups
{
    using System;
    using System.Collections.Generic;
    using System.Windows;

    using XEP_SectionCheckInterfaces.Infrastructure;
    using ZalraVanProperties.Model.Infrastructure;

    public interface IXEP_BranchDistanceRecognizer
    {
        Double RecognizeBranchDistance(List<List<Point>> shapes, XEP_eCrossSectionType cssType, 
            XEP_eBranchOrientation orientation, out IXEP_eReinfRecognitionResult recognizeResult);
    }
}
