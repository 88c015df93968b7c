/*
 * Keeps the cross-section shapes keyed by ID, along with the section's cross-section and member
 * type. New managers and new shapes come from injected resolvers. SetPolygon builds a shape from
 * an outline and stores it under a component ID. Clone copies the items and both types, and Clear
 * resets them.
 */
using System;
using XEP_Prism.Interfaces;
using XEP_Prism.Manager;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Interfaces;
using XEP_SectionCheckInterfaces.Infrastructure;

namespace ZalraVan.Model.Concrete.CrossSection {
    internal class XEP_ShapeManager : XEP_DictionaryManager<IXEP_Shape>, IXEP_ShapeManager {
        /// <summary>
        /// Produces the empty manager that Clone fills.
        /// </summary>
        private readonly IXEP_Resolver<IXEP_ShapeManager> m_res;
        
        public XEP_ShapeManager(IXEP_Resolver<IXEP_ShapeManager> res,
                                IXEP_Resolver<IXEP_Shape> resolver) : base(resolver) {
            m_res = res;
            // The same values Clear restores, so a new manager and a cleared one look the same.
            CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
            MemberType = XEP_eMemberType.eUndefined;
        }
        #region IXEP_DrawManager
        /// <summary>
        /// Fills a newly resolved manager with a clone of each shape, keyed by the clone's ID, then
        /// copies both type values.
        /// </summary>
        public object Clone() {
            var c_clone = m_res.Resolve();
            foreach (var item in Items.Values) {
                var c_item = (item as ICloneable).Clone() as IXEP_Shape;
                c_clone.Items.Add(c_item.ID, c_item);
            }
            c_clone.CrossSectionType = CrossSectionType; 
            c_clone.MemberType = MemberType;
            return c_clone;
        }

        /// <summary>
        /// Resets the two type values as well as the items.
        /// </summary>
        public override void Clear() {
            base.Clear();
            CrossSectionType = XEP_eCrossSectionType.eUnrecognized;
            MemberType = XEP_eMemberType.eUndefined;
        }

        #endregion
        #region IXEP_ShapeManager
        public XEP_eCrossSectionType CrossSectionType { get; set; }
        public XEP_eMemberType MemberType { get; set; }
        /// <summary>
        /// The key ID is set before Create, so the shape is built already carrying compID.
        /// </summary>
        public void SetPolygon(int compID, IXEP_Polygon2D poly, string material) {
            var c_shape = m_resolver.Resolve();
            c_shape.Key.ID = compID;
            c_shape.Create(poly, material);
            Items[compID] = c_shape;
        }
        #endregion
    }
}
