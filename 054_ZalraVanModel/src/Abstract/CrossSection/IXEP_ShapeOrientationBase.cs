/*
 * An orientation that exposes its value through a typed Orientation property of type T.
 */
namespace ZalraVan.Model.Abstract.CrossSection {
    public interface IXEP_ShapeOrientationBase<T>: IXEP_ShapeOrientation{
        T Orientation { get; }
    }
}
