/*
 * Converts a project model to and from an XML document made of container elements. Each container
 * holds a table of obj rows whose property children are named p0, p1 and so on after their column
 * position in a definition table. For export, the first constructor builds an empty document, and
 * write fills the definition tables in m_defProject before walking their containers in order. Each
 * container goes to a writer method chosen by its class id; some writers store the row ids they
 * assign back on the model objects so later rows can refer to them. For import, the second
 * constructor wraps a loaded document, and read loads the definition file beside it, then calls
 * readDef and readData.
 */
using System;
using System.Resources;
using System.Xml;
using System.Text;
using System.Collections.Generic;
using System.Globalization;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.DBC;
using WELBENEX.Structure;
using WELBENEX.Structure.Steel;
using WELBENEX.Structure.AddData;

namespace WELBENEX.Export {
    internal sealed partial class DataParser:DefParser {
        private const Char UNSUPPORTET_CHAR = '-';
        private const Char DEFAULT_CHAR = '_';

        /// <summary>
        /// Project model the writers read from; with the reading constructor it starts as a fresh
        /// instance, and read returns it.
        /// </summary>
        private readonly ProjectInfo m_data;
        /// <summary>
        /// Document being built for export, or the document passed in for reading; read derives the
        /// definition file path from its BaseURI.
        /// </summary>
        private readonly XmlDocument m_doc;
        /// <summary>
        /// Maps a prefix to the same namespace URI that writeDataProject sets as the default
        /// namespace attribute on the project element.
        /// </summary>
        private readonly XmlNamespaceManager m_namespaceMgr;
        /// <summary>
        /// Both constructors set this to a '.' decimal separator and no group separator, so 1234.5
        /// is formatted as "1234.5" rather than "1,234.5" or "1234,5".
        /// </summary>
        private readonly NumberFormatInfo m_numFormat = new NumberFormatInfo();
        /// <summary>
        /// Resolves localized report message strings from the resources embedded in this class's
        /// assembly, under the given base name.
        /// </summary>
        private readonly ResourceManager m_resManager =
            new ResourceManager("WELBENEX.WELBENEX.Export.ReportMessages", typeof(DataParser).Assembly);

        /// <summary>
        /// Export constructor: passes the project and the action to the base parser, then prepares
        /// an empty document that write fills.
        /// </summary>
        public DataParser(ProjectInfo _data, ExportMgr.ActionType _action)
            : base(_data, _action) {

            m_data = _data;
            m_doc = new XmlDocument();
            // The declaration must come before the root element, so it is appended first; its
            // encoding is the header name of .NET's UTF-16 encoding.
            m_doc.AppendChild(m_doc.CreateXmlDeclaration("1.0", Encoding.Unicode.HeaderName, null));
            m_namespaceMgr = new XmlNamespaceManager(m_doc.NameTable);
            m_namespaceMgr.AddNamespace("tortetra", "http://www.tortetra.cz");
            m_numFormat.NumberDecimalSeparator = ".";
            m_numFormat.NumberGroupSeparator = "";
        }

        /// <summary>
        /// Import constructor: wraps an already loaded document and starts from an empty project
        /// object that read fills.
        /// </summary>
        public DataParser(XmlDocument _doc) {
            m_data = new ProjectInfo();
            m_doc = _doc;
            m_namespaceMgr = new XmlNamespaceManager(m_doc.NameTable);
            m_namespaceMgr.AddNamespace("tortetra", "http://www.tortetra.cz");
            m_numFormat.NumberDecimalSeparator = ".";
            m_numFormat.NumberGroupSeparator = "";
        }

        /// <summary>
        /// Loads the companion definition file, reads the definitions and then the data, and
        /// returns m_data, which is the same object on every call.
        /// </summary>
        public ProjectInfo read() {
            var defdoc = new XmlDocument();
            // For a data document loaded from ".../Hall.xml" this opens ".../Hall.xml.def", the
            // pattern writeDataProject uses by default for the def link.
            String defName = m_doc.BaseURI + ".def";
            defdoc.Load(defName);

            // Definitions are read before data, in the same order in which write produces them.
            readDef(defdoc);
            readData();

            return m_data;
        }

