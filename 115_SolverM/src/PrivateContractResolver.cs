using Newtonsoft.Json.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace SolverM
{
    public partial class VelkaData
    {
        public class PrivateContractResolver : DefaultContractResolver
        {
            /// <summary>
            /// Serializes public and non-public instance fields and properties, so private setters
            /// and backing fields also go into JSON.
            /// </summary>
            protected override List<MemberInfo> GetSerializableMembers(Type objectType)
            {
                BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
                return objectType.GetFields(flags).Cast<MemberInfo>().Concat(objectType.GetProperties(flags)).ToList();
            }

            /// <summary>
            /// A copy is made as a serialized copy is: a class without a default constructor is created without calling
            /// one (its constructors build it from input, not from a copy), and its members are then filled in.
            /// </summary>
            protected override JsonObjectContract CreateObjectContract(Type objectType)
            {
                JsonObjectContract contract = base.CreateObjectContract(objectType);
                if (contract.DefaultCreator == null && contract.OverrideCreator == null && !objectType.IsAbstract && !objectType.IsInterface)
                    contract.DefaultCreator = () => System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(objectType);
                return contract;
            }

            /// <summary>
            /// A private setter, a read-only field and the field behind a get-only property are read and written back too.
            /// </summary>
            protected override JsonProperty CreateProperty(MemberInfo member, Newtonsoft.Json.MemberSerialization memberSerialization)
            {
                JsonProperty property = base.CreateProperty(member, memberSerialization);
                if (member is PropertyInfo { SetMethod: not null } || member is FieldInfo { IsInitOnly: true } field && (field.IsPublic || field.Name.EndsWith(">k__BackingField")))
                {
                    property.Readable = true;
                    property.Writable = true;
                    property.ValueProvider = new ReflectionValueProvider(member);
                }
                return property;
            }
        }
    }
}
