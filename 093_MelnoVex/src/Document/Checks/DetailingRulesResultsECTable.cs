/*
 * Eurocode detailing rules results table. It passes every constructor argument straight to
 * DetailingRulesResultsBaseTable and adds nothing, so its rows carry the same value, limit and
 * check columns.
 */
using MelnoVex.Document;
using MelnoVex.Results;
using IxveTix;

namespace MelnoVex.Document.Checks
{
    public class DetailingRulesResultsECTable : DetailingRulesResultsBaseTable
    {
        public DetailingRulesResultsECTable(DocumentSettings documentSettings, Variables variables, string tableId, 
            ReinforcedCrossSectionVM reinforcedCrossSectionVM, DetailingRulesResultVM detailingRulesResultVM, VALTETIAString title): base(documentSettings, variables, tableId, reinforcedCrossSectionVM, detailingRulesResultVM, title)
        {
        }
    }
}
