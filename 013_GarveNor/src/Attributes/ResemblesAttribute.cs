using System;

namespace GarveNor.Attributes
{
    /// <summary>
    /// Names the type of the other model that the marked class corresponds to.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class ResemblesAttribute : Attribute
    {
        public ResemblesAttribute(Type resembles)
        {
            Resembles = resembles;
        }

        public Type Resembles { get; }
    }
}
