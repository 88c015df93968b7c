/*
 * Declares reflection helpers that read a property's metadata or name from a lambda, and set a
 * property value by its name.
 */
using System;
using System.Linq.Expressions;
using System.Reflection;

namespace GarveNor.Reflection
{
    public interface IReflectionHelper
    {
        PropertyInfo GetPropertyInfo<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda);

        string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda);

        void SetValue(object instance, string propertyName, object value);
    }
}
