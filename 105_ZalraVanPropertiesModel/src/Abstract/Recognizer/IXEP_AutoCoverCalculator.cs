/*
 * Computes automatic cover, either as complete cover data or as a single value for the side,
 * bottom, top or a uniform cover.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer
{
    using System;
    using ZalraVanProperties.Model.Abstract.LayoutData.Cover;

    public interface IXEP_AutoCoverCalculator
    {
        IXEP_CoverData CalculateAutoCover();
        Double CalulateAutoCoverSide();
        Double CalulateAutoCoverBottom();
        Double CalulateAutoCoverTop();
        Double CalulateAutoCoverUniform();
    }
}
