using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using DataModelConversion.ConversionUtils.Utils;
using DataServer;
using ModelExchanger.Tortetra.DataAccess.Models.Interfaces;

namespace DataModelConversion
{
    /// <summary>
    /// Writes Nordevan objects to the elements of the main program's data server and reads them back (the work of
    /// the converter's native property handler). A property stands in the element under the main program's
    /// property id, or under its name when it has none; a referenced Nordevan object stands as its element, a
    /// part (curve, segment, definition, list...) as its fields. An object and its element are connected by the
    /// object's Id (the element's AdmId) and the element's id (the object's NordevanId).
    /// </summary>
    internal sealed class NordevanDsElementMapper
    {
        private const int MaxDepth = 12;
        private static readonly ISet<string> ElementProperties = new HashSet<string> { "Id", "Name", "NordevanId" };

        private readonly DsServer server;
        private readonly IEnumerable<Type> nordevanTypes;
        private readonly ReflectionCache reflectionCache = new ReflectionCache();
        private readonly Dictionary<INordevanObject, DsElement> elements = new Dictionary<INordevanObject, DsElement>(ReferenceComparer.Instance);
        private readonly Dictionary<DsElement, INordevanObject> objects = new Dictionary<DsElement, INordevanObject>();
        private readonly HashSet<INordevanObject> written = new HashSet<INordevanObject>(ReferenceComparer.Instance);

        /// <param name="nordevanTypes">The Nordevan types an element may be read as, the first of its class wins.</param>
        public NordevanDsElementMapper(DsServer server, IEnumerable<Type> nordevanTypes)
        {
            this.server = GarveNor.CodeContracts.Guard.IsNotNull(server, nameof(server));
            this.nordevanTypes = nordevanTypes ?? Enumerable.Empty<Type>();
        }

        public DsServer Server => server;

        public IReadOnlyDictionary<DsElement, INordevanObject> Objects => objects;

        public static Guid ClassId(Type nordevanType) => NordevanPropertyUtils.FindNordevanClassGuid(nordevanType);

        /// <summary>
        /// The element of an object: the one it was written to, else the element of its class with its NordevanId, else
        /// the one with its id, else a new element.
        /// </summary>
        public DsElement ElementFor(INordevanObject item, out bool isNew)
        {
            isNew = false;
            if (elements.TryGetValue(item, out var element))
            {
                return element;
            }

            var classId = ClassId(item.GetType());
            element = server.OfClass(classId).FirstOrDefault(candidate => candidate.Id == item.NordevanId)
                      ?? (item.Id == Guid.Empty ? null : server.OfClass(classId).FirstOrDefault(candidate => candidate.AdmId == item.Id));
            if (element == null)
            {
                element = server.Add(classId, item.Name);
                isNew = true;
            }

            Connect(item, element);
            return element;
        }

        /// <summary>
        /// Writes the object's properties to its element; a referenced object that this mapper has not written yet is
        /// written with it (the nodes of an updated member...).
        /// </summary>
        public DsElement Write(INordevanObject item, DsElement element = null)
        {
            if (element != null)
            {
                Connect(item, element);
            }
            else
            {
                element = ElementFor(item, out _);
            }

            written.Add(item);
            element.Name = item.Name;
            element.AdmId = item.Id;
            item.NordevanId = element.Id;
            foreach (var property in Properties(item.GetType()))
            {
                element.SetProperty(Key(property), ToDs(property.GetValue(item), 0));
            }

            return element;
        }

        /// <summary>
        /// The object of an element: the one it was read as, else a new one of its Nordevan type whose
        /// properties are read when its type is read.
        /// </summary>
        public INordevanObject ObjectFor(DsElement element, Type nordevanType = null)
        {
            if (objects.TryGetValue(element, out var item))
            {
                return item;
            }

            nordevanType = nordevanType ?? nordevanTypes.FirstOrDefault(type => ClassId(type) == element.ClassId);
            if (nordevanType == null)
            {
                return null;
            }

            item = (INordevanObject)Activator.CreateInstance(nordevanType, true);
            if (element.AdmId == Guid.Empty)
            {
                // The export connects the element to the analysis-model object it becomes.
                element.AdmId = Guid.NewGuid();
            }

            item.Id = element.AdmId;
            item.Name = element.Name;
            item.NordevanId = element.Id;
            objects[element] = item;
            elements[item] = element;
            return item;
        }

