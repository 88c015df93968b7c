/*
 * Parsing a map database header that has no application version gives 0 for both the major and the
 * minor version.
 */
using System.IO;
using System.Text;
using WELBENEX.Mapping;
using Xunit;

namespace Links.Tests
{
    public class ExportAndMappingTests
    {
        [Fact]
        public void MapDbHeaderWithoutApplicationVersionReadsAsVersionZero()
        {
            string xml = "<Database><DatabaseDetail id=\"4\" version=\"2\"><Name>Old profiles</Name>"
                + "<Type dbType=\"master\" /><Application>Tekla</Application></DatabaseDetail></Database>";
            // The header is read from a stream in memory; getDetails returns the name and
            // application taken from the XML.
            MapDbDetail detail = new MapDbParser(new MemoryStream(Encoding.UTF8.GetBytes(xml))).getDetails();
            Assert.Equal("Old profiles", detail.name);
            Assert.Equal("Tekla", detail.application);
            Assert.Equal(0.0, detail.appMajorVersion);
            Assert.Equal(0.0, detail.appMinorVersion);
        }
    }
}
