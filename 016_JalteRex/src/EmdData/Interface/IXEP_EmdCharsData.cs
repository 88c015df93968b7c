namespace JalteRex.EmdData.Interface
{
    /// <summary>
    /// Defines the included possibilities of characteristics
    /// </summary>
    public interface IXEP_EmdCharsData : IXEP_EmdElemConvertor
    {
        /// <summary>
        /// Displacement of the characterisct line
        /// </summary>
        double dy { get;}

        /// <summary>
        /// Displacement of the characterisct line
        /// </summary>
        double dz { get; }

        /// <summary>
        /// Y center of gravity related to the cross-section local coordinate system [m]
        /// </summary>
        double cYUCS { get; }

        /// <summary>
        /// Z center of gravity related to the cross-section local coordinate system [m]
        /// </summary>
        double cZUCS { get; }

        /// <summary>
        /// Inclination of characteristic axes [deg]
        /// </summary>
        double alpha { get; }
    }
}
