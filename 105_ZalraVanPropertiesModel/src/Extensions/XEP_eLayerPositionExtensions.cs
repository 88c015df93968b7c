/*
 * Extension that doubles a bar count for side layer positions.
 */
using PrideLor.Exceptions;
using XEP_DrawFramework.Shared.Infrastructure;

namespace ZalraVanProperties.Model.Extensions
{
    public static class XEP_eLayerPositionExtensions
    {
        public static int GetRealNumberOfBars(this XEP_eLayerPosition position,int numOfBars)
        {
            if (position == XEP_eLayerPosition.eSide)
            {
                // For example, numOfBars 3 at eSide returns 6, and every other position keeps 3.
                return numOfBars * 2;
            }
            return numOfBars;
        }
    }
}
