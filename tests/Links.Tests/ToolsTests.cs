/*
 * Checks unit conversion between user units and basic units, the length of a line strip, and the
 * XML report. The report test runs the report writer in a separate application domain and then
 * reads the file it wrote.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using WELBENEX.Geometry;
using WELBENEX.Tools.Logger;
using WELBENEX.Tools.Units;
using Xunit;

namespace Links.Tests
{
    public class ToolsTests
    {
        [Fact]
        public void UnitSetsConvertBetweenUserAndBasicUnits()
        {
            UnitImpl mm = UnitSets.LenghtUnits().Single(u => u.name == "mm");
            // User to basic: 250 mm gives 0.25 m.
            Assert.Equal(0.25, mm.convUser2Def(250), 9);
            UnitImpl kN = UnitSets.ForceUnits().Single(u => u.name == "kN");
            // Basic to user: 12500 N gives 12.5 kN.
            Assert.Equal(12.5, kN.convDef2User(12500), 9);
            // A compound unit picks its defaults (m, N) from the sets.
            Assert.Equal(2.0, new ExUnit_m__N().convDef2User(2.0), 9);
        }

        [Fact]
        public void CurveLengthSumsTheSegmentsThroughItsPoints()
        {
            Point a = new Point(0, 0, 0), b = new Point(3, 0, 0), c = new Point(3, 4, 0);
            // A line strip through three points measures its two segments, 3 + 4 = 7, not the
            // straight distance of 5 from a to c.
            Assert.Equal(7.0, Curve.createBy(Curve.CurveType.Linestrip, new List<Point> { a, b, c }).getLenght(), 9);
        }

        [Fact]
        public void ReportWritesNumberedMessagesAsXml()
        {
            // The report repository exists once per process, so this runs in its own domain.
            AppDomain domain = AppDomain.CreateDomain("report", null,
                new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                string file = Path.Combine(Path.GetTempPath(), "report-" + Guid.NewGuid().ToString("N") + ".xml");
                // ReportWriter derives from MarshalByRefObject, so the unwrapped object is a proxy
                // and Write runs inside the new domain.
                ReportWriter writer = (ReportWriter)domain.CreateInstanceAndUnwrap(
                    typeof(ReportWriter).Assembly.FullName, typeof(ReportWriter).FullName);
                writer.Write(file);

                XElement[] messages = XDocument.Load(file).Root.Elements("message").ToArray();
                // One message for each call, in call order, with its type.
                Assert.Equal(new[] { "info", "warning", "error" }, messages.Select(m => (string)m.Attribute("type")));
                // The text is stored with its placeholder unfilled, and the argument 6 goes into a
                // separate "param" element.
                Assert.Equal("Imported beams <{0}>.", (string)messages[0].Element("text"));
                Assert.Equal("6", (string)messages[0].Element("param").Attribute("value"));
                // The id attribute is the number passed to Error.
                Assert.Equal("12", (string)messages[2].Attribute("id"));
            }
            finally
            {
                // Unloading the domain throws away the report state, whether or not the test
                // passed.
                AppDomain.Unload(domain);
            }
        }

        /// <summary>
        /// Writes three messages, one of each type, between initializing the report and shutting it
        /// down; the test reads the file only after Write returns.
        /// </summary>
        public class ReportWriter : MarshalByRefObject
        {
            public void Write(string _file)
            {
                LogDefs.initReport(_file);
                Report.Info(10, "Imported beams <{0}>.", 6);
                Report.Warn(11, "Layer name is too long", "Frames & walls");
                Report.Error(12, "Profile <{0}> couldn't be converted.", "GIRDER");
                LogDefs.shutdownReport();
            }
        }
    }
}
