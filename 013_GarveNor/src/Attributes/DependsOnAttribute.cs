using System;

namespace GarveNor.Attributes
{
    /// <summary>
    /// Names the types whose objects must be handled before the objects of the marked class, because the class
    /// refers to them.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface, Inherited = true)]
    public sealed class DependsOnAttribute : Attribute
    {
        public DependsOnAttribute(params Type[] types)
        {
            Types = types ?? Type.EmptyTypes;
        }

        public Type[] Types { get; }
    }
}
