/*
 * Converts open-model input into the structural model with StructuralModelCreator and reads the
 * converted objects back by id from the model's container storage. Beam builds the shared input: a
 * 10 m member of two elements on two segments, a rectangular concrete section, a variable load
 * group, a line load on the second segment, a point load on the first, one load case and one ULS
 * combination. Conversion problems do not throw. They are added to the OpenMessages passed by ref,
 * which the tests filter by severity and number. Positions given along a segment come back
 * relative to the whole member.
 */
using System.Linq;
using CI.DataModel;
using CI.StructModel;
using SyneLin.OpenModel;
using SyneLin.OpenModel.CrossSection;
using SyneLin.OpenModel.Geometry3D;
using SyneLin.OpenModel.Loading;
using SyneLin.OpenModel.Material;
using SyneLin.OpenModel.Message;
using SyneLin.OpenModel.Model;
using StructuralModelTools.Creator;
using Xunit;
using Sm = CI.StructModel;

namespace OpenModel.Tests
{
    public class StructuralModelCreatorTests
    {
        /// <summary>A 10 m beam of two 5 m elements, a 0.3 x 0.5 m concrete section, a line load on the second element and a point load.</summary>
        internal static SyneLin.OpenModel.OpenModel Beam(double secondStartX = 5)
        {
            var model = new SyneLin.OpenModel.OpenModel();
            // Only X is set on each point, so the beam lies along the global X axis.
            var p1 = new Point3D { Id = 1, X = 0 };
            var p2 = new Point3D { Id = 2, X = 5 };
            // p2b coincides with p2 unless another start for the second segment is passed.
            var p2b = new Point3D { Id = 3, X = secondStartX };
            var p3 = new Point3D { Id = 4, X = 10 };
            model.Point3D.AddRange(new[] { p1, p2, p2b, p3 });
            var s1 = new LineSegment3D { Id = 1, StartPoint = new ReferenceElement(p1), EndPoint = new ReferenceElement(p2) };
            // By default the second segment starts at the shared point p2; any other value starts
            // it at p2b, leaving a gap of secondStartX - 5 between the elements.
            var s2 = new LineSegment3D { Id = 2, StartPoint = new ReferenceElement(secondStartX == 5 ? p2 : p2b), EndPoint = new ReferenceElement(p3) };
            model.LineSegment3D.AddRange(new[] { s1, s2 });
            var concrete = new MatConcreteEc2 { Id = 1, Name = "C30/37", E = 33e9, G = 13.75e9, Poisson = 0.2, UnitMass = 2500, Fck = 30e6 };
            model.MatConcrete.Add(concrete);
            var rect = new CrossSectionParameter { Id = 1, Name = "R 300x500", CrossSectionType = CrossSectionType.Rectang, Material = new ReferenceElement(concrete) };
            rect.Parameters.Add(new ParameterDouble { Name = "Width", Value = 0.3 });
            rect.Parameters.Add(new ParameterDouble { Name = "Height", Value = 0.5 });
            model.CrossSection.Add(rect);
            var e1 = new Element1D { Id = 1, Name = "E1", Segment = new ReferenceElement(s1), CrossSectionBegin = new ReferenceElement(rect), CrossSectionEnd = new ReferenceElement(rect) };
            // E2 gets no end section; the conversion is expected to reuse its begin section as its
            // end.
            var e2 = new Element1D { Id = 2, Name = "E2", Segment = new ReferenceElement(s2), CrossSectionBegin = new ReferenceElement(rect) };
            model.Element1D.AddRange(new[] { e1, e2 });
            // Given as Column, while the converted member is expected to be a Beam.
            var member = new Member1D { Id = 1, Name = "B1", Member1DType = Member1DType.Column };
            member.Elements1D.Add(new ReferenceElement(e1));
            member.Elements1D.Add(new ReferenceElement(e2));
            model.Member1D.Add(member);

            var group = new LoadGroup { Id = 1, Name = "LG1", GroupType = LoadGroupType.Variable, GammaQ = 1.5 };
            model.LoadGroup.Add(group);
            // The line load covers the whole second segment in its local direction, running from
            // -10 kN at its start to -20 kN at its end in Z.
            var lineLoad = new LoadOnLine
            {
                Id = 1, Geometry = new ReferenceElement(s2), RelativeBeginPosition = 0, RelativeEndPosition = 1,
                Direction = LoadDirection.Local, Bimp = new LoadImpulse { Z = -10e3 }, Eimp = new LoadImpulse { Z = -20e3 },
            };
            // The point load sits at mid-length of the first segment.
            var pointLoad = new PointLoadOnLine { Id = 1, Geometry = new ReferenceElement(s1), RelativePosition = 0.5, Fz = -50e3 };
            model.LoadsOnLine.Add(lineLoad);
            model.PointLoadsOnLine.Add(pointLoad);
            var loadCase = new LoadCase { Id = 1, Name = "LC1", LoadGroup = new ReferenceElement(group) };
            loadCase.LoadsOnLine.Add(new ReferenceElement(lineLoad));
            loadCase.PointLoadsOnLine.Add(new ReferenceElement(pointLoad));
            model.LoadCase.Add(loadCase);
            var combination = new CombiInputEC { Id = 1, Name = "ULS", TypeCombiEC = TypeOfCombiEC.ULS };
            combination.Items.Add(new CombiItem { Coeff = 1.5, LoadCase = new ReferenceElement(loadCase) });
            model.CombiInput.Add(combination);
            return model;
        }

