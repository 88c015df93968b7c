/*
 * Orientation for shapes with no recognized orientation. It equals any other none orientation,
 * ignores XML on read, and always writes an Icon element with Orientation set to None.
 */
using ZalraVan.Model.Abstract.CrossSection;
using System.Xml.Linq;

namespace ZalraVan.Model.Concrete.CrossSection.Orientations {
    public class XEP_ShapeOrientationNone : IXEP_ShapeOrientationNone {
        #region public
        /// <summary>
        /// Same names as XEP_ShapeOrientationBase, so every orientation kind shares one XML form.
        /// </summary>
        private const string c_xmlCssOrientation = "Icon";
        private const string c_xmlCssOrientationAtt = "Orientation";
        private const string c_xmlCssOrientationNone = "None";

        #endregion
        #region IXEP_ShapeOrientation
        /// <summary>
        /// Carries no value, so any two instances are equal; null or a typed orientation gives
        /// false.
        /// </summary>
        public bool IsSame(IXEP_ShapeOrientation other) {
            return other is XEP_ShapeOrientationNone;
        }

        /// <summary>
        /// Nothing to restore, because the written attribute is always the constant None.
        /// </summary>
        public void ReadXmlElement(System.Xml.Linq.XElement elementXml) {
            //empty
        }

        public System.Xml.Linq.XElement CreateXmlElement() {
            XElement c_cssIconXml = new XElement(c_xmlCssOrientation,
                new XAttribute(c_xmlCssOrientationAtt, c_xmlCssOrientationNone)
                );
            return c_cssIconXml;
        }

        #endregion
    }
}
