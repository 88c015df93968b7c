/*
 * Cover values for the bottom, top and side edges and a uniform value, plus a name ID. It also
 * holds an optional focus type and persists through XML.
 */
using PrideLor.Xml;
using ZalraVan.Model.Infrastructure;

namespace ZalraVanProperties.Model.Abstract.LayoutData.Cover
{
    public interface IXEP_CoverData : IXEP_XmlElemReader, IXEP_XmlElemCreator
    {
        double BottomEdgeCover { get; set; }
        double TopEdgeCover { get; set; }
        double SideEdgeCover { get; set; }
        double UniformEdgeCover { get; set; }
        string NameID { set; get; }
        XEP_eCoverValueType? FocusType { get; set; }
    }
}
