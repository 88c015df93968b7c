/*
 * Abstract base for shapes that pairs a 2D polygon with a shape key; the constructor creates an
 * empty polygon from XEP_GeometryFactory. ID reads and writes straight through to Key. Derived
 * classes call Copy to give a target its own clones of both the polygon and the key.
 */
using System;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Infrastructure;
using XEP_GeometryUtils.Interfaces;

namespace ZalraVan.Model.Concrete.Shared {
    [Serializable]
    abstract class XEP_ShapeBase {

        #region public
        public XEP_ShapeBase(IXEP_ShapeKey key) {
            Polygon = XEP_GeometryFactory.CreatePolygon2D();
            Key = key;
        }

        public int ID { get {return Key.ID;} set {Key.ID = value;} }
        public IXEP_Polygon2D Polygon { get; set; }
        public IXEP_ShapeKey Key { get; set; }
        #endregion

        #region protected
        protected void Copy(XEP_ShapeBase target) {
            target.Polygon = Polygon.Clone() as IXEP_Polygon2D;
            target.Key = Key.Clone() as IXEP_ShapeKey;
        } 
        #endregion
    }
}
