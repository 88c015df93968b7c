namespace ZalraVan.Model.Abstract.CrossSection
{
    /// <summary>
    /// Orientation of a section that is neither T nor L.
    /// </summary>
    public interface IXEP_ShapeOrientationNone : IXEP_ShapeOrientation
    {
    }
}
