/*
 * Progress report carried by XEP_ReportProgressEvent: a percent value, a status text and the
 * result IDs completed so far.
 */
using System.Collections.Generic;

namespace XEP_SectionCheckInterfaces.Sdf
{
    public interface IXEP_ProgressData
    {
        int PercentStatus { get; }
        List<XEP_SectionCheckInterfaces.Sdf.Results.IXEP_SDFResultID> ActuallyCompletedResults { get; }
        string Status { get; }
    }
}
