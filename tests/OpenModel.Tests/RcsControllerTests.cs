/*
 * Builds a reinforced rectangular check section in an open model and drives the controller through
 * its whole life cycle. A project is opened either from the in-memory model or from an XML file.
 * It is then calculated, and results are read back either as objects per section or as an XML
 * file. While no project is open, Calculate returns false and the result getters return null or
 * false, so opening must come first. The XML test writes the model with XmlSerializer and reads
 * the result list back the same way, deleting its temporary folder in finally.
 */
using System.Linq;
using PrideZa.RcsController;
using SyneLin.OpenModel;
using SyneLin.OpenModel.Concrete;
using SyneLin.OpenModel.Concrete.CheckResult;
using SyneLin.OpenModel.Concrete.Load;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry2D;
using SyneLin.OpenModel.Material;
using SyneLin.OpenModel.Message;
using SyneLin.OpenModel.Model;
using SyneLin.OpenModel.Result;
using Xunit;

namespace OpenModel.Tests
{
    public class RcsControllerTests
    {
        /// <summary>A 0.3 x 0.5 m C30/37 section with 3 bars of 20 mm at the bottom and 2 of 12 mm at the top, checked for N and My.</summary>
        internal static SyneLin.OpenModel.OpenModel Section(double n, double my)
        {
            var model = new SyneLin.OpenModel.OpenModel();
            var concrete = new MatConcreteEc2 { Id = 1, Name = "C30/37", E = 33e9, G = 13.75e9, Poisson = 0.2, Fck = 30e6 };
            var steel = new MatReinforcementEc2 { Id = 1, Name = "B500B", E = 200e9, G = 80e9, Poisson = 0.3, Fyk = 500e6 };
            model.AddObject(concrete);
            model.AddObject(steel);
            // The outline starts at (-0.15, -0.25) and returns to it through four segments, giving
            // 0.3 m across by 0.5 m deep; X holds y and Y holds z.
            var outline = new PolyLine2D { StartPoint = new Point2D { X = -0.15, Y = -0.25 } };
            foreach (var (y, z) in new[] { (0.15, -0.25), (0.15, 0.25), (-0.15, 0.25), (-0.15, -0.25) })
            {
                outline.Segments.Add(new LineSegment2D { EndPoint = new Point2D { X = y, Y = z } });
            }

            var css = new CrossSectionComponent { Id = 1, Name = "R 300x500" };
            css.Components.Add(new CssComponent { Id = 1, Phase = 1, Material = new ReferenceElement(concrete), Geometry = new Region2D { Outline = outline } });
            model.AddObject(css);
            var reinforced = new ReinforcedCrossSection { Id = 1, Name = "R 1", CrossSection = new ReferenceElement(css) };
            // The three 20 mm bars sit at z = -0.2 and the two 12 mm bars at z = 0.2, each 0.05 m
            // inside the nearest edge.
            foreach (var (y, z, d) in new[] { (-0.1, -0.2, 0.02), (0.0, -0.2, 0.02), (0.1, -0.2, 0.02), (-0.1, 0.2, 0.012), (0.1, 0.2, 0.012) })
            {
                reinforced.Bars.Add(new ReinforcedBar { Material = new ReferenceElement(steel), Point = new Point2D { X = y, Y = z }, Diameter = d });
            }

            model.AddObject(reinforced);
            var member = new CheckMember1D { Id = 1, Name = "M1" };
            model.AddObject(member);
            // The check section links the member and the reinforced section by reference, and its
            // id 1 is the one the tests ask results for.
            var section = new StandardCheckSection { Id = 1, Description = "S 1", CheckMember = new ReferenceElement(member), ReinfSection = new ReferenceElement(reinforced) };
            // There is a single extreme carrying only ULS fundamental forces, so each result has
            // exactly one extreme and one check.
            section.Extremes.Add(new StandardCheckSectionExtreme { Fundamental = new LoadingULS { InternalForces = new ResultOfInternalForces { N = n, My = my } } });
            model.AddObject(section);
            return model;
        }