        [Fact]
        public void MembersSectionsMaterialsAndLoadsAreConvertedIntoTheStructuralModel()
        {
            var structuralModel = new StructuralModel();
            var messages = new OpenMessages();

            // Messages are passed by ref, so the creator adds its findings to this instance.
            new StructuralModelCreator(structuralModel).CreateFromSimpleModel(Beam(), ref messages);

            var storage = structuralModel.ContainerStorage;
            var member = (Sm.Structure.Member1D)storage.GetContainer<Sm.Structure.IMember1D>().GetElement(1);
            Assert.Equal("B1", member.Name);
            Assert.Equal(Member1DType.Beam, member.Member1DType);
            Assert.Equal(new[] { "E1", "E2" }, member.Elements1D.Select(e => e.Name).ToArray());
            Assert.Equal(10.0, CI.Geometry3D.GeomOperation.GetLength(member.Geometry), 9);
            Assert.Same(member.Elements1D[1].CrossSectionBegin, member.Elements1D[1].CrossSectionEnd);

            var section = member.Elements1D[0].CrossSectionBegin;
            Assert.Equal("R 300x500", section.Name);
            // The rectangle from Width and Height has area 0.3 × 0.5 = 0.15 m².
            Assert.Equal(0.15, CI.Geometry2D.RegionOperation.GetArea(section.Components.Items.Single().Geometry), 9);
            var concrete = (Sm.Libraries.Material.ECEN.MatConcreteECEN)section.Components.Items.Single().Material;
            Assert.Equal(30e6, concrete.Fck);
            Assert.Equal(33e9, concrete.E);

            var lineLoad = storage.GetContainer<Sm.Loading.LoadOnLine>().GetElement(1);
            Assert.Same(member.Geometry, lineLoad.GeometryPolyLine);
            // Segment positions are remapped onto the member: the second segment spans 5 to 10 m
            // of 10 m, so its relative 0 becomes 0.5 and its 1 stays 1.0.
            Assert.Equal(0.5, lineLoad.RelativeBeginPosition, 9);
            Assert.Equal(1.0, lineLoad.RelativeEndPosition, 9);
            Assert.Equal(-20e3, lineLoad.Eimp.Z);
            // Mid-length of the first segment is 2.5 m, which is 0.25 of the 10 m member.
            Assert.Equal(0.25, storage.GetContainer<Sm.Loading.PointLoadOnLine>().GetElement(1).RelativePosition, 9);

            var loadCase = storage.GetContainer<Sm.Loading.LoadCase>().GetElement(1);
            Assert.Same(lineLoad, loadCase.LoadsOnLine.Single());
            Assert.Equal(1.5, loadCase.LoadGroup.GammaQ);
            var combination = (Sm.Loading.CombiInputEC)storage.GetContainer<Sm.Loading.ICombiInput>().GetElement(1);
            Assert.Same(loadCase, combination.Items.Single().LoadCase);
            // The whole conversion is written with a single commit of the storage.
            Assert.Equal(1, storage.CommitCount);
            Assert.DoesNotContain(messages.Messages, m => m.Severity == MessageSeverity.Error);
        }
    
        [Fact]
        public void GapsBetweenElementsDanglingReferencesAndWrongMaterialsAreReported()
        {
            // A start of 5.1 leaves a 0.1 m gap between the two elements, reported as a
            // non-continuous member.
            var model = Beam(secondStartX: 5.1);
            ((MatConcreteEc2)model.MatConcrete[0]).E = 5e8;
            var orphan = new LoadOnLine { Id = 9, Bimp = new LoadImpulse(), Eimp = new LoadImpulse() };
            // The referenced segment 99 is not in the model, so the Geometry reference of this
            // load cannot be resolved.
            orphan.Geometry = new ReferenceElement(new LineSegment3D { Id = 99 });
            model.LoadsOnLine.Add(orphan);
            var messages = new OpenMessages();

            new StructuralModelCreator(new StructuralModel()).CreateFromSimpleModel(model, ref messages);

            var errors = messages.Messages.Where(m => m.Severity == MessageSeverity.Error).ToList();
            Assert.Contains(errors, m => m.Number == MessageNumber.Member_elements_must_be_continuous && m.ObjectType == "Member1D");
            Assert.Contains(errors, m => m.Number == MessageNumber.Materials_wrong_value_of_stress && m.PropertyName == "E");
            // Exactly one unresolved reference is reported, and its inner message says the id is
            // missing from the open model.
            var dangling = Assert.Single(errors, m => m.Number == MessageNumber.OpenModel_converting_reference_element_not_found);
            Assert.Equal("Geometry", dangling.PropertyName);
            Assert.Equal(MessageNumber.OpenModel_Id_not_in_the_open_model, dangling.InnerMessage.Number);
        }
    
