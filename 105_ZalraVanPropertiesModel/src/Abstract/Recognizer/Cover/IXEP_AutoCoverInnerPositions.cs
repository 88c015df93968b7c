/*
 * Exposes four inner boundary coordinates (left and right X, top and bottom Y) and one sample
 * point for automatic cover work.
 */
namespace ZalraVanProperties.Model.Abstract.Recognizer.Cover
{
    using System;
    using System.Windows;

    public interface IXEP_AutoCoverInnerPositions
    {
        Double GetLeftX();
        Double GetRightX();
        Double GetTopY();
        Double GetBottomY();
        Point GetSomePoint();
    }
}
