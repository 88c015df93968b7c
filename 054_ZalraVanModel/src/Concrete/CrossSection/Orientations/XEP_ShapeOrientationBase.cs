/*
 * Base for typed orientations. It stores the value in Orientation and writes it as an Icon element
 * whose Orientation attribute holds the value's ToString text. Subclasses supply the comparison
 * and the reading.
 */
using ZalraVan.Model.Abstract.CrossSection;
using System.Xml.Linq;
using PrideLor.Xml;

namespace ZalraVan.Model.Concrete.CrossSection.Orientations {
    public abstract class XEP_ShapeOrientationBase<T> : IXEP_ShapeOrientationBase<T> {
        #region rsc
        /// <summary>
        /// The subclasses read these same names, and XEP_ShapeOrientationNone repeats them.
        /// </summary>
        protected const string c_xmlCssOrientation = "Icon";
        protected const string c_xmlCssOrientationAtt = "Orientation";
        #endregion
        #region IXEP_ShapeOrientation
        public T Orientation { get; set; }
        public abstract bool IsSame(IXEP_ShapeOrientation other);
        /// <summary>
        /// For an enum T this writes the member name, such as eBotLeft, which the subclasses read
        /// back from the same attribute.
        /// </summary>
        public XElement CreateXmlElement() {
            XElement c_cssIconXml = new XElement(c_xmlCssOrientation,
                new XAttribute(c_xmlCssOrientationAtt, Orientation.ToString())
                );
            return c_cssIconXml;
        }
        public abstract void ReadXmlElement(XElement elementXml);
        #endregion
    }
}
