using System;
using System.Collections.Generic;
using System.Threading;

namespace GarveNor.DataBuilders
{
    /// <summary>
    /// Base of the test data builders: a derived builder sets its values through With... methods and creates the
    /// object in <see cref="CreateModel"/>, reading <see cref="Name"/> and <see cref="Id"/>, which are fresh for
    /// every object built. Without <see cref="WithName"/> the name is <see cref="NamePrefix"/> and a running number.
    /// </summary>
    /// <typeparam name="T">The type built.</typeparam>
    /// <typeparam name="TBuilder">The derived builder itself, returned by the fluent methods.</typeparam>
    public abstract class BuilderBase<T, TBuilder> where TBuilder : BuilderBase<T, TBuilder>, new()
    {
        private static int counter;
        private string explicitName;

        /// <summary>The start of the names given when no name is set.</summary>
        protected abstract string NamePrefix { get; }

        /// <summary>The name of the object being built.</summary>
        protected string Name { get; private set; }

        /// <summary>The identifier of the object being built.</summary>
        protected Guid Id { get; private set; }

        public static TBuilder Setup() => new TBuilder();

        public static T Create() => Setup().Build();

        public static T CreateWithName(string name) => Setup().WithName(name).Build();

        /// <summary>Builds <paramref name="count"/> objects with a new builder's default settings.</summary>
        public static IReadOnlyList<T> QuickCreate(int count) => Setup().QuickBuild(count);

        /// <summary>Sets up the builder of another type, for builders that build their parts.</summary>
        public static TOtherBuilder Setup<TOther, TOtherBuilder>() where TOtherBuilder : BuilderBase<TOther, TOtherBuilder>, new() => BuilderBase<TOther, TOtherBuilder>.Setup();

        /// <summary>Builds an object of another type with its builder's default settings.</summary>
        public static TOther Create<TOther, TOtherBuilder>() where TOtherBuilder : BuilderBase<TOther, TOtherBuilder>, new() => BuilderBase<TOther, TOtherBuilder>.Create();

        public TBuilder WithName(string name)
        {
            explicitName = name;
            return (TBuilder)this;
        }

        public T Build()
        {
            return Build(explicitName ?? NamePrefix + Interlocked.Increment(ref counter));
        }

        /// <summary>
        /// Builds <paramref name="count"/> objects with the current settings, named with the prefix and the numbers
        /// from <paramref name="startIndex"/> on.
        /// </summary>
        public IReadOnlyList<T> QuickBuild(int count, int startIndex = 1)
        {
            var models = new List<T>(count);
            for (var i = 0; i < count; i++)
            {
                models.Add(Build(NamePrefix + (startIndex + i)));
            }

            return models;
        }

        protected abstract T CreateModel();

        private T Build(string name)
        {
            Name = name;
            Id = Guid.NewGuid();
            return CreateModel();
        }
    }
}
