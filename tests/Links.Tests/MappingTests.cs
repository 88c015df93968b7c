/*
 * Round-trips the Tekla, SDNF and ETABS mapping databases through XML. Each test fills a writer
 * parser's details and its section container, and its material container where it has one. It
 * saves the writer's document to a fresh temporary file and reads it back through a second parser
 * built on that file. Last, it checks that the quick-info loader reports the same database name
 * and a count of one. The tests share no state; each uses its own file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using WELBENEX.Mapping;
using Xunit;

namespace Links.Tests
{
    public class MappingTests
    {
        private static string TempFile()
        {
            // The GUID in "N" form is 32 hex digits with no hyphens, so each call gets its own
            // file name in the temp folder.
            return Path.Combine(Path.GetTempPath(), "map-" + Guid.NewGuid().ToString("N") + ".xml");
        }

        /// <summary>
        /// The flag chooses which half of the quick info is compared: true checks the material name
        /// and count, false the cross-section ones. The count is compared as a string, so "1"
        /// stands for one stored item.
        /// </summary>
        private static void AssertQuickInfo(string _file, bool _materials, string _name, string _count)
        {
            QuickInfoMapDb info = new QuickInfoMapLoader().getInfo(_file, _materials);
            Assert.Equal(_name, _materials ? info.m_mapMtrlName : info.m_mapCssName);
            Assert.Equal(_count, _materials ? info.m_mapMtrlCount : info.m_mapCssCount);
        }

        [Fact]
        public void TeklaDatabaseIsWrittenAndReadBack()
        {
            string file = TempFile();
            TeklaMapParser writer = new TeklaMapParser();
            // The database name is the second argument and the version the third; the version
            // comes back as the unsigned 3 checked below.
            writer.writeMapDbDetails(new MapDbDetail(7, "Tekla profiles", 3, MappingDbType.USER, "Tekla", 0, 19));
            writer.writeCssContainer(new List<CrossSectionMapImpl> {
                new TeklaCrossSection { teklaName = "HEA200", esaSectionName = "HEA200", esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1", esaCatalogItem = 12 } });
            writer.writeMtrlContainer(new List<MaterialMapImpl> { new TeklaMaterialMap { teklaName = "S235JR", esaMaterial = "S 235", esaCatalogId = 1 } });
            // The test saves the writer's document itself, and the reader below is then built from
            // the file alone.
            writer.document.Save(file);

            TeklaMapParser reader = new TeklaMapParser(file);
            MapDbDetail detail = reader.getDetails();
            Assert.Equal("Tekla profiles", detail.name);
            Assert.Equal(3u, detail.version);
            // Assert.Single fails unless exactly one section was read, and returns that section
            // for the cast to the Tekla type.
            TeklaCrossSection css = (TeklaCrossSection)Assert.Single(reader.readCssContainer());
            Assert.Equal("HEA200", css.teklaName);
            Assert.Equal(12, css.esaCatalogItem);
            TeklaMaterialMap material = (TeklaMaterialMap)Assert.Single(reader.readMtrlContainer());
            Assert.Equal("S235JR", material.teklaName);
            Assert.Equal("S 235", material.esaMaterial);
            AssertQuickInfo(file, false, "Tekla profiles", "1");
        }

        [Fact]
        public void SdnfDatabaseIsWrittenAndReadBack()
        {
            string file = TempFile();
            SdnfMapParser writer = new SdnfMapParser();
            writer.writeMapDbDetails(new MapDbDetail(8, "SDNF materials", 2, MappingDbType.MASTER, "SDNF", 0, 3));
            writer.writeCssContainer(new List<CrossSectionMapImpl> {
                new SdnfCrossSection { sdnfName = "W12X26", esaSectionName = "W12X26", esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1", esaCatalogItem = 812 } });
            // The constructor argument is the SDNF grade name, which is read back later as
            // sdnfName.
            writer.writeMtrlContainer(new List<MaterialMapImpl> { new SdnfMaterialMap("A36") { esaMaterial = "S 235", esaCatalogId = 1 } });
            writer.document.Save(file);

            SdnfMapParser reader = new SdnfMapParser(file);
            Assert.Equal("SDNF materials", reader.getDetails().name);
            Assert.Equal("W12X26", ((SdnfCrossSection)Assert.Single(reader.readCssContainer())).sdnfName);
            SdnfMaterialMap material = (SdnfMaterialMap)Assert.Single(reader.readMtrlContainer());
            Assert.Equal("A36", material.sdnfName);
            Assert.Equal(1, material.esaCatalogId);
            // The materials flag is true here, so the quick info is checked on the material side
            // rather than the section side.
            AssertQuickInfo(file, true, "SDNF materials", "1");
        }

        [Fact]
        public void EtabsDatabaseIsWrittenAndReadBack()
        {
            string file = TempFile();
            EtabsMapParser writer = new EtabsMapParser();
            writer.writeMapDbDetails(new MapDbDetail(9, "ETABS sections", 5, MappingDbType.USER, "ETABS", 7, 9));
            writer.writeCssContainer(new List<CrossSectionMapImpl> {
                new EtabsCrossSection { etabsName = "W12X26", esaSectionName = "W12X26", esaCatalogId = "EP_CssLib.EP_ProfLib_Rolled.1", esaCatalogItem = 812 } });
            writer.document.Save(file);

            EtabsMapParser reader = new EtabsMapParser(file);
            Assert.Equal("ETABS sections", reader.getDetails().name);
            EtabsCrossSection css = (EtabsCrossSection)Assert.Single(reader.readCssContainer());
            Assert.Equal("W12X26", css.etabsName);
            Assert.Equal(812, css.esaCatalogItem);
            // This test writes no materials; the material container is read from a prepared data
            // file instead, and the expected names follow the order of the list that is read.
            Assert.Equal(new[] { "S 355", "C30/37" },
                new EtabsMapParser(HostRun.Data("materials.xml")).readMtrlContainer().ConvertAll(m => m.esaMaterial));
            AssertQuickInfo(file, false, "ETABS sections", "1");
        }
    }
}