        public INordevanObject Read(DsElement element, Type nordevanType)
        {
            var item = ObjectFor(element, nordevanType);
            foreach (var property in Properties(item.GetType()).Where(property => element.HasProperty(Key(property))))
            {
                var value = FromDs(element.GetProperty(Key(property)), 0);
                if (value == null || property.PropertyType.IsInstanceOfType(value))
                {
                    property.SetValue(item, value);
                }
            }

            return item;
        }

        /// <summary>
        /// The value of a Nordevan property of an element, as the object holds it.
        /// </summary>
        public object GetValue(DsElement element, Type nordevanType, string propertyName)
        {
            var property = Properties(nordevanType).FirstOrDefault(candidate => candidate.Name == propertyName);
            return property == null || element == null ? null : FromDs(element.GetProperty(Key(property)), 0);
        }

        /// <summary>
        /// Whether another element of the data server refers to the element.
        /// </summary>
        public static bool IsReferenced(DsServer server, DsElement element)
        {
            return server.Elements.Any(other => other != element && other.PropertyKeys.Any(key => Refers(other.GetProperty(key), element, 0)));
        }

        private static bool Refers(object value, DsElement element, int depth)
        {
            switch (value)
            {
                case DsElement reference:
                    return reference == element;
                case DsPart part when depth <= MaxDepth:
                    return (part.Items ?? part.Fields.Values.ToArray()).Any(item => Refers(item, element, depth + 1));
                default:
                    return false;
            }
        }

        private void Connect(INordevanObject item, DsElement element)
        {
            elements[item] = element;
            objects[element] = item;
        }

        private IEnumerable<PropertyInfo> Properties(Type nordevanType)
        {
            return reflectionCache.GetReflection(nordevanType).GetPropertyInfo()
                                  .Where(property => property.CanRead && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0 && !ElementProperties.Contains(property.Name));
        }

        private static string Key(PropertyInfo property)
        {
            var propertyId = NordevanPropertyUtils.GetNordevanPropertyAttributeGuid(property);
            return NordevanPropertyUtils.IsGuidValid(propertyId) ? propertyId.ToString() : property.Name;
        }

        private static bool IsPlainValue(object value)
        {
            var type = value.GetType();
            return type.IsValueType || value is string || value is Type || value is Delegate;
        }

        private object ToDs(object value, int depth)
        {
            if (value == null || IsPlainValue(value) || depth > MaxDepth)
            {
                return value;
            }

            if (value is INordevanObject reference)
            {
                var element = ElementFor(reference, out _);
                return written.Contains(reference) ? element : Write(reference, element);
            }

            if (value is Array array)
            {
                return new DsPart(value.GetType(), array.Cast<object>().Select(item => ToDs(item, depth + 1)).ToArray());
            }

            return new DsPart(value.GetType(), Fields(value.GetType()).ToDictionary(field => field, field => ToDs(field.GetValue(value), depth + 1)));
        }

        private object FromDs(object value, int depth)
        {
            switch (value)
            {
                case DsElement element:
                    return ObjectFor(element);
                case DsPart part when part.Items != null:
                    var array = Array.CreateInstance(part.Type.GetElementType(), part.Items.Length);
                    for (var index = 0; index < part.Items.Length; index++)
                    {
                        array.SetValue(FromDs(part.Items[index], depth + 1), index);
                    }

                    return array;
                case DsPart part:
                    var target = FormatterServices.GetUninitializedObject(part.Type);
                    foreach (var field in part.Fields)
                    {
                        field.Key.SetValue(target, FromDs(field.Value, depth + 1));
                    }

                    return target;
                default:
                    return value;
            }
        }

        private static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (; type != null && type != typeof(object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    yield return field;
                }
            }
        }

        /// <summary>
        /// A part of an object as it stands in an element: its type with its fields, or with the items of an array.
        /// </summary>
        private sealed class DsPart
        {
            public DsPart(Type type, IDictionary<FieldInfo, object> fields)
            {
                Type = type;
                Fields = fields;
            }

            public DsPart(Type type, object[] items)
            {
                Type = type;
                Items = items;
            }

            public Type Type { get; }

            public IDictionary<FieldInfo, object> Fields { get; }

            public object[] Items { get; }
        }

        private sealed class ReferenceComparer : IEqualityComparer<INordevanObject>
        {
            public static readonly ReferenceComparer Instance = new ReferenceComparer();

            public bool Equals(INordevanObject x, INordevanObject y) => ReferenceEquals(x, y);

            public int GetHashCode(INordevanObject obj) => RuntimeHelpers.GetHashCode(obj);
        }
    }
}