        /// <summary>
        /// Writes the definition tables first, because writeDataProject walks m_defProject and
        /// expects it to be filled by writeDefProject. Numbers are written with the invariant
        /// culture, whatever the machine's regional settings.
        /// </summary>
        public void write(String _specialDefFileName) {
            // Saves the caller's culture so it can be restored once the thread has been switched
            // to the invariant culture.
            CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            try {
                writeDefProject();
                writeDataProject(_specialDefFileName);
            }
            finally {
                // Restoring in finally keeps the caller's culture even when one of the writers
                // throws part way through.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        /// <summary>
        /// Exposes the document being built or read; after write it holds the declaration and the
        /// project element with all containers.
        /// </summary>
        public XmlDocument document { get { return m_doc; } }


        #region Write methods **********************************************************

        /// <summary>
        /// Builds the project root element with its def link and then appends one container element
        /// per definition container. Containers are taken in m_defProject order, so writers that
        /// read row indexes stored by earlier writers depend on that order.
        /// </summary>
        private void writeDataProject(String _specialDefFileName) {
            XmlElement projectTable = m_doc.CreateElement("project");
            XmlElement linkTable = m_doc.CreateElement("def");

            // Written as a plain attribute; the elements themselves are created without a
            // namespace.
            projectTable.SetAttribute("xmlns", "http://www.tortetra.cz");

            // With no special name, the link is the project name plus ".xml.def"; for project
            // "Hall" the uri becomes "Hall.xml.def". A given name is written unchanged.
            if (_specialDefFileName == null) {
                String linkName = String.Format("{0}{1}", m_data.project, ".xml.def");
                linkTable.SetAttribute("uri", linkName);
            }
            else {
                linkTable.SetAttribute("uri", _specialDefFileName);
            }

            projectTable.AppendChild(linkTable);
            m_doc.AppendChild(projectTable);

            // Each class id maps to exactly one writer, and the continue after each call stops the
            // checks below from running for that container.
            for (int i = 0; i < m_defProject.getCount(); ++i) {
                DefContainer container = m_defProject.getContainerByIndex(i);

                if (TortetraSymbolsDef.CONTAINER_PROJECT == container.clsId) {
                    writeProjectContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LAYER == container.clsId) {
                    writeLayerContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_MATERIAL == container.clsId) {
                    // Do not export whole material library
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_CROSSSECTION == container.clsId) {
                    writeCssContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_NODE == container.clsId) {
                    writeNodeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_POINTSUPPORTNODE == container.clsId) {
                    writeSupportPointInNode(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_BEAM == container.clsId) {
                    writeBeamContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_ARBITRARYBEAM == container.clsId) {
                    writeArbitryProfileContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_HINGE == container.clsId) {
                    writeHingeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LINESUPPORTLINE == container.clsId) {
                    writeSupportLineOnBeam(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_POINTONSUPPORTBEAM == container.clsId) {
                    writeSupportPointOnBeam(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_HINGE2DMEMBERS == container.clsId) {
                    writeHingeOn2dMemberContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_SURFACE == container.clsId) {
                    writeSurfaceContainer(container, projectTable);
                    continue;
                }
                
                if (TortetraSymbolsDef.CONTAINER_OPENING == container.clsId) {
                    writeOpeningContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_SUBREGION == container.clsId) {
                    writeSubRegion(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_HAUNCH == container.clsId) {
                    writeHaunch(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_INTERNALEDGE == container.clsId) {
                    writeInternalEdgeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LINESUPPORTEDGE == container.clsId) {
                    writeSupportLineOnEdge(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADGROUP == container.clsId) {
                    writeLoadGroupContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADCASE == container.clsId) {
                    writeLoadCaseContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADCOMBINATION == container.clsId) {
                    writeLoadCombinationContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEFORCELINE == container.clsId) {
                    writeLineForceLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEFORCEFREE == container.clsId) {
                    writeLineForceFreeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEFORCEEDGE == container.clsId) {
                    writeLineForceEdgeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTEDGE == container.clsId) {
                    writeLineMomentEdgeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEMOMENTLINE == container.clsId) {
                    writeLineMomentLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINEROTATIONLINE == container.clsId) {
                    writeLineRotationLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINETHERMALLINE == container.clsId) {
                    writeThermalLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADLINETRANSLATIONLINE == container.clsId) {
                    writeLineTranslationLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEFREE == container.clsId) {
                    writePointForceFreeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTFORCELINE == container.clsId) {
                    writePointForceLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTFORCEPOINT == container.clsId) {
                    writePointForcePointContainer(container, projectTable);
                    continue;
                }
                
                if (TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTFREE == container.clsId) {
                    writePointMomentFreeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTLINE == container.clsId) {
                    writePointMomentLineContainer(container, projectTable);
                    continue;
                }
                
                if (TortetraSymbolsDef.CONTAINER_LOADPOINTMOMENTPOINT == container.clsId) {
                    writePointMomentPointContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTROTATIONLINE == container.clsId) {
                    writePointRotationLineContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADPOINTTRANSLATIONLINE == container.clsId) {
                    writePointTranslationLineContainer(container, projectTable);
                    continue;
                }

//------------SURFACE LOADS-----------------S
                
                if (TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCEFREE == container.clsId) {
                    writeSurfaceForceFreeContainer(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_LOADSURFACEFORCESURFACE == container.clsId) {
                    writeSurfaceForceSurfaceContainer(container, projectTable);
                    continue;
                }
                
                if (TortetraSymbolsDef.CONTAINER_LOADSURFACETHERMALSURFACE == container.clsId) {
                    writeSurfaceThermalSurfaceContainer(container, projectTable);
                    continue;
                }


//------------SURFACE LOADS-----------------E

                if (TortetraSymbolsDef.CONTAINER_SCAFFOLDATTR == container.clsId) {
                    writeScaffoldAttributes(container, projectTable);
                    continue;
                }

                if (TortetraSymbolsDef.CONTAINER_UCS == container.clsId) {
                    writeUcsContainer(container, projectTable);
                    continue;
                }
                
                // An unknown class id does not stop the export; the container is left out and only
                // a warning is logged.
                LogDefs.logger.Warn("WELBENEX try write unknow/not implemented container:" + container.clsId);
            }

            m_doc.AppendChild(projectTable);
        }

        /// <summary>
        /// Writes the single-row project information table. The precondition requires the
        /// destination to be the project root element.
        /// </summary>
        private void writeProjectContainer(DefContainer _src, XmlElement _dst) {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            var containerTable = m_doc.CreateElement("container");
            var cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            // The "B" format writes the container GUID inside braces, as
            // {xxxxxxxx-xxxx-xxxx-xxxx-xxxxxxxxxxxx}.
            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            // Only the first table of the container definition is written.
            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            row = m_doc.CreateElement("obj");
            // A project has a single row, so its id is fixed at "1".
            row.SetAttribute("id", "1");

            for (int col = 0; col < tableDef.getPropCount(); ++col) {
                DefProperty colDef = tableDef.getPropByIndex(col);
                // Column elements are named after their position in the definition, not the
                // property id, so the third column becomes "p2".
                String sData = String.Format("{0}{1:D}", "p", col);
                data = m_doc.CreateElement(sData);

                // Columns whose property id matches none of the branches still get an element, but
                // without a v attribute.
                if (TortetraSymbolsDef.P_PROJECT_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.project);
                }
                else if (TortetraSymbolsDef.P_PART_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.part);
                }
                else if (TortetraSymbolsDef.P_AUTHOR_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.author);
                }
                else if (TortetraSymbolsDef.P_DATE_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.date);
                }
                else if (TortetraSymbolsDef.P_PRJDESCRIPTION_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.description);
                }
                else if (TortetraSymbolsDef.P_PRJFILEPATH_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.filePath);
                }
                else if (TortetraSymbolsDef.P_PRJFILENAME_PROP == colDef.id) {
                    data.SetAttribute("v", m_data.fileName);
                }

                row.AppendChild(data);

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        /// <summary>
        /// Writes one obj row per layer, with the layer name as nm and one p element per definition
        /// column.
        /// </summary>
        private void writeLayerContainer(DefContainer _src, XmlElement _dst) {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            var containerTable = m_doc.CreateElement("container");
            var cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i = 0; i < m_data.layers.Count; i++) {
                Layer layer = m_data.layers[i];

                row = m_doc.CreateElement("obj");
                // The row id is the stored index plus position plus one: a layer with index 0 at
                // position 2 gets id 3.
                int index = layer.index + i + 1;
                row.SetAttribute("id", index.ToString());
                // The assigned id is stored back on the layer so that later references to the
                // layer can use it.
                layer.index = index;
                row.SetAttribute("nm", layer.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col) {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", "p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id) {
                        data.SetAttribute("v", layer.name);
                    }
                    else if (TortetraSymbolsDef.P_DESCRIPTION_PROP == colDef.id) {
                        data.SetAttribute("v", layer.description);
                    }
                    else if (TortetraSymbolsDef.P_STRUCTALMODELONLY_PROP == colDef.id) {
                        // Booleans are written as "1" for true and "0" for false.
                        if (layer.structuralModelOnly) {
                            data.SetAttribute("v", "1");
                        }
                        else {
                            data.SetAttribute("v", "0");
                        }
                    }
                    else if (TortetraSymbolsDef.P_CURRENTUSEDACTIVITY_PROP == colDef.id) {
                        if (layer.currentUsedActivity) {
                            data.SetAttribute("v", "1");
                        }
                        else {
                            data.SetAttribute("v", "0");
                        }
                    }

                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        private void writeMaterialContainer(DefContainer _src, XmlElement _dst) {
            throw new Exception("Not impl");
        }

        /// <summary>
        /// Writes one row per cross-section. Catalog data comes from the geometric database entry
        /// for the section type, or from the section's own map for rectangles. The parameter column
        /// holds a nested sub-table of rows.
        /// </summary>
        private void writeCssContainer(DefContainer _src, XmlElement _dst) {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            XmlElement containerTable = m_doc.CreateElement("container");
            XmlElement cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i = 0; i < m_data.crossSections.Count; i++) {
                CrossSection css = m_data.crossSections[i];

                // Looks up the catalog entry for the section type; the rectangle branches below
                // use crossSectionMap instead of this item.
                GeometricCssDb.CssItem item = GeometricCssDb.getCssItem(css.cssType);
                row = m_doc.CreateElement("obj");

                // A stored index of -1 means none was assigned: position 0 then gets id 1. A
                // section with index 5 at position 2 gets id 7.
                int index = -1;
                if (css.index != -1) {
                    index = css.index + i;
                }
                else {
                    index = i + 1;
                }

                // For the UpdateSGB action the row is written without an id attribute, and the
                // section's stored index is left as it was.
                if (m_action != ExportMgr.ActionType.UpdateSGB) {
                    row.SetAttribute("id", index.ToString());
                    // writeArbitryProfileContainer later writes this stored index as the
                    // cross-section reference of a profile.
                    css.index = index;
                }

                row.SetAttribute("nm", css.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col) {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", "p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id) {
                        data.SetAttribute("v", css.name);
                    }
                    else if (TortetraSymbolsDef.P_ESAGUID_PROP == colDef.id) {
                        // An empty GUID leaves the element without a v attribute instead of
                        // writing a zero GUID.
                        if (css.guid != Guid.Empty) {
                            data.SetAttribute("v", css.guid.ToString(@"B"));
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_CATALOGID_PROP == colDef.id) {
                        // Rectangles take catalog id, catalog item and type from their own
                        // cross-section map; every other type uses the database entry.
                        if (css.cssType == Css.rectangle) {
                            data.SetAttribute("v", css.crossSectionMap.esaCatalogId);
                        }
                        else {
                            data.SetAttribute("v", item.catalogId);
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_CATALOGITEM_PROP == colDef.id) {
                        if (css.cssType == Css.rectangle) {
                            data.SetAttribute("v", css.crossSectionMap.esaCatalogItem.ToString());
                        }
                        else {
                            data.SetAttribute("v", item.catalogItem.ToString());
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_TYPE_PROP == colDef.id) {
                        if (css.cssType == Css.rectangle) {
                            string type = css.cssType.ToString();
                            // Writes the enum member name with any underscores turned into spaces.
                            data.SetAttribute("v", type.Replace(Convert.ToChar("_"), ' '));
                        }
                        else {
                            data.SetAttribute("v", item.type);
                        }
                    }
                    else if (TortetraSymbolsDef.P_ESA_PARAMETRS_PROP == colDef.id) {
                        // Builds the nested parameter rows. Row 0 always carries the material: the
                        // "_MATERIAL_" marker in p0 and the material name and catalog id as n and
                        // i on p1. Rows 1 and up follow.
                        int pCount = 0;
                        XmlElement r = m_doc.CreateElement("row");
                        XmlElement d = null;
                        r.SetAttribute("id", pCount.ToString());
                        String cols = String.Format("{0}{1:D}", "p", 0);
                        d = m_doc.CreateElement(cols);
                        d.SetAttribute("v", "_MATERIAL_");
                        r.AppendChild(d);
                        cols = String.Format("{0}{1:D}", "p", 1);
                        d = m_doc.CreateElement(cols);
                        d.SetAttribute("n", css.material.esaMaterial);
                        d.SetAttribute("i", css.material.esaCatalogId.ToString());
                        r.AppendChild(d);
                        data.AppendChild(r);

                        // A rectangle gets one extra row with id 1, holding the "_ROLLED_SECTION_"
                        // marker in p0 and its section reference in p4.
                        if (css.cssType == Css.rectangle) {
                            ++pCount;
                            r = m_doc.CreateElement(@"row");
                            r.SetAttribute(@"id", pCount.ToString());
                            cols = String.Format(@"{0}{1:D}", @"p", 0);
                            d = m_doc.CreateElement(cols);
                            d.SetAttribute("v", "_ROLLED_SECTION_");
                            r.AppendChild(d);
                            cols = String.Format("{0}{1:D}", "p", 4);
                            d = m_doc.CreateElement(cols);
                            // The reference joins section name and catalog item with a bar, e.g.
                            // "name|12".
                            d.SetAttribute("v", String.Format("{0}|{1}", css.crossSectionMap.esaSectionName,
                                css.crossSectionMap.esaCatalogItem.ToString()));
                            r.AppendChild(d);
                            data.AppendChild(r);

                        }
                        else {
                            // Other types get one row per parameter name, with the name in p0 and
                            // the section's value for it in p3; two parameters give rows 1 and 2
                            // after the material row 0.
                            for (int j = 0; j < item.paramSet.GetLength(0); ++j) {
                                ++pCount;
                                r = m_doc.CreateElement(@"row");
                                r.SetAttribute(@"id", pCount.ToString());
                                cols = String.Format(@"{0}{1:D}", @"p", 0);
                                d = m_doc.CreateElement(cols);
                                d.SetAttribute("v", item.paramSet[j]);
                                r.AppendChild(d);
                                cols = String.Format(@"{0}{1:D}", @"p", 3);
                                d = m_doc.CreateElement(cols);
                                // The value is formatted with m_numFormat rather than the current
                                // culture.
                                d.SetAttribute("v", Convert.ToString(css.getValByName(item.paramSet[j]), m_numFormat));
                                r.AppendChild(d);
                                data.AppendChild(r);
                            }
                        }
                    }

                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        /// <summary>
        /// Writes one row per arbitrary profile, naming the referenced member's cross-section and
        /// writing nested reference and span sub-tables.
        /// </summary>
        private void writeArbitryProfileContainer(DefContainer _src, XmlElement _dst) {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            XmlElement containerTable = m_doc.CreateElement("container");
            XmlElement cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString(@"B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i = 0; i < m_data.arbitraryProfils.Count; i++) {
                ArbitraryProfile arbyP = m_data.arbitraryProfils[i];

                row = m_doc.CreateElement("obj");

                // Ids here are always position plus one, and nothing is stored back on the
                // profile.
                int index = i + 1;
                row.SetAttribute(@"id", index.ToString());
                row.SetAttribute(@"nm", arbyP.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col) {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", @"p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id) {
                        data.SetAttribute("v", arbyP.name);
                    }
                    else if (TortetraSymbolsDef.P_ESA_COORDEFINE_PROP == colDef.id) {
                        // The coordinate definition enum is written as its numeric byte value, not
                        // its name.
                        data.SetAttribute("v", ((Byte)arbyP.coorDefinition).ToString());
                    }
                    else if (TortetraSymbolsDef.P_CSSREF_PROP == colDef.id) {
                        // Uses the index stored on the cross-section object by writeCssContainer,
                        // so that container must come earlier in the definition order for the id
                        // to match.
                        data.SetAttribute("i", arbyP.refMember.crossSection.index.ToString());
                        // Formatting with an empty second argument gives the name followed by " -
                        // ", e.g. "IPE200 - ".
                        String name = string.Format("{0} - {1}", arbyP.refMember.crossSection.name, @"");
                        data.SetAttribute("n", name);
                    }
                    else if (TortetraSymbolsDef.P_REFTABLE_PROP == colDef.id) {
                        // The reference sub-table gets a one-element list wrapping the profile's
                        // reference member, laid out by the column's sub-table definition.
                        List<CommonRef> listRef = new List<CommonRef>();
                        listRef.Add(new CommonRef(arbyP.refMember));
                        writeReferenceTable(ref data, listRef, colDef.subTable);
                    }
                    else if (TortetraSymbolsDef.P_SPANSTABLE_PROP == colDef.id) {
                        // Span rows are written by writeSpanTable using the sub-table definition
                        // attached to this column.
                        writeSpanTable(ref data, arbyP.spans, colDef.subTable);
                    }

                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        /// <summary>
        /// Writes one row per nut with its name and dimensions; ids follow the same index plus
        /// position plus one rule as layers.
        /// </summary>
        private void writeNutContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            XmlElement containerTable = m_doc.CreateElement("container");
            XmlElement cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);  

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i=0; i<m_data.nuts.Count; i++)
            {
                Nut nut = m_data.nuts[i];

                row = m_doc.CreateElement("obj");
                int index = nut.index + i + 1;
                row.SetAttribute("id", index.ToString());
                // Stores the assigned id back on the nut, as the layer writer does.
                nut.index = index;
                row.SetAttribute("nm", nut.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col)
                {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", "p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id)
                    {
                        data.SetAttribute("v", nut.name);
                    }
                    else if (TortetraSymbolsDef.P_DIAMETER_PROP == colDef.id)
                    {
                        // ToString uses the current culture, which is invariant only while write
                        // is running, so numbers keep a '.' separator.
                        data.SetAttribute("v", nut.diameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_DIAGONAL_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", nut.diagonalDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_HEIGHT_PROP == colDef.id)
                    {
                        data.SetAttribute("v", nut.height.ToString());
                    }
                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        /// <summary>
        /// Writes one row per washer with name, inner and outer diameters and thickness, using the
        /// same id rule and write-back as nuts.
        /// </summary>
        private void writeWasherContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            XmlElement containerTable = m_doc.CreateElement("container");
            XmlElement cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i = 0; i < m_data.washers.Count; i++)
            {
                Washer washer = m_data.washers[i];

                row = m_doc.CreateElement("obj");
                int index = washer.index + i + 1;
                row.SetAttribute("id", index.ToString());
                washer.index = index;
                row.SetAttribute("nm", washer.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col)
                {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", "p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id)
                    {
                        data.SetAttribute("v", washer.name);
                    }
                    else if (TortetraSymbolsDef.P_INTERNAL_DIAMETER_PROP == colDef.id)
                    {
                        // Like the nut values, these use the current culture; outside write they
                        // could be written with a comma separator.
                        data.SetAttribute("v", washer.internalDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_EXTERNAL_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", washer.externalDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_STEEL_THICKNESS_PROP == colDef.id)
                    {
                        data.SetAttribute("v", washer.thickness.ToString());
                    }
                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        /// <summary>
        /// Writes one row per bolt with its name, hole, head and area values and diameter, using
        /// the same id rule and write-back as nuts and washers.
        /// </summary>
        private void writeBoltContainer(DefContainer _src, XmlElement _dst)
        {
            DBCCond.Require(_dst.Name == "project", "invalid tag");
            XmlElement containerTable = m_doc.CreateElement("container");
            XmlElement cssTable = m_doc.CreateElement("table");
            XmlElement row = null;
            XmlElement data = null;

            containerTable.SetAttribute("id", _src.id.ToString("B"));
            containerTable.SetAttribute("t", _src.clsId.ToString());

            DefTable tableDef = _src.getTableByIndex(0);

            cssTable.SetAttribute("id", tableDef.id.ToString());
            cssTable.SetAttribute("t", tableDef.progId);

            for (int i = 0; i < m_data.bolt.Count; i++)
            {
                Bolt bolt = m_data.bolt[i];

                row = m_doc.CreateElement("obj");
                int index = bolt.index + i + 1;
                row.SetAttribute("id", index.ToString());
                // Stores the assigned id on the bolt so later references can use it.
                bolt.index = index;
                row.SetAttribute("nm", bolt.name);

                for (int col = 0; col < tableDef.getPropCount(); ++col)
                {
                    DefProperty colDef = tableDef.getPropByIndex(col);
                    String sData = String.Format("{0}{1:D}", "p", col);
                    data = m_doc.CreateElement(sData);

                    if (TortetraSymbolsDef.NAME_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.name);
                    }
                    else if (TortetraSymbolsDef.P_BORE_HOLE_PROP == colDef.id)
                    {
                        // Each bolt value is formatted with the current culture, which write sets
                        // to invariant.
                        data.SetAttribute("v", bolt.boreHole.ToString());
                    }
                    else if (TortetraSymbolsDef.P_BOLTKEY_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.boltKeyDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_HEAD_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.headDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_DIAGONAL_HEAD_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.diagonalHeadDiameter.ToString());
                    }
                    else if (TortetraSymbolsDef.P_HEAD_HEIGHT_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.headHeight.ToString());
                    }
                    else if (TortetraSymbolsDef.P_GROSS_CROSSSECTION_AREA_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.grossCrossSectionArea.ToString());
                    }
                    else if (TortetraSymbolsDef.P_TENSILE_STRESS_AREA_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.tensileStressArea.ToString());
                    }
                    else if (TortetraSymbolsDef.P_BOLT_DIAMETER_PROP == colDef.id)
                    {
                        data.SetAttribute("v", bolt.diameter.ToString());
                    }
                    row.AppendChild(data);
                }

                cssTable.AppendChild(row);
            }

            containerTable.AppendChild(cssTable);
            _dst.AppendChild(containerTable);
        }

        private void writeBackingPlateContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeBoltAssemblyContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception("NotImpl");
        }

        private void writeBoltArrayContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeCadHaunchContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeCleatContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeEndPlateContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeFlangeWidenersContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writePinBoltsContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeShearIronContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeSteelConnectionContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeSteelHaunchContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception(@"NotImpl");
        }

        private void writeStiffenerContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception("NotImpl");
        }

        private void writeWebdoublerContainer(DefContainer _src, XmlElement _dst)
        {
            throw new Exception("NotImpl");
        }

        #endregion
    }
}
