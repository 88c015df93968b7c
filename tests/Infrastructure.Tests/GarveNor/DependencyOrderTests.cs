/*
 * Checks that DependsOnAttributeHelper puts each type after the types named in its DependsOn
 * attribute and rejects cyclic dependencies.
 */
using System;
using GarveNor.Attributes;
using GarveNor.Helpers;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    public class Material
    {
    }

    [DependsOn(typeof(Material), typeof(Node))]
    public class Member
    {
    }

    [DependsOn(typeof(Member))]
    public class MemberLoad
    {
    }

    [DependsOn(typeof(CyclicB))]
    public class CyclicA
    {
    }

    [DependsOn(typeof(CyclicA))]
    public class CyclicB
    {
    }

    public class DependencyOrderTests
    {
        [Fact]
        public void TypesComeAfterTheTypesTheyDependOnAndCyclesFail()
        {
            var helper = new DependsOnAttributeHelper();

            // The three types are given in reverse and come back with dependencies first; Node is
            // named by Member but not passed in, and it does not appear.
            Assert.Equal(new[] { typeof(Material), typeof(Member), typeof(MemberLoad) }, helper.GetTypeDependencyTree(new[] { typeof(MemberLoad), typeof(Member), typeof(Material) }));
            // CyclicA and CyclicB name each other, so no order exists.
            Assert.Throws<InvalidOperationException>(() => helper.GetTypeDependencyTree(new[] { typeof(Material), typeof(CyclicA), typeof(CyclicB) }));
        }
    }
}
