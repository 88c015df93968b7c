using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using GarveNor.Attributes;
using GarveNor.CodeContracts;

namespace GarveNor.Helpers
{
    /// <summary>
    /// Orders types by their <see cref="DependsOnAttribute"/>s. A named type that is not among the given types
    /// counts as already handled; types that wait on each other in a cycle make the ordering fail.
    /// </summary>
    public class DependsOnAttributeHelper : IDependsOnAttributeHelper
    {
        public Queue<Type> GetTypeDependencyTree(IEnumerable<Type> types)
        {
            var pending = Guard.IsNotNull(types, nameof(types)).Distinct().ToList();
            var dependencies = pending.ToDictionary(
                x => x,
                x => x.GetCustomAttributes<DependsOnAttribute>(true).SelectMany(a => a.Types).Where(pending.Contains).Distinct().ToArray());
            var queue = new Queue<Type>();

            while (pending.Count > 0)
            {
                // Each pass takes, in the given order, every type whose dependencies are all queued.
                var ready = pending.Where(x => dependencies[x].All(d => d == x || queue.Contains(d))).ToList();
                if (ready.Count == 0)
                {
                    throw new InvalidOperationException("The following types contain cyclic dependencies:" + Environment.NewLine +
                        string.Join(Environment.NewLine, pending.Select(x => x.Name + " depends on " + string.Join(", ", dependencies[x].Select(y => y.Name)))));
                }

                foreach (var type in ready)
                {
                    queue.Enqueue(type);
                    pending.Remove(type);
                }
            }

            return queue;
        }
    }
}
