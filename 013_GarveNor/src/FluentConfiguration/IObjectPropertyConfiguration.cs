using System;

namespace GarveNor.FluentConfiguration
{
    /// <summary>
    /// Reads and writes one configured property of an object.
    /// </summary>
    public interface IObjectPropertyConfiguration
    {
        object GetPropertyValue(object instance);

        void SetPropertyValue(object instance, object value);

        Type PropertyType { get; }

        string PropertyName { get; }

        string PropertyExpression { get; }
    }
}
