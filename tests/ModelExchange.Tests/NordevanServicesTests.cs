/*
 * Three xUnit facts resolve Nordevan services from the scope that
 * NordevanConversionTests.NordevanScope builds, and run them on a model from NordevanModelBuilder.
 * The first writes the model as JSON in the normal and the flat form and inspects the curve member
 * file of each. The second writes the unsupported attributes to a memory stream and reads them
 * back. The third checks each surface colour against a thickness threshold. Each fact builds its
 * own scope and model, so the facts share no state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using GarveNor.Extensions;
using GarveNor.Json;
using ModelExchanger.Tortetra.DataAccess.Contracts.Property;
using ModelExchanger.Tortetra.DataAccess.DataBuilders;
using ModelExchanger.Tortetra.DataAccess.Implementation.Interfaces;
using ModelExchanger.Tortetra.DataAccess.Implementation.Json;
using ModelExchanger.Tortetra.DataAccess.Models.Model;
using Newtonsoft.Json.Linq;
using Xunit;

namespace ModelExchange.Tests
{
    public class NordevanServicesTests
    {
        [Fact]
        public void Model_is_written_as_json_one_file_per_type_each_object_led_by_its_class_guid()
        {
            var scope = NordevanConversionTests.NordevanScope();
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            // A new GUID in the folder name keeps repeated or parallel runs apart, and the flat
            // output goes to a sibling folder with "-flat" appended.
            var folder = Path.Combine(Path.GetTempPath(), "nordevan-json-" + Guid.NewGuid());
            var flatFolder = folder + "-flat";
            var service = scope.GetService<NordevanModelJsonService>();
            try
            {
                Assert.Equal(JsonWriteStatus.Ok, service.Write(folder, model).Status);
                Assert.Equal(JsonWriteStatus.Ok, service.WriteWithFlatConverter(flatFolder, model).Status);

                var beam = model.AllObjects.OfType<NordevanStructuralCurveMember>().First();
                var written = JArray.Parse(File.ReadAllText(Path.Combine(folder, nameof(NordevanStructuralCurveMember) + ".json")));
                var item = (JObject)written.Single(x => (string)x["Name"] == beam.Name);
                // The class GUID must be the first property of the object, so the order of the
                // properties is checked, not only that the property is present.
                Assert.Equal("Guid", item.Properties().First().Name);
                Assert.Equal(Guid.Parse("ECB5D684-7357-11D4-9F6C-00104BC3B443"), (Guid)item["Guid"]);
                // In the normal form the cross-section is a nested object carrying its own Name,
                // while the flat form below holds just the name string.
                Assert.Equal(beam.CrossSection.Name, (string)item["CrossSection"]["Name"]);

                // The flat form names the objects it refers to.
                var flat = JArray.Parse(File.ReadAllText(Path.Combine(flatFolder, nameof(NordevanStructuralCurveMember) + ".json")));
                Assert.Equal(beam.CrossSection.Name, (string)flat.Single(x => (string)x["Name"] == beam.Name)["CrossSection"]);
            }
            finally
            {
                // Only folders that exist are deleted, since a failed write may not have created
                // one; the recursive delete also removes the per-type files inside.
                foreach (var written in new[] { folder, flatFolder }.Where(Directory.Exists))
                {
                    Directory.Delete(written, true);
                }
            }

            // A null folder gives NotSet, and an empty NordevanModel built directly, without the
            // builder, gives ErrorWhileConversion.
            Assert.Equal(JsonWriteStatus.NotSet, service.Write(null, model).Status);
            Assert.Equal(JsonWriteStatus.ErrorWhileConversion, service.Write(folder, new DataModelDataAccess.NordevanModel()).Status);
        }

        [Fact]
        public void Attributes_the_exchange_does_not_carry_are_kept_in_a_side_file_and_read_back()
        {
            var scope = NordevanConversionTests.NordevanScope();
            var service = scope.GetService<INordevanUnSupportedAttributesService>();
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            var beam = model.AllObjects.OfType<NordevanStructuralCurveMember>().First();
            var parent = Guid.NewGuid();
            // A fresh GUID is used so that a matching value afterwards can only have come back
            // from the side file.
            beam.ParentId = parent;

            using (var stream = new MemoryStream())
            {
                service.WriteNotSupportedJson(stream, model);

                // ParentId is cleared between the write and the read, so the final assertion
                // proves that the read restored it.
                beam.ParentId = null;
                service.ReadNotSupportedJson(stream, model);
            }

            Assert.Equal(parent, beam.ParentId);
        }

        [Fact]
        public void Surfaces_get_colours_by_their_thickness()
        {
            var scope = NordevanConversionTests.NordevanScope();
            var model = new NordevanModelBuilder().CreateModel(addModelInfo: true);
            var slabs = model.AllObjects.OfType<NordevanStructuralSurfaceMember>().ToList();

            scope.GetService<INordevanModelColorService>().CreateColors(model);

            // NotEmpty comes first because Assert.All passes on an empty list.
            Assert.NotEmpty(slabs);
            // The expected colour depends on thickness: a slab with ThicknessForColor 0.08 expects
            // LightGoldenrodYellow, and one with 0.2 expects Yellow, both compared as the uint
            // from ToUint.
            Assert.All(slabs, slab => Assert.Equal(Color.FromName(slab.ThicknessForColor < 0.1 ? "LightGoldenrodYellow" : "Yellow").ToUint(), slab.Color));
        }
    }
}
