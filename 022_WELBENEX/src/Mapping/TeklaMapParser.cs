/*
 * Reads and writes the Tekla variant of a mapping database through the XML document held by the
 * base MapDbParser in m_doc. Reading walks Database/CrossSectionsMapping or
 * Database/MaterialsMapping and turns each matching child element into a Tekla mapping object with
 * its Tekla fields. The base class then fills the shared fields from the same element. Writing
 * builds the container element from a list and attaches it under Database, and the Tekla child
 * names written are the ones the readers look for.
 */
using WELBENEX.Tools.DBC;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace WELBENEX.Mapping
{
    public class TeklaMapParser : MapDbParser
    {

        public TeklaMapParser() : base() { }
        public TeklaMapParser(string _file) : base(_file) { }
        public TeklaMapParser(Stream _stream) : base(_stream) { }

        public List<CrossSectionMapImpl> readCssContainer()
        {
            List<CrossSectionMapImpl> mapCssList = new List<CrossSectionMapImpl>();

            // The path is relative to the document, so the root element must be Database; without
            // the container the result is an empty list.
            XmlElement eleCssContainer = m_doc.SelectSingleNode("Database/CrossSectionsMapping") as XmlElement;
            if (eleCssContainer != null)
            {
                // ChildNodes also yields text and comment nodes; the as-cast skips them, and
                // elements with other names are ignored.
                foreach (var child in eleCssContainer.ChildNodes)
                {
                    var eleChild = child as XmlElement;
                    if (eleChild != null)
                    {
                        if (eleChild.Name == "CrossSection")
                        {
                            CrossSectionMapImpl cssMap = readCrossSection(eleChild);
                            mapCssList.Add(cssMap);
                        }
                    }
                }
            }
            return mapCssList;
        }

        public List<MaterialMapImpl> readMtrlContainer()
        {
            List<MaterialMapImpl> mapMtrlList = new List<MaterialMapImpl>();

            XmlElement eleCssContainer = m_doc.SelectSingleNode("Database/MaterialsMapping") as XmlElement;
            if (eleCssContainer != null)
            {
                foreach (var child in eleCssContainer.ChildNodes)
                {
                    var eleChild = child as XmlElement;
                    if (eleChild != null)
                    {
                        if (eleChild.Name == "Material")
                        {
                            MaterialMapImpl mtrlMap = readMaterial(eleChild);
                            mapMtrlList.Add(mtrlMap);
                        }
                    }
                }
            }
            return mapMtrlList;
        }

        private MaterialMapImpl readMaterial(XmlElement _src)
        {
            MaterialMapImpl matrl = new TeklaMaterialMap();
            DBCCond.Require(_src.Name == "Material", "Invalid tag");

            // A missing or non-numeric id attribute makes Convert.ToUInt32 throw FormatException,
            // and a negative one throws OverflowException.
            string strId = _src.GetAttribute("id");
            matrl.id = Convert.ToUInt32(strId);

            foreach (var child in _src.ChildNodes)
            {
                var eleChild = child as XmlElement;
                if (eleChild != null)
                {
                    // If there are several TeklaMaterial children, the last one's text wins.
                    if (eleChild.Name == "TeklaMaterial")
                        (matrl as TeklaMaterialMap).teklaName = eleChild.InnerText;
                }
            }
            // Tekla fields are read first; the base class then reads the common fields from the
            // same element into the same object.
            base.readMaterial(_src, ref matrl);
            return matrl;
        }

        private CrossSectionMapImpl readCrossSection(XmlElement _src)
        {
            CrossSectionMapImpl cssMap = new TeklaCrossSection();
            foreach (var child in _src.ChildNodes)
            {
                var eleChild = child as XmlElement;
                if (eleChild != null)
                {
                    // TeklaType text must parse as an Int32; otherwise Convert.ToInt32 throws and
                    // the whole read aborts.
                    if (eleChild.Name == "TeklaName")
                        (cssMap as TeklaCrossSection).teklaName = eleChild.InnerText;
                    else if (eleChild.Name == "TeklaType")
                        (cssMap as TeklaCrossSection).teklaType = Convert.ToInt32(eleChild.InnerText);
                }
            }
            base.readCrossSection(_src, ref cssMap);
            return cssMap;
        }

        public void writeCssContainer(List<CrossSectionMapImpl> _cssList)
        {
            DBCCond.Require(_cssList != null, "Invalid object");

            // The Database root must already exist in m_doc; a null root fails only when there is
            // something to append.
            XmlElement eleRoot = m_doc.SelectSingleNode("Database") as XmlElement;

            XmlElement list = m_doc.CreateElement("CrossSectionsMapping");

            // An empty list adds no container at all, which readCssContainer later reads back as
            // an empty list. Calling this twice adds a second container, but reading takes only
            // the first.
            if (_cssList.Count > 0)
            {
                XmlElement eleCss = null;
                for (int i = 0; i < _cssList.Count; i++)
                {
                    eleCss = writecrossSection(_cssList[i]);
                    list.AppendChild(eleCss);
                }
                eleRoot.AppendChild(list);
            }
        }

        public void writeMtrlContainer(List<MaterialMapImpl> _mtrlList)
        {
            DBCCond.Require(_mtrlList != null, "Invalid object");

            XmlElement eleRoot = m_doc.SelectSingleNode("Database") as XmlElement;

            XmlElement list = m_doc.CreateElement("MaterialsMapping");

            // As with the cross-section writer, an empty list writes nothing.
            if (_mtrlList.Count > 0)
            {
                XmlElement element = null;
                for (int i = 0; i < _mtrlList.Count; i++)
                {
                    element = writeMaterial(_mtrlList[i]);
                    list.AppendChild(element);
                }
                eleRoot.AppendChild(list);
            }
        }

        private XmlElement writecrossSection(CrossSectionMapImpl _css)
        {
            DBCCond.Require(_css != null, "Invalid object");
            // Only TeklaCrossSection entries may be written; any other type fails the
            // precondition.
            DBCCond.Require(_css is TeklaCrossSection, "Invalid object");

            XmlElement eleCss = m_doc.CreateElement("CrossSection");

            XmlElement eleName = m_doc.CreateElement("TeklaName");
            XmlElement eleType = m_doc.CreateElement("TeklaType");
            XmlElement eleMaterial = m_doc.CreateElement("MaterialType");

            eleName.InnerText = ((_css as TeklaCrossSection).teklaName);
            eleType.InnerText = ((_css as TeklaCrossSection).teklaType.ToString());
            eleMaterial.InnerText = (_css as TeklaCrossSection).materialType;

            // The base call gets eleCss before the Tekla children are appended, so anything it
            // adds comes before TeklaName, TeklaType and MaterialType.
            base.writeCrossSetion(_css, eleCss);

            eleCss.AppendChild(eleName);
            eleCss.AppendChild(eleType);
            eleCss.AppendChild(eleMaterial);

            return eleCss;
        }

        private XmlElement writeMaterial(MaterialMapImpl _mtrl)
        {
            DBCCond.Require(_mtrl != null, "Invalid object");
            DBCCond.Require(_mtrl is TeklaMaterialMap, "Invalid object");

            XmlElement eleMat = m_doc.CreateElement("Material");

            XmlElement eleTeklaName = m_doc.CreateElement("TeklaMaterial");
            XmlElement eleMaterial = m_doc.CreateElement("MaterialType");

            eleTeklaName.InnerText = (_mtrl as TeklaMaterialMap).teklaName;
            eleMaterial.InnerText = (_mtrl as TeklaMaterialMap).materialType;

            // Uses the same order as for cross sections: base content first, then TeklaMaterial
            // and MaterialType.
            base.writeMaterial(_mtrl, eleMat);

            eleMat.AppendChild(eleTeklaName);
            eleMat.AppendChild(eleMaterial);

            return eleMat;
        }

    }
}
