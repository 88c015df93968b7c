namespace Dormebex.BimPlus.CSG
{
    /// <summary>
    /// Enumeration of saving or loading in different forms (CSG, polyeder ..)
    /// </summary>
    public enum eGeometryCreating
    {
        /// <summary>
        /// Unknown comes first, so it is the default value 0.
        /// </summary>
        Unknown,
        CreateAsPolyeder,
        CreateAsCSG,
        CreateAsPolyederFromCSG
    }
}
