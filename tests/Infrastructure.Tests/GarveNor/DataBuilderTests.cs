using GarveNor.DataBuilders;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class NodeBuilder : BuilderBase<Node, NodeBuilder>
    {
        private double x;

        protected override string NamePrefix => "N";

        public NodeBuilder WithX(double value)
        {
            x = value;
            return this;
        }

        protected override Node CreateModel() => new Node { Name = Name, X = x };
    }

    public class DataBuilderTests
    {
        [Fact]
        public void BuilderBuildsNamedObjects()
        {
            var named = NodeBuilder.Setup().WithX(4).WithName("Top").Build();
            var quick = new NodeBuilder().QuickBuild(2, 5);

            Assert.Equal("Top", named.Name);
            Assert.Equal(4, named.X);
            Assert.Equal(new[] { "N5", "N6" }, new[] { quick[0].Name, quick[1].Name });
            Assert.StartsWith("N", NodeBuilder.Create().Name);
        }
    }
}
