/*
 * Turns a ConStages emd document into a list of construction-stage data objects sorted by Time.
 * Each ConStages element found under the root is checked with CheckElemStructure against
 * "ConStages.emd" and then filled by CreateFromEmdElement.
 */
using System.Collections.Generic;
using System.Linq;
using JalteRex.EmdData.Impl;
using JalteRex.EmdData.Interface;
using JalteRex.EmdFiles.Interface;
using JalteRex.Infrastructure;

namespace JalteRex.EmdFiles.Impl
{
    internal class XEP_ConStagesEmdFile : XEP_BaseEmdFile, IXEP_ConStagesEmdFile
    {
        public XEP_ConStagesEmdFile() : base("ConStages") { }

        /// <inheritdoc/>
        public List<IXEP_EmdConStagesData> GetConStages()
        {
            List<IXEP_EmdConStagesData> result = new List<IXEP_EmdConStagesData>();

            if (DocumentRoot == null) return result;

            var ConStagesElems = GetElements(DocumentRoot, "ConStages"); 
            if (ConStagesElems.Count == 0)
            {
                // When none are found, the root is taken as the only stage without its name being
                // checked.
                ConStagesElems.Add(DocumentRoot);
            }

            foreach (var conStageElem in ConStagesElems)
            {
                IXEP_EmdConStagesData conStages = XEP_EmdFactory.CreateEmdConStagesData();

                conStages.CheckElemStructure(conStageElem, "ConStages.emd");
                conStages.CreateFromEmdElement(conStageElem);

                result.Add(conStages);
            }

            // OrderBy is stable, so stages with equal Time keep their document order.
            return result.OrderBy(x => x.Time).ToList();
        }
    }
}