        [Fact]
        public void AMemberWithAReinforcedSectionGetsACheckMemberWithOneZonePerElement()
        {
            var model = Beam();
            var concrete = model.MatConcrete[0];
            var steel = new MatReinforcementEc2 { Id = 1, Name = "B500B", E = 200e9, G = 80e9, Poisson = 0.3, Fyk = 500e6 };
            model.MatReinforcement.Add(steel);
            // The reinforced section wraps the existing rectangle rather than a new outline.
            var reinforced = new ReinforcedCrossSection { Id = 1, Name = "R 1", CrossSection = new ReferenceElement(model.CrossSection[0]) };
            // the second bar lies on the first one
            foreach (var (y, z) in new[] { (-0.1, -0.2), (-0.095, -0.2), (0.1, -0.2) })
            {
                // With 20 mm bars, the first two centres are only 5 mm apart, so those bars
                // overlap.
                reinforced.Bars.Add(new ReinforcedBar { Material = new ReferenceElement(steel), Point = new SyneLin.OpenModel.Geometry2D.Point2D { X = y, Y = z }, Diameter = 0.02 });
            }

            model.ReinforcedCrossSection.Add(reinforced);
            // Only the second element gets the reinforced section; the first keeps the plain
            // rectangle.
            model.Element1D[1].CrossSectionBegin = new ReferenceElement(reinforced);
            model.Element1D[1].CrossSectionEnd = new ReferenceElement(reinforced);
            var structuralModel = new StructuralModel();
            var messages = new OpenMessages();

            new StructuralModelCreator(structuralModel).CreateFromSimpleModel(model, ref messages);

            var section = (GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection)structuralModel.ContainerStorage
                .GetContainer<GALVENO.Services.Concrete.ReinforcedSection.IReinforcedSection>().GetElement(1);
            // All three bars are kept despite the overlap, and a single collision message is
            // added.
            Assert.Equal(3, section.LongReinf.Groups.SelectMany(g => g.Bars).Count());
            Assert.Single(messages.Messages, m => m.Number == MessageNumber.ReinforcedCrossSection_bar_collision);

            var checkMember = (Sm.Structure.ICompoundCheckMember1D)structuralModel.ContainerStorage.GetContainer<Sm.Structure.ICheckMember>().GetElement(1);
            Assert.Equal("B1", checkMember.Name);
            // There is one zone per element, starting at its relative position on the member: the
            // first element at 0 and the second at 5 / 10 = 0.5.
            Assert.Equal(new[] { 0.0, 0.5 }, checkMember.Zones.Select(z => z.RelativePosition).ToArray());
            Assert.Equal(new[] { "A-A", "B-B" }, checkMember.Zones.Select(z => z.Name).ToArray());
            var types = checkMember.GetAttribute<GALVENO.Services.Common.ReinfTypeCollectionAttribute>().ReinforcementTypeCollection.Values.ToList();
            // The zone of the plain element gets -1 and the zone of the reinforced element gets
            // the reinforced section's id 1.
            Assert.Equal(new[] { -1, 1 }, types.Select(t => t.ReinforcementCrossSectionId).ToArray());
        }

        [Fact]
        public void APointGivenOnASegmentAtALengthFromItsEndIsPlacedOnTheMemberLine()
        {
            var model = Beam();
            // IsRelative and IsFromStart are false, so the point lies 1 m from the end of the
            // second segment.
            model.PointOnLine3D.Add(new PointOnLine3D { Id = 1, Geometry = new ReferenceElement(model.LineSegment3D[1]), IsRelative = false, IsFromStart = false, Position = 1 });
            var structuralModel = new StructuralModel();
            var messages = new OpenMessages();

            new StructuralModelCreator(structuralModel).CreateFromSimpleModel(model, ref messages);

            var point = structuralModel.ContainerStorage.GetContainer<CI.Geometry3D.PointOnLine>().GetElement(1);
            Assert.False(point.IsFromStart);
            Assert.Equal(4.0, point.Position, 9);
        }
    }
}
