/*
 * Orientation for T-shaped sections. Its enum value comes either from the injected recognizer
 * working on a polygon or from an XML attribute, with eNone as the fallback instead of eUndefined.
 * Comparison matches only another T orientation with the same value.
 */
using PrideLor.Xml;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Implementation.ShapeRecognition;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;

namespace ZalraVan.Model.Concrete.CrossSection.Orientations {
    public class XEP_ShapeOrientation4T : XEP_ShapeOrientationBase<XEP_eShapeOrientation>, IXEP_ShapeOrientation4T {
        private readonly IXEP_ShapeOrientationRecognizer m_shapeRecognizer;

        public XEP_ShapeOrientation4T(IXEP_ShapeOrientationRecognizer shapeReco) { 
            m_shapeRecognizer = shapeReco;
        }

        /// <summary>
        /// Another class, or null, gives false; the cast runs only after the type test passes.
        /// </summary>
        public override bool IsSame(IXEP_ShapeOrientation other) {
            bool c_isSame = other is XEP_ShapeOrientation4T;
            if (c_isSame) {
                return Orientation == (other as XEP_ShapeOrientation4T).Orientation;
            }
            return c_isSame;
        }

        /// <summary>
        /// Clears to eNone first, so a null element does not keep a stale value; eNone is also
        /// given to AttributeAsEnum.
        /// </summary>
        public override void ReadXmlElement(System.Xml.Linq.XElement elementXml) {
            Orientation = XEP_eShapeOrientation.eNone;
            if (elementXml != null) {
                Orientation = elementXml.AttributeAsEnum(c_xmlCssOrientationAtt, XEP_eShapeOrientation.eNone);
            }
        }

        /// <summary>
        /// Replaces whatever ReadXmlElement set with the recognizer's verdict on the polygon.
        /// </summary>
        public void CreateFrom(IXEP_Polygon2D polygon) {
            Orientation = m_shapeRecognizer.RecognizeTShapeOrientation(polygon);
        }
    }
}
