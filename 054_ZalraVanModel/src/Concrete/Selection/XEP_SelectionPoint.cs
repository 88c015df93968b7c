/*
 * A selectable point with a Y/Z position and a diameter, plus the ID and Name it inherits from
 * XEP_IHaveNameID. Clone builds its copy from the injected resolver instead of with new, so the
 * copy is whatever instance the resolver supplies, cast to XEP_SelectionPoint. It then receives
 * this point's ID, Name, position and diameter.
 */
using PrideLor.SharedConcrete;
using ZalraVan.Model.Abstract.Selection;
using XEP_Prism.Interfaces;

namespace ZalraVan.Model.Concrete.Selection {
    class XEP_SelectionPoint : XEP_IHaveNameID, IXEP_SelectionPoint {

        #region fields
        private readonly IXEP_Resolver<IXEP_SelectionPoint> m_res;
        #endregion

        #region ctor.
        public XEP_SelectionPoint(IXEP_Resolver<IXEP_SelectionPoint> res) {
            PositionY = 0d;
            PositionZ = 0d;
            Diameter = 0;
            m_res = res;
        }
        #endregion

        #region IXEP_SelectionPoint - properties
        public double PositionY { get; set; }
        public double PositionZ { get; set; }
        public double Diameter { get; set; }
        #endregion

        #region IXEP_SelectionPoint - public methods
        /// <summary>
        /// The copy gets only plain values and a string reference, so later changes to one point's
        /// coordinates or diameter do not affect the other.
        /// </summary>
        public object Clone() {
            XEP_SelectionPoint t = m_res.Resolve() as XEP_SelectionPoint;
            t.ID = ID;
            t.Name = Name;
            t.PositionY = PositionY;
            t.PositionZ = PositionZ;
            t.Diameter = Diameter;
            return t;
        } 
        #endregion
    }
}
