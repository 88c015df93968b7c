using System.Windows;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents an EmdData Principal
    /// </summary>
    public interface IXEP_EmdPrincipalData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Creates the instance from values
        /// </summary>
        /// <param name="actPoint">The initial point</param>
        void CreateFrom(Point actPoint);

        /// <summary>
        /// Cretes a Point form the instance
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
