using JalteRex.EmdData.Inputs;

namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Represents EMD Element Bar (properties of bars)
    /// </summary>
    public interface IXEP_EmdBarData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Component ID of the xep reinforcement
        /// </summary>
        int ComponentID { get; set; }

        /// <summary>
        /// X coordinate of the location [m]
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Y coordinate of the location [m]
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Diameter of the reinforcement bar [m]
        /// </summary>
        double D { get; set; }

        /// <summary>
        /// Reference material
        /// </summary>
        string RefMaterial { get; set; }

        /// <summary>
        /// 1 - if bar is active (directly under an anchorage), 0 - if the bar is not active
        /// </summary>
        int IsActive { get; set; }

        /// <summary>
        /// 1 - it is a detailing bar 
        /// 0 - it is not a detailing bar
        /// </summary>
        int IsDetailing { get; set; }

        /// <summary>
        /// 1 - if bar is reinforcement against shear and torsion
        /// 0 - if otherwise
        /// </summary>
        int IsTorsion { get; set; }

        /// <summary>
        /// Creates input
        /// </summary>
        /// <returns>The input</returns>
        IXEP_BarIO Create();

        /// <summary>
        /// Creates from input values
        /// </summary>
        /// <param name="barIO">Input</param>
        /// <param name="compID">ID of the component</param>
        /// <param name="matName">Name of the reference material</param>
        /// <param name="isActive">1 - it is active bar, 0 - it is not</param>
        /// <param name="isDetailing">1 - it is detailing bar, 0 - it is not</param>
        /// <param name="isTorsion">1 - it is reinforcement against shear and torsion, 0 - otherwise</param>
        void CreateFrom(IXEP_BarIO barIO, int compID, string matName, int isActive, int isDetailing, int isTorsion);

        /// <summary>
        /// Creates new instance from values
        /// </summary>
        /// <param name="barIO">Input bar input</param>
        /// <param name="compID">ID of the component</param>
        /// <param name="isActive">Flag if the bar si active</param>
        void CreateFrom(IXEP_BarIO barIO, int compID, int isActive);
    }
}
