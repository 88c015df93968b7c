using System;
using GarveNor.CodeContracts;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class GuardTests
    {
        [Fact]
        public void GuardPassesValuesOnAndFailsWithItsOwnExceptions()
        {
            var node = new Node();

            Assert.Same(node, node.IsNotNull(nameof(node)));
            Assert.Equal(2, Guard.IsInRange(2, 0, 2, "index"));
            Assert.Equal("index", Assert.Throws<ArgumentNullException>(() => Guard.IsNotNull((Node)null, "index")).ParamName);
            Assert.Equal("index", Assert.Throws<ArgumentOutOfRangeException>(() => Guard.IsInRange(3, 0, 2, "index")).ParamName);
            Assert.Equal("Not started", Assert.Throws<InvalidOperationException>(() => Guard.IsTrue<InvalidOperationException>(false, "Not started")).Message);
            Assert.Throws<ArgumentException>(() => new[] { 1 }.HasAtLeastNElements(2, "values"));
        }
    }
}
