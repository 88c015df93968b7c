using System;
using System.Collections.Generic;
using ModelExchanger.AnalysisDataModel.Enums;

namespace ModelExchanger.Tortetra.Conversion.Contracts.ModelInfo
{
    /// <summary>
    /// Which analysis data model and Nordevan types stand behind each SAF object and group that can be ignored.
    /// </summary>
    public interface ISafAdmSafNordevanTypesInformation
    {
        int SafRegistrationCount { get; }

        int SafNotSupportedAdmCount { get; }

        int SafNotSupportedNordevanCount { get; }

        ISet<Type> GetTypesAdm(IgnoredObject value);

        ISet<Type> GetTypesNordevan(IgnoredObject value);

        ISet<Type> GetTypesAdm(IgnoredGroups value);

        ISet<Type> GetTypesNordevan(IgnoredGroups value);

        ISet<Type> SupportedSafAdm();
    }
}
