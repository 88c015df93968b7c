/*
 * Picks the orientation object for a cross-section type from three injected resolvers. T shapes
 * get a T orientation, L shapes get an L orientation, and every other type gets the none
 * orientation. The non-generic Resolve asks for the shared base interface.
 */
using ZalraVan.Model.Abstract.CrossSection;
using ZalraVan.Model.Abstract.CrossSection.Orientations;
using XEP_Prism.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.Model.Concrete.CrossSection.Orientations {
    public class XEP_OrientationResolver : IXEP_OrientationResolver {
        private readonly IXEP_Resolver<IXEP_ShapeOrientation4T> m_resT;
        private readonly IXEP_Resolver<IXEP_ShapeOrientation4L> m_resL;
        private readonly IXEP_Resolver<IXEP_ShapeOrientationNone> m_resNone;

        public XEP_OrientationResolver(IXEP_Resolver<IXEP_ShapeOrientation4T> resT,
                                       IXEP_Resolver<IXEP_ShapeOrientation4L> resL,
                                       IXEP_Resolver<IXEP_ShapeOrientationNone> resNone) {
            m_resT = resT;
            m_resL = resL;
            m_resNone = resNone;
        }

        public IXEP_ShapeOrientation Resolve(XEP_eCrossSectionType eCssType) {
           return Resolve<IXEP_ShapeOrientation>(eCssType);
        }

        /// <summary>
        /// Casting through object lets the generic T compile. If T does not match what is resolved,
        /// for example asking for IXEP_ShapeOrientation4L with eTShape, the cast throws
        /// InvalidCastException.
        /// </summary>
        public T Resolve<T>(XEP_eCrossSectionType eCssType) {
            switch (eCssType) {
                case XEP_eCrossSectionType.eTShape: return (T)(object)m_resT.Resolve();
                case XEP_eCrossSectionType.eLShape: return (T)(object)m_resL.Resolve();
            }
            // Fallback for eUnrecognized and any other type not matched above.
            return (T)(object)m_resNone.Resolve();
        }
    }
}
