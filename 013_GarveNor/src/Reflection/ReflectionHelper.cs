using System;
using System.Linq.Expressions;
using System.Reflection;

namespace GarveNor.Reflection
{
    public class ReflectionHelper : IReflectionHelper
    {
        /// <summary>
        ///     This method gets the <see cref="PropertyInfo" /> from an expression
        /// </summary>
        /// <typeparam name="TSource">Type that is the source of the expression</typeparam>
        /// <typeparam name="TProperty">Type of the property</typeparam>
        /// <param name="propertyLambda"></param>
        /// <returns>The <see cref="PropertyInfo" /></returns>
        public PropertyInfo GetPropertyInfo<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
        {
            Type type = typeof(TSource);

            // Only member access bodies are accepted; a converted body such as a boxed value type
            // is not a MemberExpression and is reported as a method.
            if (!(propertyLambda.Body is MemberExpression member))
            {
                throw new ArgumentException($"Expression '{propertyLambda.ToString()}' refers to a method, not a property.");
            }

            if (!(member.Member is PropertyInfo propInfo))
            {
                throw new ArgumentException($"Expression '{propertyLambda.ToString()}' refers to a field, not a property.");
            }

            // Accepts properties reflected on TSource itself or on one of its base classes.
            if (type != propInfo.ReflectedType && !type.IsSubclassOf(propInfo.ReflectedType))
            {
                throw new ArgumentException(
                    $"Expression '{propertyLambda.ToString()}' refers to a property that is not from type {type}.");
            }

            return propInfo;
        }

        /// <summary>
        ///     This method gets the name of a property from an expression
        /// </summary>
        /// <typeparam name="TSource">Type that is the source of the expression</typeparam>
        /// <typeparam name="TProperty">Type of the property</typeparam>
        /// <param name="propertyLambda"></param>
        /// <returns>The <see cref="PropertyInfo" /></returns>
        public string GetPropertyName<TSource, TProperty>(Expression<Func<TSource, TProperty>> propertyLambda)
        {
            PropertyInfo propertyInfo = GetPropertyInfo(propertyLambda);
            return propertyInfo.Name;
        }

        /// <summary>
        ///     This method sets the value from a property, based on an instance, property name and value.
        /// </summary>
        /// <param name="instance">The instance the property is in.</param>
        /// <param name="propertyName">The name of the property.</param>
        /// <param name="value">The value to set.</param>
        public void SetValue(object instance, string propertyName, object value)
        {
            // Looks up only public instance properties by exact name.
            var propInfo = instance.GetType().GetProperty(propertyName);
            if (propInfo == null)
            {
                throw new ArgumentException("Property name cannot be found!");
            }
            // The value is stored as given, so it must be assignable to the property type.
            propInfo.SetValue(instance, value);
        }
    }
}
