/*
 * View models for the detailing-rules chapter: an abstract base that holds the list of result
 * lines, and two concrete variants that report the detailing-rules output type. The EC variant
 * also carries concrete cover data. Neither variant has forces of its own, so both force members
 * return new empty lists.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using MelnoVex.Document;

namespace MelnoVex.Results
{
    public abstract class DetailingRulesResultVM : BaseCheckResultVM
    {
        public List<OneDetailingRulesLineVM> Results { get; set; }

        /// <summary>
        /// Excluded from JSON, and each read gives a fresh empty list, so callers that gather
        /// forces find none here.
        /// </summary>
        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces => new List<InternalForcesVM>();

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return new List<InputInternalForcesVM>();
        }
    }


    public class DetailingRulesResultECVM : DetailingRulesResultVM
    {
        public ConcreteCoverVm ConcreteCover { get; set; }
        public override OutputType OutputType => OutputType.DetailingRulesChapter;
    }

    public class DetailingRulesResultEC23VM : DetailingRulesResultVM
    {
        public override OutputType OutputType => OutputType.DetailingRulesChapter;
    }
}
