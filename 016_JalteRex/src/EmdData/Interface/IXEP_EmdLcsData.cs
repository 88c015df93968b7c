using System.Windows;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents the class for EmdData Lcs (Local coordinates)
    /// </summary>
    public interface IXEP_EmdLcsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Cretes the instance from a Point
        /// </summary>
        /// <param name="actPoint">The Point with coordinates</param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// Creates a Point from the char
        /// </summary>
        /// <returns>The Point</returns>
        Point Create();

        /// <summary>
        /// Y coordinate of the local coordinate [m]
        /// </summary>
        double Y { get; }

        /// <summary>
        /// Z coordinate of the local coordinate [m]
        /// </summary>
        double Z { get; }
    }
}
