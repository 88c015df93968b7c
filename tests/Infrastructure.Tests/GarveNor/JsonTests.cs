/*
 * Writes a small model to JSON through ModelJsonSerializer, one file per type named after that
 * type, and reads the files back with Newtonsoft.Json.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GarveNor.Json;
using Newtonsoft.Json;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class JsonTests
    {
        [Fact]
        public void ModelIsWrittenOneFilePerTypeAndReadsBack()
        {
            var directory = Path.Combine(Path.GetTempPath(), "GarveNorJson" + Guid.NewGuid().ToString("N"));
            try
            {
                // PrepareModel groups the mixed objects by type, and the two nodes keep their
                // input order, N1 then N2.
                var model = ModelJsonSerializer.PrepareModel(new object[] { new Node { Name = "N1", X = 1.5 }, new Beam { Name = "B1", NodeName = "N1" }, new Node { Name = "N2" } });

                var result = new ModelJsonSerializer(new global::GarveNor.Json.JsonSerializer()).Write(directory, model);

                Assert.Equal(JsonWriteStatus.Ok, result.Status);
                var nodes = JsonConvert.DeserializeObject<List<Node>>(File.ReadAllText(Path.Combine(directory, "Node.json")));
                Assert.Equal(new[] { "N1", "N2" }, nodes.ConvertAll(x => x.Name));
                Assert.Equal(1.5, nodes[0].X);
                Assert.Equal("N1", JsonConvert.DeserializeObject<List<Beam>>(File.ReadAllText(Path.Combine(directory, "Beam.json")))[0].NodeName);

                // A model holding only an empty Node list gives Error status.
                var empty = new ModelJsonSerializer(new global::GarveNor.Json.JsonSerializer()).Write(directory, new Dictionary<Type, IEnumerable<object>> { { typeof(Node), new object[0] } });
                Assert.Equal(JsonWriteStatus.Error, empty.Status);
                // The first write created Beam.json in this directory, yet after the failed write
                // the file no longer exists.
                Assert.False(File.Exists(Path.Combine(directory, "Beam.json")));
            }
            finally
            {
                Directory.Delete(directory, true);
            }
        }
    }
}
