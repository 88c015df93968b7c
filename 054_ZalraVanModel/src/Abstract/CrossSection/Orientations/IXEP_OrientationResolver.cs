/*
 * Maps a cross-section type to its orientation object, either as the base interface or cast to T.
 */
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.Model.Abstract.CrossSection.Orientations {
    public interface IXEP_OrientationResolver {
       
        IXEP_ShapeOrientation Resolve(XEP_eCrossSectionType eCssType);
        T Resolve<T>(XEP_eCrossSectionType eCssType);
    }
}
