namespace JalteRex.EmdData.Inputs
{
    /// <summary>
    /// Represents input for a single bar reinforcement
    /// </summary>
    public interface IXEP_BarIO
    {
        /// <summary>
        /// X coordinate of the location of the bar [m]
        /// </summary>
        double X { get; set; }

        /// <summary>
        /// Y coordinate of the location of the bar [m]
        /// </summary>
        double Y { get; set; }

        /// <summary>
        /// Diameter of the bar [m]
        /// </summary>
        double D { get; set; }

        /// <summary>
        /// Area of the bar [m2]
        /// </summary>
        double Area { get; set; }

        /// <summary>
        /// 1 - it is a detailing bar 
        /// 0 - it is not a detailing bar
        /// </summary>
        int IsDetailing { get; set; }

        /// <summary>
        /// 1 - if bar is active (directly under an anchorage), 0 - if the bar is not active
        /// </summary>
        int IsActive { get; set; }

        /// <summary>
        /// 1 - if bar is reinforcement against shear and torsion
        /// 0 - if otherwise
        /// </summary>
        int IsTorsion { get; set; }

        /// <summary>
        /// Name of the reference material
        /// </summary>
        string RefMaterial { get; set; }
    }
}
