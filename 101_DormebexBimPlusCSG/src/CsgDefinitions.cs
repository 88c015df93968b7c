namespace Dormebex.BimPlus.CSG
{
    /// <summary>
    /// CsgScale of 1.0003 enlarges CSG objects by 0.03 percent.
    /// </summary>
    public class CsgDefinitions
    {
        /// <summary>
        /// Constant for scale, the CSG object is scaled with this contant - to avoid numerical errors
        /// </summary>
        public const double CsgScale = 1.0003;
    }
}
