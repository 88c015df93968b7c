/*
 * Builds exchange files in the shape the links read. Write lets the library export a project and
 * then calls AddMaterials. AddMaterials patches both the .def schema file and the data file of the
 * same name. The schema gets a material container holding one table of seven properties. The data
 * gets a matching container whose table shares the schema table's generated id and holds one
 * object per distinct material name. Tests also call AddMaterials directly on files that an import
 * produced.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using WELBENEX.Export;
using WELBENEX.Mapping;
using WELBENEX.Structure;

namespace Links.Tests.Tekla
{
    /// <summary>
    /// Writes an exchange project as the engineering application hands it to the links: the
    /// library writes the model, and the application adds its material table (the library itself
    /// never writes materials, it only reads them).
    /// </summary>
    internal static class HostExchangeFile
    {
        public static void Write(ProjectInfo _project, string _fileName)
        {
            ExportMgr.exportToXml(_project, _fileName, ExportMgr.ActionType.ACTION_IMPORT);
            AddMaterials(_fileName, _project.mapMaterials);
        }

        /// <summary>Adds the material table to an exchange file that has none.</summary>
        public static void AddMaterials(string _fileName, IEnumerable<MaterialMapImpl> _materials)
        {
            XmlDocument def = new XmlDocument();
            def.Load(_fileName + ".def");
            string materialContainer = TortetraSymbolsDef.CONTAINER_MATERIAL.ToString("B");
            // If a material container already exists, the call returns without changes, so running
            // it twice on one file adds nothing.
            foreach (XmlElement container in def.DocumentElement.ChildNodes)
            {
                if (container.GetAttribute("clsid") == materialContainer)
                {
                    return;
                }
            }
            // This one id ties the table definition in the .def file to the table in the data
            // file.
            Guid tableId = Guid.NewGuid();

            XmlElement defContainer = Element(def, "def_container", "id", materialContainer, "clsid", materialContainer, "hetero", "no", "library", "no");
            // The size is 2 + 5 = 7: the name, the material type and one column for each steel
            // value.
            XmlElement defTable = Element(def, "def_table", "size", (2 + SteelValues.Length).ToString(), "type", "vertical", "name", "EP_Material.EP_Material.1",
                "progid", "EP_Material.EP_Material.1", "clsid", TortetraSymbolsDef.TABLE_MATERIAL_EC.ToString("B"), "id", tableId.ToString());
            defTable.AppendChild(Element(def, "def_property", "x", "0", "name", "_NAME_", "type", "STRING",
                "id", TortetraSymbolsDef.NAME_PROP.ToString("B"), "flag", "0", "readonly", "no"));
            defTable.AppendChild(Element(def, "def_property", "x", "1", "name", "_MATERIAL_TYPE_", "type", "STRING",
                "id", TortetraSymbolsDef.P_ESA_MATERIAL_TYPE_PROP.ToString("B"), "flag", "0", "readonly", "no"));
            // The value columns get x = 2 … 6, after the name at 0 and the type at 1, in the order
            // of SteelValues.
            for (int i = 0; i < SteelValues.Length; i++)
            {
                defTable.AppendChild(Element(def, "def_property", "x", (i + 2).ToString(), "name", "_VALUE_", "type", "REAL",
                    "id", SteelValues[i].Key.ToString("B"), "flag", "0", "readonly", "no"));
            }
            defContainer.AppendChild(defTable);
            // The material container is prepended, so it stands first among the schema's
            // containers.
            def.DocumentElement.PrependChild(defContainer);
            def.Save(_fileName + ".def");

            XmlDocument data = new XmlDocument();
            data.Load(_fileName);
            // The data container's id uses the braced form of the GUID, while its t attribute uses
            // the default form without braces.
            XmlElement container2 = Element(data, "container", "id", materialContainer, "t", TortetraSymbolsDef.CONTAINER_MATERIAL.ToString());
            XmlElement table = Element(data, "table", "id", tableId.ToString(), "t", "EP_Material.EP_Material.1");
            List<string> written = new List<string>();
            foreach (MaterialMapImpl material in _materials)
            {
                // A repeated material name is written only once, and the first material with that
                // name supplies the object's id.
                if (!written.Contains(material.esaMaterial))
                {
                    written.Add(material.esaMaterial);
                    XmlElement obj = Element(data, "obj", "id", material.esaCatalogId.ToString(), "nm", material.esaMaterial);
                    obj.AppendChild(Element(data, "p0", "v", material.esaMaterial));
                    obj.AppendChild(Element(data, "p1", "v", "Steel"));
                    for (int i = 0; i < SteelValues.Length; i++)
                    {
                        // Invariant culture writes the numbers with a decimal point whatever the
                        // machine's locale.
                        obj.AppendChild(Element(data, "p" + (i + 2), "v", SteelValues[i].Value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
                    }
                    table.AppendChild(obj);
                }
            }
            container2.AppendChild(table);
            // Materials come before the cross-sections that refer to them.
            data.DocumentElement.InsertAfter(container2, data.DocumentElement.FirstChild);
            data.Save(_fileName);
        }

        /// <summary>The values every material of the table carries: mass, E, G, yield and ultimate strength (SI units).</summary>
        public static readonly KeyValuePair<Guid, double>[] SteelValues = {
            new KeyValuePair<Guid, double>(TortetraSymbolsDef.P_UNIT_MASS_PROP, 7850),
            new KeyValuePair<Guid, double>(TortetraSymbolsDef.P_E_MODULUS_PROP, 2.1e11),
            new KeyValuePair<Guid, double>(TortetraSymbolsDef.P_G_MODULUS_PROP, 8.1e10),
            new KeyValuePair<Guid, double>(TortetraSymbolsDef.P_YIELD_STRENGTH_PROP, 2.35e8),
            new KeyValuePair<Guid, double>(TortetraSymbolsDef.P_ULTIMATE_STRENGTH_PROP, 3.6e8) };

        private static XmlElement Element(XmlDocument _doc, string _name, params string[] _attributes)
        {
            // Each new element is created in the root's namespace, so it matches the library's own
            // elements when read back by namespace.
            XmlElement element = _doc.CreateElement(_name, _doc.DocumentElement.NamespaceURI);
            // Attributes come as name, value pairs; an odd count would read past the end of the
            // array.
            for (int i = 0; i < _attributes.Length; i += 2)
            {
                element.SetAttribute(_attributes[i], _attributes[i + 1]);
            }
            return element;
        }
    }
}
