/*
 * Stands in for a chapter whose calculation failed: it reports the failed-execute output type,
 * keeps the output type that was requested, and exposes no forces.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public class FailedExecuteResultVM : BaseCheckResultVM
    {
        public FailedExecuteResultVM(OutputType originalOutputType)
        {
            OriginalOutputType = originalOutputType;
        }

        public override OutputType OutputType => OutputType.FailedExecuteChapter;
        /// <summary>
        /// Keeps which chapter the failed run was for, while OutputType itself stays
        /// FailedExecuteChapter.
        /// </summary>
        public OutputType OriginalOutputType { get; set; }

        public override IEnumerable<InternalForcesVM> Forces => new List<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return new List<InputInternalForcesVM>();
        }
    }
}
