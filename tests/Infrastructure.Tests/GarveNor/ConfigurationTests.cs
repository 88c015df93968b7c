/*
 * Builds a small configurator from two object configurations and checks lookup by type, reading
 * and writing a property from text, and dependency ordering. NodeConfiguration exposes Node.X,
 * while BeamConfiguration exposes Beam.NodeName and declares that Beam depends on Node.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using GarveNor.FluentConfiguration;
using Xunit;

namespace Infrastructure.Tests.GarveNor
{
    /// <summary>
    /// Fixes the third type argument to object and otherwise only passes the member expression on.
    /// </summary>
    public class TestPropertyConfiguration<T, TValue> : ObjectPropertyConfiguration<T, TValue, object> where T : class
    {
        public TestPropertyConfiguration(Expression<Func<T, TValue>> expression) : base(expression)
        {
        }
    }

    public class NodeConfiguration : ObjectConfiguration<IObjectPropertyConfiguration>
    {
        public NodeConfiguration() : base(typeof(Node))
        {
            ConfiguredProperties.Add(new TestPropertyConfiguration<Node, double>(x => x.X));
        }
    }

    public class BeamConfiguration : ObjectConfiguration<IObjectPropertyConfiguration>
    {
        public BeamConfiguration() : base(typeof(Beam))
        {
            DependsOn(typeof(Node));
            ConfiguredProperties.Add(new TestPropertyConfiguration<Beam, string>(x => x.NodeName));
        }
    }

    public class TestConfigurator : ObjectConfigurator<IObjectConfiguration<IObjectPropertyConfiguration>>
    {
        public TestConfigurator(IReadOnlyList<IObjectConfiguration<IObjectPropertyConfiguration>> configurations) : base(configurations)
        {
        }
    }

    public class ConfigurationTests
    {
        [Fact]
        public void ConfigurationIsFoundPerTypeAndReadsAndWritesItsProperties()
        {
            // Beam's configuration is listed before Node's, so the dependency order has to come
            // from DependsOn and not from list position.
            var configurator = new TestConfigurator(new IObjectConfiguration<IObjectPropertyConfiguration>[] { new BeamConfiguration(), new NodeConfiguration() });
            var node = new Node { Name = "N1", X = 2 };

            var property = configurator.GetConfiguration(typeof(Node)).Properties[0];
            // The text "3.5" is parsed into the double property, which then reads back as 3.5.
            property.SetPropertyValue(node, "3.5");

            Assert.Equal("X", property.PropertyName);
            Assert.Equal(3.5, property.GetPropertyValue(node));
            Assert.Equal(new[] { typeof(Node), typeof(Beam) }, configurator.GetTypeDependencyTree());
            Assert.False(configurator.HasConfigurationFor(typeof(NodeModel)));
            // NodeModel has no configuration, so HasConfigurationFor answers false and
            // GetConfiguration throws.
            Assert.Throws<ArgumentException>(() => configurator.GetConfiguration(typeof(NodeModel)));
        }
    }
}
