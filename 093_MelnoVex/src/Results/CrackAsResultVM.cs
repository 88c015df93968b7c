/*
 * Check result for the CrackAsChapter output that exposes no force rows. Forces and
 * GetAllInputInternalForces each return a new empty list on every call, so any stored
 * InputInternalForces is not reported through them.
 */
using MelnoVex.Document;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class CrackAsResultVM : BaseCheckResultVM
    {
        public CrackAsResultVM()
        {            
        }

        public override OutputType OutputType
        {
            get
            {
                return OutputType.CrackAsChapter;
            }
        }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM>? Forces
        {
            get
            {
                return new List<InternalForcesVM>();
            }
        }

        public override List<InputInternalForcesVM>? GetAllInputInternalForces()
        {
            return new List<InputInternalForcesVM>();
        }
    }
}
