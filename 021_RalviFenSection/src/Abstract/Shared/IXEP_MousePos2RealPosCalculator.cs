using System.Windows;
using System.Windows.Media;
using RalviFen.Section.Abstract.Services;

namespace RalviFen.Section.Abstract.Shared
{
    /// <summary>
    /// Services for calculation of real position from mouse position.Used via DI in <see cref="IRalviFenToolTipService"/>.
    /// </summary>
    public interface IXEP_MousePos2RealPosCalculator
    {
        /// <summary>
        /// Set <see cref="MatrixTransform"/>
        /// </summary>
        MatrixTransform Transformator { set; }

        /// <summary>
        /// Calculate real point from mouse.   
        /// </summary>
        /// <param name="mousePoint">Point</param>  
        /// <returns>Point</returns>
        Point CalculateRealPoint(Point mousePoint);
    }
}
