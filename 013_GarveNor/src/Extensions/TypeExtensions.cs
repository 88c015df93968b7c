using System;
using System.Linq;
using System.Reflection;

namespace GarveNor.Extensions
{
    public static class TypeExtensions
    {
        /// <summary>
        /// The first public instance property of the type that carries an attribute of type
        /// <typeparamref name="TAttribute"/>, or null when none does.
        /// </summary>
        public static PropertyInfo GetPropertyForCustomAttributes<TAttribute>(this Type type) where TAttribute : Attribute
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Instance).FirstOrDefault(x => x.GetCustomAttribute<TAttribute>(true) != null);
        }
    }
}
