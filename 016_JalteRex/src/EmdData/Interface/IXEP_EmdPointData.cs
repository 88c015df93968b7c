using System.Windows;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents a class for xep_emd data Point
    /// </summary>
    public interface IXEP_EmdPointData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// X coordinate
        /// </summary>
        double X { get; }

        /// <summary>
        /// Y coordinate
        /// </summary>
        double Y { get; }

        /// <summary>
        /// Creates an instance from a Point
        /// </summary>
        /// <param name="actPoint">Input Point</param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// Creates a Poinst from the instance
        /// </summary>
        /// <returns>The Point</returns>
        Point Create();
    }
}
