using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.DataAccess.Models.ModelInfo
{
    /// <summary>
    /// Which types stand under which SAF name and SAF group, and which types are not supported.
    /// </summary>
    public class NordevanAnalysisDataModelTypes
    {
        public IDictionary<IgnoredObject, ISet<Type>> SafNameToTypes { get; } = new Dictionary<IgnoredObject, ISet<Type>>();

        public IDictionary<IgnoredGroups, ISet<Type>> SafGroupNameToTypes { get; } = new Dictionary<IgnoredGroups, ISet<Type>>();

        public IDictionary<Type, IgnoredObject> TypeToSafName { get; } = new Dictionary<Type, IgnoredObject>();

        public ISet<Type> NotSupported { get; } = new HashSet<Type>();
    }
}