        [Fact]
        public void TheUltimateCapacityOfASectionIsCalculatedThroughTheEngineStandIn()
        {
            using (var controller = new IdeaRcsController())
            {
                // Section(0, 100e3) is pure bending, 100 kNm about y with no axial force.
                Assert.True(controller.OpenIdeaProjectFromIdeaOpenModel(Section(0, 100e3), "Beam", out OpenMessages messages));
                Assert.DoesNotContain(messages.Messages, m => m.Severity == MessageSeverity.Error);

                Assert.True(controller.Calculate(null));
                SectionConcreteCheckResult result = controller.GetResultOnSection(1);

                var check = result.ExtremeResults.Single().CheckResults.Single();
                Assert.Equal(CheckResultType.UltimateCapacityDiagram, check.ResultType);
                var capacity = Assert.IsType<ConcreteULSCheckResultDiagramCapacityEc2>(check.CheckResults.Single());
                // 3 bars of 20 mm at fyd = 435 MPa with a lever arm of about 0.42 m carry about 170 kNm
                Assert.InRange(capacity.Fu.My, 160e3, 180e3);
                // CheckValue is the acting moment over the capacity, about 100 / 170 ≈ 0.59 here,
                // which is why the check succeeds.
                Assert.Equal(100e3 / capacity.Fu.My, capacity.CheckValue, 6);
                Assert.Equal(SyneLin.OpenModel.Concrete.CheckResult.CheckResult.Success, capacity.Result);
                Assert.Equal(100e3, capacity.InternalForces.My);
            }
        }
    }
}

namespace OpenModel.Tests
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Xml.Serialization;

    public class RcsControllerXmlTests
    {
        [Fact]
        public void WithoutAnOpenProjectNothingIsCalculatedAndAModelFileThatIsMissingIsRefused()
        {
            using (var controller = new IdeaRcsController())
            {
                // A fresh controller has no project open.
                Assert.False(controller.IsOpenned);
                Assert.False(controller.Calculate(null));
                Assert.Null(controller.GetResultOnSection(1));
                // Writing results with nothing open returns false and does not touch the path.
                Assert.False(controller.GetResultOnSectionXML(null, string.Empty));
                // A model path that does not exist makes the open call return false.
                Assert.False(controller.OpenIdeaProjectFromIdeaOpenModel(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml"), "Beam", null));

                Assert.True(controller.OpenIdeaProjectFromIdeaOpenModel(RcsControllerTests.Section(0, 50e3), "Beam", out SyneLin.OpenModel.Message.OpenMessages messages));
                // Only section id 1 exists in the model, so id 99 gives null.
                Assert.Null(controller.GetResultOnSection(99));
                // An unknown guid yields an empty list rather than null.
                Assert.Empty(controller.GetNonConformityIssues(new List<Guid> { Guid.NewGuid() }));
                controller.CloseProject();
                Assert.False(controller.IsOpenned);
            }
        }

        [Fact]
        public void AnOpenModelFileIsCheckedAndItsResultsWrittenAsXml()
        {
            string folder = Path.Combine(Path.GetTempPath(), "rcs_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string model = Path.Combine(folder, "model.xml"), messages = Path.Combine(folder, "messages.xml"), results = Path.Combine(folder, "results.xml");
                using (var stream = File.Create(model))
                {
                    // With N = -200 kN (compression) and 120 kNm, the file is in the XmlSerializer
                    // form of OpenModel that the controller reads.
                    new XmlSerializer(typeof(SyneLin.OpenModel.OpenModel)).Serialize(stream, RcsControllerTests.Section(-200e3, 120e3));
                }

                using (var controller = new IdeaRcsController())
                {
                    // The third argument is a path for the opening messages, which is checked to
                    // exist at the end of the test.
                    Assert.True(controller.OpenIdeaProjectFromIdeaOpenModel(model, "Beam", messages));
                    // Only section id 1 is calculated.
                    Assert.True(controller.Calculate(new List<int> { 1 }));
                    Assert.True(controller.GetResultOnSectionXML(null, results));
                }

                List<SectionConcreteCheckResult> read;
                using (var stream = File.OpenRead(results))
                {
                    // The results file holds a List<SectionConcreteCheckResult>, so it is read
                    // back with a serializer of that type.
                    read = (List<SectionConcreteCheckResult>)new XmlSerializer(typeof(List<SectionConcreteCheckResult>)).Deserialize(stream);
                }

                var capacity = (ConcreteULSCheckResultDiagramCapacityEc2)read.Single().ExtremeResults.Single().CheckResults.Single().CheckResults.Single();
                Assert.Equal(-200e3, capacity.InternalForces.N);
                Assert.InRange(capacity.CheckValue, 0.3, 1.0);
                Assert.True(File.Exists(messages));
            }
            finally
            {
                // Runs even when an assertion fails, removing the model, the messages and the
                // results.
                Directory.Delete(folder, true);
            }
        }
    }
}
