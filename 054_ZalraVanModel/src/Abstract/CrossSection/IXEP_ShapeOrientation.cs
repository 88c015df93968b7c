/*
 * An orientation that compares itself with another and round-trips through XML.
 */
using PrideLor.Xml;

namespace ZalraVan.Model.Abstract.CrossSection {
    public interface IXEP_ShapeOrientation: IXEP_XmlElemReader, IXEP_XmlElemCreator{
        bool IsSame(IXEP_ShapeOrientation other);
    }
}
