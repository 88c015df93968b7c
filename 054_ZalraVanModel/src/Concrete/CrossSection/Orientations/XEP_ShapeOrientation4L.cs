/*
 * Orientation for L-shaped sections. Its enum value comes either from the injected recognizer
 * working on a polygon or from an XML attribute. The base class writes it back. Comparison matches
 * only another L orientation with the same value.
 */
using PrideLor.Xml;
using ZalraVan.Model.Abstract.CrossSection;
using XEP_GeometryUtils.Implementation.ShapeRecognition;
using XEP_GeometryUtils.Interfaces;
using XEP_GeometryUtils.Interfaces.ShapeRecognition;

namespace ZalraVan.Model.Concrete.CrossSection.Orientations {
    public class XEP_ShapeOrientation4L : XEP_ShapeOrientationBase<XEP_eShapeOrientation>, IXEP_ShapeOrientation4L {
        private readonly IXEP_ShapeOrientationRecognizer m_shapeRecognizer; 

        public XEP_ShapeOrientation4L(IXEP_ShapeOrientationRecognizer shapeReco) {
            m_shapeRecognizer = shapeReco;
        }

        /// <summary>
        /// Gives false for any other orientation class and for null, because "is" is false for
        /// null, so the cast below never yields null.
        /// </summary>
        public override bool IsSame(IXEP_ShapeOrientation other) {
            bool c_isSame = other is XEP_ShapeOrientation4L;
            if (c_isSame) {
                return Orientation == (other as XEP_ShapeOrientation4L).Orientation;
            }
            return c_isSame;
        }

        /// <summary>
        /// Resets to eUndefined first, so a null element leaves eUndefined rather than the previous
        /// value; AttributeAsEnum also receives eUndefined.
        /// </summary>
        public override void ReadXmlElement(System.Xml.Linq.XElement elementXml) {
            Orientation = XEP_eShapeOrientation.eUndefined;
            if (elementXml != null) {
                Orientation = elementXml.AttributeAsEnum(c_xmlCssOrientationAtt, XEP_eShapeOrientation.eUndefined);
            }
        }

        /// <summary>
        /// eUndefined counts as left, so after ReadXmlElement with a null element IsLeft returns
        /// true.
        /// </summary>
        public bool IsLeft() {
            return Orientation == XEP_eShapeOrientation.eBotLeft || Orientation == XEP_eShapeOrientation.eUndefined;
        }
    

        /// <summary>
        /// Overwrites any value read from XML with what the recognizer derives from the polygon
        /// alone.
        /// </summary>
        public void CreateFrom(IXEP_Polygon2D polygon) {
            Orientation = m_shapeRecognizer.RecognizeLShapeOrientation(polygon);   
        }
    }
}
