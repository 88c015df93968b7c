using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;

namespace Dormebex.NUtilLibrary
{
    /// <summary>
    /// Binds only the types that stored solids and CSG objects hold: the serializable types of this library and of the
    /// given assemblies, primitives, strings, Guids, arrays of these, and lists and dictionaries (with their comparers)
    /// of these. Any other type in the bytes throws a SerializationException.
    /// </summary>
    internal sealed class StoredGeometryBinder : SerializationBinder
    {
        private readonly Assembly[] ownAssemblies;

        public StoredGeometryBinder(params Assembly[] assemblies)
        {
            ownAssemblies = assemblies.Concat(new[] { typeof(StoredGeometryBinder).Assembly }).ToArray();
        }

        public override Type BindToType(string assemblyName, string typeName)
        {
            Type type = Type.GetType(typeName + ", " + assemblyName);
            if (type == null || !IsAllowed(type))
                throw new SerializationException("The type " + typeName + " is not allowed in stored geometry.");
            return type;
        }

        private bool IsAllowed(Type type)
        {
            if (type.IsArray)
                return IsAllowed(type.GetElementType());
            if (type.IsPrimitive || type == typeof(string) || type == typeof(Guid))
                return true;
            if (ownAssemblies.Contains(type.Assembly))
                return type.IsSerializable;
            if (!type.IsGenericType || type.Assembly != typeof(object).Assembly)
                return false;
            Type definition = type.GetGenericTypeDefinition();
            bool isComparer = type.BaseType != null && type.BaseType.IsGenericType && type.BaseType.GetGenericTypeDefinition() == typeof(EqualityComparer<>);
            if (definition != typeof(List<>) && definition != typeof(Dictionary<,>) && definition != typeof(KeyValuePair<,>) && !isComparer)
                return false;
            return type.GetGenericArguments().All(IsAllowed);
        }
    }
}
