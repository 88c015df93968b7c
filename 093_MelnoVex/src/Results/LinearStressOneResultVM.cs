/*
 * Holds one linear stress extreme, identified by the result type id fixed at construction, with an
 * optional stress response and principal stress result that both start null and are filled in by
 * callers. It reports to the linear stress chapter and exposes its forces tagged for flexure.
 */
using IxveTix;
using System.Collections.Generic;
using System.Text.Json.Serialization;

namespace MelnoVex.Results
{
    public class LinearStressOneResultVM : BaseCheckResultVM
    {
        public LinearStressOneResultVM(ELinearStressResultTypeId typeId)
        {
            StressResult = null;
            this.ResultTypeId = typeId;
            PrincipalStressResult = null;
        }
        public override Document.OutputType OutputType
        {
            get
            {
                return Document.OutputType.LinearStressChapter;
            }
        }
        public ELinearStressResultTypeId ResultTypeId { get; private set; }
        public ResponseResultVM StressResult { get; set; }
        public PrincipalStressResultsVM PrincipalStressResult { get;set; }

        [JsonIgnore]
        public override IEnumerable<InternalForcesVM> Forces
        {
            get
            {
                // Each read builds a new one-element list and writes eFlexure onto the base's
                // InternalForces object itself before adding it.
                List<InternalForcesVM> retForces = new List<InternalForcesVM>();
                InternalForces.Settings = InternalForcesSettings.eFlexure;
                retForces.Add(InternalForces);
                return retForces;
            }
        }

        public override List<InputInternalForcesVM> GetAllInputInternalForces()
        {
            return GetAllInputInternalForces(InternalForcesSettings.eFlexure);
        }
    }
}
