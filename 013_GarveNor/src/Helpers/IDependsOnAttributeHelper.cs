using System;
using System.Collections.Generic;

namespace GarveNor.Helpers
{
    public interface IDependsOnAttributeHelper
    {
        /// <summary>
        /// Orders the types so that each comes after the types its <see cref="Attributes.DependsOnAttribute"/> names.
        /// </summary>
        Queue<Type> GetTypeDependencyTree(IEnumerable<Type> types);
    }
}
