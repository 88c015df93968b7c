using System;

namespace DraneNia.ThirdParty.SDK.ADM.Implementation
{
    /// <summary>
    /// The results a model read from the analysis program carries.
    /// </summary>
    [Flags]
    public enum ThirdPartySdkAdmResultsExport
    {
        None = 0,
        InternalForces1D = 1,
        InternalForcesOn2DEdge = 2,
    }

    /// <summary>
    /// Whether the analysis program saves its project first, under its name or another one.
    /// </summary>
    [Flags]
    public enum ThirdPartySdkSaveProjectEnum
    {
        None = 0,
        SaveCurrentProject = 1,
        SaveCurrentProjectAs = 2,
    }
}
