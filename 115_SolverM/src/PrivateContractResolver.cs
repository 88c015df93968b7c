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
        }
    }
}
