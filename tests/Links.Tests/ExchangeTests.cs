/*
 * Round-trips structural projects through an XML exchange format. A helper builds a small project
 * with two nodes, a support on the first node, one load group, one load case and a force of -10000
 * in Z on the second node. One test exports a beam with a rectangular section and checks the XML
 * and its companion ".def" file, one checks number formatting under a comma-decimal culture, and
 * one writes a project with the host exchange writer, imports it and compares the read values.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WELBENEX.Export;
using WELBENEX.Geometry;
using WELBENEX.Mapping;
using WELBENEX.Structure;
using WELBENEX.Structure.Loads;
using Xunit;

namespace Links.Tests
{
    public class ExchangeTests
    {
        /// <summary>
        /// Namespace of the exported XML; every element lookup below has to be prefixed with it, or
        /// it finds nothing.
        /// </summary>
        private static readonly XNamespace Ns = "http://www.tortetra.cz";

        private static string TempFile()
        {
            // A new GUID in each name keeps tests from sharing an exchange file.
            return Path.Combine(Path.GetTempPath(), "welbenex-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        private static ProjectInfo NodesAndLoads()
        {
            ProjectInfo project = new ProjectInfo();
            project.project = "Hall";
            Node n1 = project.addNode(new Point(0, 0, 0));
            Node n2 = project.addNode(new Point(6, 0, 3));
            project.supportPointInNode.Add(new SupportPointInNode("Sn1", n1));
            LoadGroup group = new LoadGroup("LG1", LoadRelation.Standard, LoadGroupType.Variable);
            project.loadgroups.Add(group);
            LoadCase live = new LoadCase("LC1", group, ActionType.Variable, LoadType.Standard, null);
            project.loadCases.Add(live);
            // Negative value in Z on the node at (6, 0, 3); the import test expects -10000 back in
            // the same direction and the same load case.
            project.loadPFP.Add(new PointForcePoint("F1", n2, live, Direction.Z, -10000));
            return project;
        }

        [Fact]
        public void ExportWritesMembersWithTheirCatalogueSections()
        {
            ProjectInfo project = NodesAndLoads();
            Layer layer = new Layer("Frames", false, true);
            project.layers.Add(layer);
            MaterialMapImpl steel = new EtabsMaterialMap();
            steel.esaMaterial = "S 235";
            CrossSection rect = new CrossSection("R300x500", CrossSection.CssGeometryType.Rectangle);
            rect.H = 0.5;
            rect.B = 0.3;
            rect.material = steel;
            project.crossSections.Add(rect);
            Beam girder = project.addBeam(new Beam("G1", project.nodes[0], project.nodes[1]));
            girder.crossSection = rect;
            girder.layer = layer;
            project.loadLFL.Add(new LineForceLine("q1", girder, project.loadCases[0], -2500));

            string file = TempFile();
            // Writes the XML and, next to it, a companion file whose name is the XML file name
            // plus ".def".
            ExportMgr.exportToXml(project, file, ExportMgr.ActionType.ACTION_IMPORT);

            XDocument data = XDocument.Load(file);
            // The root "def" element points to the companion file by its bare file name, not by a
            // full path.
            Assert.Equal(Path.GetFileName(file) + ".def", data.Root.Element(Ns + "def").Attribute("uri").Value);
            XElement css = data.Descendants(Ns + "obj").Single(o => (string)o.Attribute("nm") == "R300x500");
            // The parametric rectangle comes from the geometric catalogue: item 2, parameters H and B.
            string[] values = css.Elements().Select(e => (string)e.Attribute("v")).ToArray();
            Assert.Contains("EP_CssLib.EP_ProfLib_Geometric.1", values);
            Assert.Contains("Rectangle", values);
            Assert.Contains("2", values);
            // The beam and its line load are found by their names, "G1" and "q1".
            Assert.Contains(data.Descendants(Ns + "obj"), o => (string)o.Attribute("nm") == "G1");
            Assert.Contains(data.Descendants(Ns + "obj"), o => (string)o.Attribute("nm") == "q1");
            XDocument def = XDocument.Load(file + ".def");
            // The companion file has one root child for each "container" element in the data file.
            Assert.Equal(data.Root.Elements(Ns + "container").Count(), def.Root.Elements().Count());
        }

        [Fact]
        public void ExportWritesDecimalPointsOnACommaCulture()
        {
            ProjectInfo project = NodesAndLoads();
            project.addNode(new Point(1.5, 0, 0));
            string file = TempFile();
            CultureInfo culture = CultureInfo.CurrentCulture;
            // German culture uses a comma as the decimal separator; CurrentCulture belongs to the
            // thread, so finally puts the old one back even when the export throws.
            CultureInfo.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ExportMgr.exportToXml(project, file, ExportMgr.ActionType.ACTION_IMPORT);
            }
            finally
            {
                CultureInfo.CurrentCulture = culture;
            }

            // The x of the added node must be written as "1.5", not "1,5", whatever the current
            // culture is.
            Assert.Contains(XDocument.Load(file).Descendants().Attributes("v"), a => a.Value == "1.5");
        }

        [Fact]
        public void ImportReadsBackAnExportedProject()
        {
            string file = TempFile();
            ProjectInfo project = NodesAndLoads();
            // Concrete mapped to catalogue id 2; the import must bring the slab's material name
            // back.
            MaterialMapImpl concrete = new EtabsMaterialMap { esaMaterial = "C30/37", esaCatalogId = 2 };
            project.mapMaterials.Add(concrete);
            Node n3 = project.addNode(new Point(6, 5, 3));
            Node n4 = project.addNode(new Point(0, 5, 3));
            // A plate of thickness 0.2 on a loop of the two helper nodes and two new nodes at y =
            // 5, giving four nodes in total.
            project.slabs.Add(new Slab("S1", SlabType.plate, concrete, 0.2, new Loop(project.nodes[0], project.nodes[1], n3, n4)));
            project.loadCases[0].specification = LoadSpecification.Temperature;
            // Written by the host exchange writer instead of ExportMgr, and read back with
            // ExportMgr.
            Tekla.HostExchangeFile.Write(project, file);

            ProjectInfo read = null;
            // read starts out null and importFromXml fills it through the ref parameter.
            ExportMgr.importFromXml(ref read, file);

            Slab slab = Assert.Single(read.slabs);
            Assert.Equal("S1", slab.name);
            Assert.Equal(0.2, slab.thickness, 6);
            Assert.Equal("C30/37", slab.dbMaterial.esaMaterial);
            // The load type stays Standard while the specification set before writing comes back
            // as Temperature.
            Assert.Equal(LoadType.Standard, read.loadCases[0].loadType);
            Assert.Equal("Hall", read.project);
            Assert.Equal(4, read.nodes.Count);
            // The second node was made at (6, 0, 3), so x and z must come back as 6 and 3.
            Assert.Equal(6.0, read.nodes[1].x, 6);
            Assert.Equal(3.0, read.nodes[1].z, 6);
            // The support must refer to the first node, compared by name.
            Assert.Equal(read.nodes[0].name, Assert.Single(read.supportPointInNode).refMember.name);
            Assert.Equal("LG1", Assert.Single(read.loadgroups).name);
            LoadCase live = Assert.Single(read.loadCases);
            Assert.Equal("LC1", live.name);
            Assert.Equal(LoadSpecification.Temperature, live.specification);
            PointForcePoint force = Assert.Single(read.loadPFP);
            Assert.Equal(-10000, force.value, 6);
            Assert.Equal(Direction.Z, force.direction);
            // Same instance: the import links the force to the load case object in loadCases, not
            // to a separate copy of it.
            Assert.Same(live, force.loadCase);
        }
    }
}
